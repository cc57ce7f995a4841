/*
 * A window lists the stored icon packages on the left and shows the one picked in a details tab
 * and an icons tab. It can create, edit, delete and apply packages, and restore default icons.
 * Changes go through the package manager, whose added, removed and updated events are the only
 * paths that change the list box. The details pane follows selectedPackage, which SelectPackage
 * sets. On the first run, the form can offer to save the current icons as a 'Default' package.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Iconifier
{
	public class MainForm : Form
	{
		/// <summary>
		/// Holds the loaded packages. Its events keep listBoxPackages in step with what it stores.
		/// </summary>
		private IconPackageManager packageManager;
		/// <summary>
		/// The package the details pane now shows, or null when none is shown. The edit and apply
		/// commands act on it.
		/// </summary>
		private IconPackage selectedPackage;
		
		public MainForm()
		{
			InitializeComponent();

			selectedPackage = null;

			// The handlers are attached before LoadPackages, so any events raised while loading
			// already reach the list box.
			packageManager = new IconPackageManager();
			packageManager.IconPackageAdded += this.packageManager_IconPackageAdded;
			packageManager.IconPackageRemoved += this.packageManager_IconPackageRemoved;
			packageManager.IconPackageUpdated += this.packageManager_IconPackageUpdated;
			packageManager.LoadPackages();

			// Uses the form's own font family and unit at 12 points in bold, so the package name
			// stands out from the author line below it.
			labelPackageName.Font = new Font(this.Font.FontFamily, 12.0f, FontStyle.Bold, this.Font.Unit);
		}

		/// <summary>
		/// On the first run, offers once to save the current pinned icons as a 'Default' package.
		/// The offer is made only when the "first_run" marker file exists and packages/Default does
		/// not. Both paths are relative to the working directory.
		/// </summary>
		[EditorBrowsable]
		protected override void OnLoad(System.EventArgs e)
		{
			// The base call comes first, so Load event subscribers run before the modal prompt
			// appears.
			base.OnLoad(e);

			if (File.Exists("first_run") &&
				!Directory.Exists(Path.Combine("packages", "Default")))
			{
				DialogResult dr = MessageBox.Show("Since this is the first time you run 7CONIFIER (read Iconifier) it is highly recommended that you begin with creating a package containing you current icons. If something goes wrong, or for any other reason, this package will allow you to restore the old appearance of your system.\n\nWould you like to create a 'Default' package now?", "Default package", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (DialogResult.Yes == dr)
				{
					try
					{
						// The package is named and saved to disk before it is handed to the
						// manager, so the list shows a package that already exists on disk.
						IconPackage p = IconPackage.CreateFromPinned();
						p.Name = "Default";
						p.Comment = "This is your default package. Use it to restore your system's appearance.\n\nIf this package is unsuccessfull try using pressing 'Tools > Restore default icons'.";

						p.PackAndSave();

						packageManager.AddPackage(p);
					}
					catch (Exception ex)
					{
						HandleException("An error occured while creating your default package.", ex);
					}
				}

				// The marker is deleted whatever the answer, and even if saving failed, so the
				// prompt never repeats. A failed delete is ignored and leaves the prompt to show
				// again on the next start.
				try
				{
					File.Delete("first_run");
				}
				catch {}
			}
		}

		/// <summary>
		/// Shows message followed by the outer exception's text and then each inner exception's
		/// text, each after a blank line. For example, an outer "A" wrapping an inner "B" shows
		/// "A\n\nB" under "Error:".
		/// </summary>
		public static void HandleException(string message, Exception ex)
		{
			string exmsg = ex.Message;

			while ((ex = ex.InnerException) != null)
			{
				exmsg += "\n\n" + ex.Message;
			}

			MessageBox.Show(message + "\n\nError:\n" + exmsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Opens the edit dialog on package. On OK, it adds, replaces or updates through the
		/// manager, depending on createNew and on whether the dialog overwrote an existing package.
		/// Nothing changes on Cancel.
		/// </summary>
		private void EditPackage(IconPackage package, bool createNew)
		{
			using (FormEditPackage efp = new FormEditPackage(package, createNew))
			{
				if (efp.ShowDialog() == DialogResult.OK)
				{
					if (createNew)
					{
						// When a new package overwrote one with the same name, the first listed
						// package whose name matches is swapped for the dialog's result. If no
						// name matches, nothing is updated.
						if (efp.Overwrote)
						{
							foreach (IconPackage nextPackage in listBoxPackages.Items)
							{
								if (nextPackage.Name == package.Name)
								{
									packageManager.UpdatePackage(nextPackage, efp.Package);
									break;
								}
							}
						}
						else
							packageManager.AddPackage(efp.Package);
					}
					else
						packageManager.UpdatePackage(package, efp.Package);
				}
			}
		}

		/// <summary>
		/// Redraws the whole details pane and icons tab for package. Passing null blanks them and
		/// hides the preview label.
		/// </summary>
		private void SelectPackage(IconPackage package)
		{
			selectedPackage = package;

			labelPackagePreview.Visible = package != null;

			// The old preview bitmap is disposed before it is dropped, so its GDI resources are
			// freed on each new selection.
			if (pictureBoxPackage.BackgroundImage != null)
			{
				pictureBoxPackage.BackgroundImage.Dispose();
				pictureBoxPackage.BackgroundImage = null;
			}

			if (selectedPackage != null)
			{
				labelPackageName.Text = selectedPackage.Name;
				// The date part is added only when it is not empty, giving "by X, date" or just
				// "by X".
				labelPackageAuthor.Text = "by " + selectedPackage.Author + (selectedPackage.Date.Length > 0 ? ", " + selectedPackage.Date : "");

				textBoxPackageInfo.Text = selectedPackage.CopyrightNotice;
				// The blank-line separator goes in only when there is text before it and an
				// address to add.
				textBoxPackageInfo.Text += (textBoxPackageInfo.Text.Length > 0 && selectedPackage.MailAdress.Length > 0 ? "\r\n\r\n" : "") + selectedPackage.MailAdress;
				textBoxPackageInfo.Text += (textBoxPackageInfo.Text.Length > 0 ? "\r\n\r\n" : "") + selectedPackage.Comment;

				// Each preview cell is 37 pixels wide and tall. For example, 5 icons give a 185 x
				// 32 bitmap when the box keeps its designed height of 32. A package without icons
				// gets a blank bitmap 1 pixel wide, as a bitmap can't be 0 wide.
				int width = 37 * selectedPackage.Icons.Count,
					height = pictureBoxPackage.Height;

				Bitmap bmp = new Bitmap(Math.Max(width, 1), height);


				using (Graphics g = Graphics.FromImage(bmp))
				{
					// Tiles cells 37 pixels apart, row by row, until the box height is filled. The
					// counter i runs on across rows, so icons repeat in order. With the designed
					// height of 32 only the row at y = 0 is drawn. For 5 icons, x takes 0, 37, 74,
					// 111 and 148. With no icons the width is 0, so the inner loop never runs and
					// the modulo never divides by zero.
					for (int i = 0, y = 0; y < height; y += 37)
					{
						for (int x = 0; x < width; x += 37)
						{
							System.Drawing.Icon icon = selectedPackage.Icons[i % selectedPackage.Icons.Count].Preview;

							// A package icon with no preview leaves its cell blank, but it still
							// takes up its slot in the tiling.
							if (icon != null)
							{
								using (Bitmap bmpIcon = icon.ToBitmap())
								{
									g.DrawImage(bmpIcon, x, y);
								}
							}

							i++;
						}
					}
				}

				pictureBoxPackage.BackgroundImage = bmp;

				// ICONS ^

				listViewPackageIcons.BeginUpdate();
				// The image list is cleared along with the items, so image indices restart at 0
				// for this package.
				listViewPackageIcons.Items.Clear();

				imageListIcons.Images.Clear();

				int imageIndex = 0, itemImageIndex;

				foreach (Iconifier.Icon icon in selectedPackage.Icons)
				{
					// imageIndex counts only the images actually added, so each item's index
					// matches its place in imageListIcons. An item without a preview gets -1 and
					// shows no image.
					if (icon != null && icon.Preview != null)
					{
						imageListIcons.Images.Add(icon.Preview);

						itemImageIndex = imageIndex;
						imageIndex++;
					}
					else
						itemImageIndex = -1;


					ListViewItem item = listViewPackageIcons.Items.Add(icon.Application, itemImageIndex);

					item.SubItems.Add(icon.TargetExecutable);
					// Index 0 is left out, so an icon reads as "name" for index 0 and as "name, 3"
					// for index 3.
					item.SubItems.Add(icon.Name + (icon.Index > 0 ? ", " + icon.Index : ""));

					// Location, cast to int, picks a group by position in the order the designer
					// added them: Both, Taskbar, Start Menu.
					item.Group = listViewPackageIcons.Groups[(int)icon.Location];
				}

				listViewPackageIcons.EndUpdate();
			}
			else
			{
				labelPackageName.Text = "";
				labelPackageAuthor.Text = "";
				textBoxPackageInfo.Text = "";

				listViewPackageIcons.Items.Clear();
			}
		}

		/// <summary>
		/// Events may arrive from another thread. Invoke runs this same handler again on the UI
		/// thread, where InvokeRequired is false, and it blocks until that run finishes.
		/// </summary>
		void packageManager_IconPackageAdded(object sender, IconPackageEventArgs e)
		{
			if (this.InvokeRequired)
			{
				MethodInvoker invoker = delegate
				{
					this.packageManager_IconPackageAdded(sender, e);
				};

				this.Invoke(invoker);
			}
			else
			{
				this.listBoxPackages.Items.Add(e.Package);
			}
		}

		void packageManager_IconPackageRemoved(object sender, IconPackageEventArgs e)
		{
			if (this.InvokeRequired)
			{
				MethodInvoker invoker = delegate
				{
					this.packageManager_IconPackageRemoved(sender, e);
				};

				this.Invoke(invoker);
			}
			else
			{
				this.listBoxPackages.Items.Remove(e.Package);
			}
		}

		/// <summary>
		/// Swaps the old package for the new one in place, so its list position is kept. It then
		/// shows the new package in the details pane, even if another package was selected. Updates
		/// for packages not in the list are ignored.
		/// </summary>
		private void packageManager_IconPackageUpdated(object sender, IconPackageUpdatedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				MethodInvoker invoker = delegate
				{
					this.packageManager_IconPackageUpdated(sender, e);
				};

				this.Invoke(invoker);
			}
			else
			{
				if (listBoxPackages.Items.Contains(e.OldPackage))
				{
					listBoxPackages.Items[listBoxPackages.Items.IndexOf(e.OldPackage)] = e.NewPackage;
					SelectPackage(e.NewPackage);
				}
			}
		}

		void ListBoxPackagesSelectedIndexChanged(object sender, EventArgs e)
		{
			SelectPackage(this.listBoxPackages.SelectedIconPackage);
		}

		/// <summary>
		/// Opens the clicked link with the shell. Any failure to start it is ignored.
		/// </summary>
		void TextBoxPackageInfoLinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(e.LinkText);
			}
			catch {}
		}

		/// <summary>
		/// Any failure while reading the pinned icons is reported, and the edit dialog is not
		/// opened.
		/// </summary>
		void FromPinnedCreatePackageToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				IconPackage p = IconPackage.CreateFromPinned();
				EditPackage(p, true);
			}
			catch (Exception ex)
			{
				HandleException("Unable to create a new package form the currently pinned icons.", ex);
			}
		}

		void FromScratchToolStripMenuItemClick(object sender, EventArgs e)
		{
			IconPackage p = new IconPackage();
			EditPackage(p, true);
		}

		void EditToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (selectedPackage == null)
			{
				MessageBox.Show("Please select a package to edit.", "Edit package", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else
				EditPackage(selectedPackage, false);
		}

		void DeleteToolStripMenuItemClick(object sender, EventArgs e)
		{
			// The confirmation appears even when nothing is selected. In that case the loop below
			// removes nothing and the pane is still cleared.
			DialogResult dr = MessageBox.Show("Are you shure you would like to delete the selected packages?\n\nThis will delete the package and its content permanently.", "Delete packages", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (DialogResult.Yes != dr)
				return;

			// The selection is copied first because the removed handler takes items out of the
			// list box. Iterating SelectedItems directly would walk a collection that changes
			// under the loop.
			object[] selectedPackages = new object[listBoxPackages.SelectedItems.Count];
			listBoxPackages.SelectedItems.CopyTo(selectedPackages, 0);

			foreach (IconPackage package in selectedPackages)
				packageManager.RemovePackage(package);

			SelectPackage(null);
		}

		/// <summary>
		/// Shared by the menu item, the toolbar button, the context menu and a double-click on the
		/// list. The target location and restart mode come from the dialog only after OK.
		/// </summary>
		void ApplyPackageToolStripMenuItemClick(object sender, EventArgs e)
		{
			if (selectedPackage == null)
			{
				MessageBox.Show("Please select a package to apply.", "Apply package", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			using (FormApplyPackage afp = new FormApplyPackage())
			{
				if (afp.ShowDialog() == DialogResult.OK)
				{
					IconLocation al = afp.ApplyPackageTo;
					RestartMode rm = afp.RestartMode;

					try
					{
						selectedPackage.Apply(al, rm);

						MessageBox.Show("The package was successfully applied!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						HandleException("Unable to apply the package.\n\nPackage:\n'" + selectedPackage.Name + "'.", ex);
					}
				}
			}
		}

		/// <summary>
		/// Resets icons with no package involved, using the same location and restart choices as
		/// applying a package.
		/// </summary>
		void RestoreDefaultIconsToolStripMenuItemClick(object sender, EventArgs e)
		{
			MessageBox.Show("You should only use this tool if for some reason the default package failed to restore your icons, or if you are missing a default package.\n\nThis restoration process will restore all of your icons to their default value, forcing Explorer to load the default icons. This works well for most applications.\n\nYou will be asked to apply a package in the next window.", "Restore icons", MessageBoxButtons.OK, MessageBoxIcon.Information);

			using (FormApplyPackage afp = new FormApplyPackage())
			{
				if (afp.ShowDialog() == DialogResult.OK)
				{
					IconLocation al = afp.ApplyPackageTo;
					RestartMode rm = afp.RestartMode;

					try
					{
						IconPackage.RestoreDefaultIcons(al, rm);

						MessageBox.Show("Your icons where successfully restored!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						HandleException("Unable to restore the default icons.", ex);
					}
				}
			}
		}

		void AboutToolStripMenuItemClick(object sender, EventArgs e)
		{
			MessageBox.Show("Created by Ixnetor. Some rights reserved.\n\nThis work is licensed under a Creative Commons Attribution-Noncommercial-Share Alike 3.0 License (http://creativecommons.org/licenses/by-nc-sa/3.0/).\n\nSoftware version: " + Application.ProductVersion + "\n\nLlamas are awesome! ~ visit my DeviantART profile at http://artist.example/\n\nSee 'readme.txt' for more information.\n\nThe very good looking images used on all toolbars come from FAMFAMFAM and are released under a Creative Commons Attribution 2.5 License (http://creativecommons.org/licenses/by/2.5/). For more information please visit http://www.famfamfam.org/\n\nThis product includes software developed by vbAccelerator (http://vbaccelerator.com/). See 'vbAccelerator licens.txt' for details.");
		}

		void VisitMyDeviantARTProfileToolStripMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://artist.example");
			}
			catch { }
		}

		/// <summary>
		/// components owns the image list and the context menu that the designer created with it,
		/// so disposing it releases them too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem restoreDefaultIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fromScratchToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem fromScratchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem visitMyDeviantARTProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fromPinnedToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem createToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem applyToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripPackages;
		private System.Windows.Forms.RichTextBox textBoxPackageInfo;
		private System.Windows.Forms.ToolStripMenuItem fromPinnedToolStripMenuItem;
		private System.Windows.Forms.Label labelPackagePreview;
		private System.Windows.Forms.ToolStrip toolStripMain;
		private System.Windows.Forms.PictureBox pictureBoxPackage;
		/// <summary>
		/// A custom list box. SelectPackage reads its SelectedIconPackage, and its items are the
		/// IconPackage objects the manager's events add.
		/// </summary>
		private PackageListBox listBoxPackages;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonApply;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		/// <summary>
		/// Holds the 32x32, 32-bit previews. Both the large and small image lists of
		/// listViewPackageIcons use it, so SelectPackage rebuilds it for each package.
		/// </summary>
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Label labelPackageAuthor;
		private System.Windows.Forms.Label labelPackageName;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ListView listViewPackageIcons;
		private System.Windows.Forms.ToolStripMenuItem createPackageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem applyPackageToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.TabPage tabPagePackageIcons;
		private System.Windows.Forms.TabPage tabPagePackageDetails;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ToolStripMenuItem packageToolStripMenuItem;

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewGroup listViewGroupBoth = new System.Windows.Forms.ListViewGroup("Both", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroupTaskbar = new System.Windows.Forms.ListViewGroup("Taskbar", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroupStartMenu = new System.Windows.Forms.ListViewGroup("Start Menu", System.Windows.Forms.HorizontalAlignment.Left);
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.packageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.applyPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.createPackageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromPinnedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromScratchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreDefaultIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.visitMyDeviantARTProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPagePackageDetails = new System.Windows.Forms.TabPage();
			this.textBoxPackageInfo = new System.Windows.Forms.RichTextBox();
			this.labelPackagePreview = new System.Windows.Forms.Label();
			this.pictureBoxPackage = new System.Windows.Forms.PictureBox();
			this.labelPackageName = new System.Windows.Forms.Label();
			this.labelPackageAuthor = new System.Windows.Forms.Label();
			this.tabPagePackageIcons = new System.Windows.Forms.TabPage();
			this.listViewPackageIcons = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonApply = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
			this.listBoxPackages = new Iconifier.PackageListBox();
			this.contextMenuStripPackages = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.applyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromPinnedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fromScratchToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStripMain.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPagePackageDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPackage)).BeginInit();
			this.tabPagePackageIcons.SuspendLayout();
			this.toolStripMain.SuspendLayout();
			this.contextMenuStripPackages.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.packageToolStripMenuItem,
									this.toolsToolStripMenuItem,
									this.helpToolStripMenuItem});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(699, 24);
			this.menuStripMain.TabIndex = 0;
			// 
			// packageToolStripMenuItem
			// 
			this.packageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.applyPackageToolStripMenuItem,
									this.toolStripMenuItem2,
									this.editToolStripMenuItem,
									this.deleteToolStripMenuItem,
									this.toolStripMenuItem1,
									this.createPackageToolStripMenuItem});
			this.packageToolStripMenuItem.Name = "packageToolStripMenuItem";
			this.packageToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.packageToolStripMenuItem.Text = "Package";
			// 
			// applyPackageToolStripMenuItem
			// 
			this.applyPackageToolStripMenuItem.Name = "applyPackageToolStripMenuItem";
			this.applyPackageToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.applyPackageToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.applyPackageToolStripMenuItem.Text = "Apply";
			this.applyPackageToolStripMenuItem.Click += new System.EventHandler(this.ApplyPackageToolStripMenuItemClick);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 6);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.editToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.editToolStripMenuItem.Text = "Edit";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.EditToolStripMenuItemClick);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.deleteToolStripMenuItem.Text = "Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 6);
			// 
			// createPackageToolStripMenuItem
			// 
			this.createPackageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fromPinnedToolStripMenuItem,
									this.fromScratchToolStripMenuItem});
			this.createPackageToolStripMenuItem.Name = "createPackageToolStripMenuItem";
			this.createPackageToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.createPackageToolStripMenuItem.Text = "Create";
			// 
			// fromPinnedToolStripMenuItem
			// 
			this.fromPinnedToolStripMenuItem.Name = "fromPinnedToolStripMenuItem";
			this.fromPinnedToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
			this.fromPinnedToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.fromPinnedToolStripMenuItem.Text = "From pinned";
			this.fromPinnedToolStripMenuItem.Click += new System.EventHandler(this.FromPinnedCreatePackageToolStripMenuItemClick);
			// 
			// fromScratchToolStripMenuItem
			// 
			this.fromScratchToolStripMenuItem.Name = "fromScratchToolStripMenuItem";
			this.fromScratchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.fromScratchToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.fromScratchToolStripMenuItem.Text = "From scratch";
			this.fromScratchToolStripMenuItem.Click += new System.EventHandler(this.FromScratchToolStripMenuItemClick);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.restoreDefaultIconsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// restoreDefaultIconsToolStripMenuItem
			// 
			this.restoreDefaultIconsToolStripMenuItem.Name = "restoreDefaultIconsToolStripMenuItem";
			this.restoreDefaultIconsToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
			this.restoreDefaultIconsToolStripMenuItem.Text = "Restore default icons";
			this.restoreDefaultIconsToolStripMenuItem.Click += new System.EventHandler(this.RestoreDefaultIconsToolStripMenuItemClick);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.aboutToolStripMenuItem,
									this.visitMyDeviantARTProfileToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
			// 
			// visitMyDeviantARTProfileToolStripMenuItem
			// 
			this.visitMyDeviantARTProfileToolStripMenuItem.Name = "visitMyDeviantARTProfileToolStripMenuItem";
			this.visitMyDeviantARTProfileToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
			this.visitMyDeviantARTProfileToolStripMenuItem.Text = "Visit Ixnetor at DeviantART";
			this.visitMyDeviantARTProfileToolStripMenuItem.Click += new System.EventHandler(this.VisitMyDeviantARTProfileToolStripMenuItemClick);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top
									| System.Windows.Forms.AnchorStyles.Bottom
									| System.Windows.Forms.AnchorStyles.Left
									| System.Windows.Forms.AnchorStyles.Right);
			this.tabControl1.Controls.Add(this.tabPagePackageDetails);
			this.tabControl1.Controls.Add(this.tabPagePackageIcons);
			this.tabControl1.Location = new System.Drawing.Point(155, 55);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(537, 360);
			this.tabControl1.TabIndex = 3;
			// 
			// tabPagePackageDetails
			// 
			this.tabPagePackageDetails.Controls.Add(this.textBoxPackageInfo);
			this.tabPagePackageDetails.Controls.Add(this.labelPackagePreview);
			this.tabPagePackageDetails.Controls.Add(this.pictureBoxPackage);
			this.tabPagePackageDetails.Controls.Add(this.labelPackageName);
			this.tabPagePackageDetails.Controls.Add(this.labelPackageAuthor);
			this.tabPagePackageDetails.Location = new System.Drawing.Point(4, 22);
			this.tabPagePackageDetails.Name = "tabPagePackageDetails";
			this.tabPagePackageDetails.Padding = new System.Windows.Forms.Padding(3);
			this.tabPagePackageDetails.Size = new System.Drawing.Size(529, 334);
			this.tabPagePackageDetails.TabIndex = 0;
			this.tabPagePackageDetails.Text = "Details";
			this.tabPagePackageDetails.UseVisualStyleBackColor = true;
			// 
			// textBoxPackageInfo
			// 
			this.textBoxPackageInfo.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top
									| System.Windows.Forms.AnchorStyles.Bottom
									| System.Windows.Forms.AnchorStyles.Left
									| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxPackageInfo.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxPackageInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxPackageInfo.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.textBoxPackageInfo.Location = new System.Drawing.Point(11, 53);
			this.textBoxPackageInfo.Name = "textBoxPackageInfo";
			this.textBoxPackageInfo.ReadOnly = true;
			this.textBoxPackageInfo.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.textBoxPackageInfo.Size = new System.Drawing.Size(512, 211);
			this.textBoxPackageInfo.TabIndex = 3;
			this.textBoxPackageInfo.Text = "";
			this.textBoxPackageInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.TextBoxPackageInfoLinkClicked);
			// 
			// labelPackagePreview
			// 
			this.labelPackagePreview.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.labelPackagePreview.Location = new System.Drawing.Point(6, 270);
			this.labelPackagePreview.Name = "labelPackagePreview";
			this.labelPackagePreview.Size = new System.Drawing.Size(100, 23);
			this.labelPackagePreview.TabIndex = 8;
			this.labelPackagePreview.Text = "Preview";
			this.labelPackagePreview.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.labelPackagePreview.Visible = false;
			// 
			// pictureBoxPackage
			// 
			this.pictureBoxPackage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxPackage.Location = new System.Drawing.Point(6, 296);
			this.pictureBoxPackage.Name = "pictureBoxPackage";
			this.pictureBoxPackage.Size = new System.Drawing.Size(517, 32);
			this.pictureBoxPackage.TabIndex = 6;
			this.pictureBoxPackage.TabStop = false;
			// 
			// labelPackageName
			// 
			this.labelPackageName.Location = new System.Drawing.Point(6, 3);
			this.labelPackageName.Name = "labelPackageName";
			this.labelPackageName.Size = new System.Drawing.Size(499, 23);
			this.labelPackageName.TabIndex = 4;
			this.labelPackageName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelPackageAuthor
			// 
			this.labelPackageAuthor.Location = new System.Drawing.Point(9, 27);
			this.labelPackageAuthor.Name = "labelPackageAuthor";
			this.labelPackageAuthor.Size = new System.Drawing.Size(496, 23);
			this.labelPackageAuthor.TabIndex = 2;
			// 
			// tabPagePackageIcons
			// 
			this.tabPagePackageIcons.Controls.Add(this.listViewPackageIcons);
			this.tabPagePackageIcons.Location = new System.Drawing.Point(4, 22);
			this.tabPagePackageIcons.Name = "tabPagePackageIcons";
			this.tabPagePackageIcons.Size = new System.Drawing.Size(529, 334);
			this.tabPagePackageIcons.TabIndex = 1;
			this.tabPagePackageIcons.Text = "Icons";
			this.tabPagePackageIcons.UseVisualStyleBackColor = true;
			// 
			// listViewPackageIcons
			// 
			this.listViewPackageIcons.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewPackageIcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader4,
									this.columnHeader5,
									this.columnHeader6});
			this.listViewPackageIcons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPackageIcons.FullRowSelect = true;
			listViewGroupBoth.Header = "Both";
			listViewGroupBoth.Name = "listViewGroupBoth";
			listViewGroupTaskbar.Header = "Taskbar";
			listViewGroupTaskbar.Name = "listViewGroupTaskbar";
			listViewGroupStartMenu.Header = "Start Menu";
			listViewGroupStartMenu.Name = "listViewGroupStartMenu";
			this.listViewPackageIcons.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
									listViewGroupBoth,
									listViewGroupTaskbar,
									listViewGroupStartMenu});
			this.listViewPackageIcons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewPackageIcons.LargeImageList = this.imageListIcons;
			this.listViewPackageIcons.Location = new System.Drawing.Point(0, 0);
			this.listViewPackageIcons.Margin = new System.Windows.Forms.Padding(0);
			this.listViewPackageIcons.Name = "listViewPackageIcons";
			this.listViewPackageIcons.Size = new System.Drawing.Size(529, 334);
			this.listViewPackageIcons.SmallImageList = this.imageListIcons;
			this.listViewPackageIcons.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewPackageIcons.TabIndex = 1;
			this.listViewPackageIcons.UseCompatibleStateImageBehavior = false;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Application";
			this.columnHeader4.Width = 165;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Target";
			this.columnHeader5.Width = 177;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Icon";
			this.columnHeader6.Width = 306;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolStripMain
			// 
			this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripButtonApply,
									this.toolStripSeparator1,
									this.toolStripButtonEdit});
			this.toolStripMain.Location = new System.Drawing.Point(0, 24);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Padding = new System.Windows.Forms.Padding(5, 0, 1, 0);
			this.toolStripMain.Size = new System.Drawing.Size(699, 25);
			this.toolStripMain.TabIndex = 5;
			// 
			// toolStripButtonApply
			// 
			this.toolStripButtonApply.Image = global::Iconifier.Resources.Apply;
			this.toolStripButtonApply.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonApply.Name = "toolStripButtonApply";
			this.toolStripButtonApply.Size = new System.Drawing.Size(56, 22);
			this.toolStripButtonApply.Text = "Apply";
			this.toolStripButtonApply.ToolTipText = "Apply package";
			this.toolStripButtonApply.Click += new System.EventHandler(this.ApplyPackageToolStripMenuItemClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonEdit
			// 
			this.toolStripButtonEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonEdit.Image = global::Iconifier.Resources.Edit;
			this.toolStripButtonEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonEdit.Name = "toolStripButtonEdit";
			this.toolStripButtonEdit.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonEdit.Text = "Edit package";
			this.toolStripButtonEdit.Click += new System.EventHandler(this.EditToolStripMenuItemClick);
			// 
			// listBoxPackages
			// 
			this.listBoxPackages.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left));
			this.listBoxPackages.ContextMenuStrip = this.contextMenuStripPackages;
			this.listBoxPackages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxPackages.FormattingEnabled = true;
			this.listBoxPackages.IntegralHeight = false;
			this.listBoxPackages.ItemHeight = 56;
			this.listBoxPackages.Location = new System.Drawing.Point(7, 55);
			this.listBoxPackages.Name = "listBoxPackages";
			this.listBoxPackages.Size = new System.Drawing.Size(142, 360);
			this.listBoxPackages.TabIndex = 6;
			this.listBoxPackages.SelectedIndexChanged += new System.EventHandler(this.ListBoxPackagesSelectedIndexChanged);
			this.listBoxPackages.DoubleClick += new System.EventHandler(this.ApplyPackageToolStripMenuItemClick);
			// 
			// contextMenuStripPackages
			// 
			this.contextMenuStripPackages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.applyToolStripMenuItem,
									this.toolStripMenuItem3,
									this.editToolStripMenuItem1,
									this.deleteToolStripMenuItem1,
									this.toolStripMenuItem4,
									this.createToolStripMenuItem});
			this.contextMenuStripPackages.Name = "contextMenuStripPackages";
			this.contextMenuStripPackages.Size = new System.Drawing.Size(108, 104);
			// 
			// applyToolStripMenuItem
			// 
			this.applyToolStripMenuItem.Name = "applyToolStripMenuItem";
			this.applyToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.applyToolStripMenuItem.Text = "Apply";
			this.applyToolStripMenuItem.Click += new System.EventHandler(this.ApplyPackageToolStripMenuItemClick);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(104, 6);
			// 
			// editToolStripMenuItem1
			// 
			this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
			this.editToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
			this.editToolStripMenuItem1.Text = "Edit";
			this.editToolStripMenuItem1.Click += new System.EventHandler(this.EditToolStripMenuItemClick);
			// 
			// deleteToolStripMenuItem1
			// 
			this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
			this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
			this.deleteToolStripMenuItem1.Text = "Delete";
			this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.DeleteToolStripMenuItemClick);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(104, 6);
			// 
			// createToolStripMenuItem
			// 
			this.createToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fromPinnedToolStripMenuItem1,
									this.fromScratchToolStripMenuItem1});
			this.createToolStripMenuItem.Name = "createToolStripMenuItem";
			this.createToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
			this.createToolStripMenuItem.Text = "Create";
			// 
			// fromPinnedToolStripMenuItem1
			// 
			this.fromPinnedToolStripMenuItem1.Name = "fromPinnedToolStripMenuItem1";
			this.fromPinnedToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
			this.fromPinnedToolStripMenuItem1.Text = "From pinned";
			this.fromPinnedToolStripMenuItem1.Click += new System.EventHandler(this.FromPinnedCreatePackageToolStripMenuItemClick);
			// 
			// fromScratchToolStripMenuItem1
			// 
			this.fromScratchToolStripMenuItem1.Name = "fromScratchToolStripMenuItem1";
			this.fromScratchToolStripMenuItem1.Size = new System.Drawing.Size(140, 22);
			this.fromScratchToolStripMenuItem1.Text = "From scratch";
			this.fromScratchToolStripMenuItem1.Click += new System.EventHandler(this.FromScratchToolStripMenuItemClick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(699, 422);
			this.Controls.Add(this.listBoxPackages);
			this.Controls.Add(this.toolStripMain);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.menuStripMain);
			this.Icon = global::Iconifier.Resources.Icon;
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "7CONIFIER";
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPagePackageDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPackage)).EndInit();
			this.tabPagePackageIcons.ResumeLayout(false);
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.contextMenuStripPackages.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
