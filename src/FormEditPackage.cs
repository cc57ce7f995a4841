/*
 * Edits an IconPackage's text fields and icon list, and saves it through PackAndSave once OK
 * passes validation. FillIcons rebuilds the list view and image list from Package.Icons after
 * every change and reselects the changed icon by reference. The updating flag keeps the selection
 * and value handlers from acting on changes the code makes itself. A new icon type, file or index
 * goes through ChangeSelectedIcon, which swaps a new Icon object into Package.Icons.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Iconifier
{
	/// <summary>
	/// Edits a package and saves it on OK. A new package is edited itself; an existing one through
	/// a copy, so that Cancel leaves it as it was.
	/// </summary>
	public class FormEditPackage : Form
	{
		/// <summary>
		/// When true, OK asks before replacing a folder of the same name under PACKAGES_PATH.
		/// </summary>
		private bool createNew;
		/// <summary>
		/// Set while code fills the list, index box or location box, so their change handlers
		/// return early instead of calling FillIcons or ChangeSelectedIcon again.
		/// </summary>
		private bool updating;

		public IconPackage Package { get; private set; }
		/// <summary>
		/// True only when a new package was saved after the user agreed to overwrite an existing
		/// one; readable after the dialog closes.
		/// </summary>
		public bool Overwrote { get; private set; }

		public FormEditPackage(IconPackage package, bool createNew)
		{
			InitializeComponent();

			this.createNew = createNew;
			Package = createNew ? package : (IconPackage)package.Clone();
			Overwrote = false;

			textBoxName.Text = Package.Name;
			textBoxAuthor.Text = Package.Author;
			textBoxMail.Text = Package.MailAdress;
			textBoxCopyright.Text = Package.CopyrightNotice;
			textBoxComment.Text = Package.Comment;
			// This fires ComboBoxLocationSelectedIndexChanged, which returns because the list is
			// still empty and no icon is selected.
			comboBoxLocation.SelectedIndex = 0;

			FillIcons(null);
		}

		/// <summary>
		/// Lists the icons as MainForm's Icons tab does, grouped by location, and selects one.
		/// </summary>
		private void FillIcons(Iconifier.Icon select)
		{
			// Clearing and refilling the items fires SelectedIndexChanged; the flag mutes the
			// handler, which is called once after the list is complete.
			updating = true;
			listViewIcons.BeginUpdate();
			listViewIcons.Items.Clear();
			// Images are rebuilt with the items so indexes line up: if only the second of three
			// icons has a preview, it gets image 0 and the others -1, meaning no image.
			imageListIcons.Images.Clear();

			foreach (Iconifier.Icon icon in Package.Icons)
			{
				int imageIndex = -1;
				if (icon.Preview != null)
				{
					imageListIcons.Images.Add(icon.Preview);
					imageIndex = imageListIcons.Images.Count - 1;
				}

				ListViewItem item = listViewIcons.Items.Add(icon.Application, imageIndex);
				item.SubItems.Add(icon.TargetExecutable);
				// The resource index is shown only above zero, e.g. Name a.dll with Index 3 shows
				// "a.dll, 3" and with Index 0 just "a.dll".
				item.SubItems.Add(icon.Name + (icon.Index > 0 ? ", " + icon.Index : ""));
				// The groups are Both, Taskbar and Start Menu in IconLocation order, so the enum
				// value is the group index.
				item.Group = listViewIcons.Groups[(int)icon.Location];
				item.Tag = icon;
				// Compared by reference, so the copy ChangeSelectedIcon stored stays selected.
				item.Selected = icon == select;
			}

			listViewIcons.EndUpdate();
			updating = false;
			ListViewIconsSelectedIndexChanged(this, EventArgs.Empty);
		}

		private Iconifier.Icon SelectedIcon
		{
			// With several items selected, the first one is used.
			get { return listViewIcons.SelectedItems.Count > 0 ? (Iconifier.Icon)listViewIcons.SelectedItems[0].Tag : null; }
		}

		/// <summary>
		/// The selected icon is replaced by a changed copy once its preview has been read, so a
		/// faulty icon file is reported and leaves the icon as it was.
		/// </summary>
		private void ChangeSelectedIcon(IconType type, string name, int index)
		{
			Iconifier.Icon icon = (Iconifier.Icon)SelectedIcon.Clone();
			icon.Type = type;
			icon.Name = name;
			icon.Index = index;
			try
			{
				icon.UpdatePreview(Package.FullName);
			}
			catch (Exception ex)
			{
				MainForm.HandleException("Unable to read the icon.\n\nIcon:\n'" + name + "'", ex);
				return;
			}

			// SelectedIcon is still the old object, so IndexOf finds the slot the copy replaces.
			Package.Icons[Package.Icons.IndexOf(SelectedIcon)] = icon;
			FillIcons(icon);
		}

		void ListViewIconsSelectedIndexChanged(object sender, EventArgs e)
		{
			if (updating)
				return;

			Iconifier.Icon icon = SelectedIcon;
			// Loading the icon's values into the index and location boxes must not count as user
			// edits.
			updating = true;
			// The index box is enabled only for Resource icons, the one type that picks an icon by
			// its index within a file.
			buttonRemove.Enabled = buttonChooseIcon.Enabled = buttonDefaultIcon.Enabled = comboBoxLocation.Enabled = icon != null;
			numericUpDownIndex.Enabled = icon != null && icon.Type == IconType.Resource;
			if (icon != null)
			{
				// Clamped because setting a NumericUpDown below its Minimum, 0 here, throws.
				numericUpDownIndex.Value = Math.Max(0, icon.Index);
				comboBoxLocation.SelectedIndex = (int)icon.Location;
			}
			updating = false;
		}

		void ButtonAddProgramClick(object sender, EventArgs e)
		{
			if (openFileDialogProgram.ShowDialog(this) != DialogResult.OK)
				return;

			Iconifier.Icon icon = new Iconifier.Icon();
			icon.Type = IconType.Default;
			// For a chosen file app.exe, Application becomes "app" and TargetExecutable "app.exe";
			// the folder is dropped.
			icon.Application = Path.GetFileNameWithoutExtension(openFileDialogProgram.FileName);
			icon.TargetExecutable = Path.GetFileName(openFileDialogProgram.FileName);
			Package.Icons.Add(icon);
			FillIcons(icon);
		}

		void ButtonRemoveClick(object sender, EventArgs e)
		{
			// The loop changes only Package.Icons, not the list view being enumerated, which is
			// rebuilt afterwards.
			foreach (ListViewItem item in listViewIcons.SelectedItems)
				Package.Icons.Remove((Iconifier.Icon)item.Tag);
			FillIcons(null);
		}

		void ButtonChooseIconClick(object sender, EventArgs e)
		{
			if (openFileDialogIcon.ShowDialog(this) != DialogResult.OK)
				return;

			// An .ico file is copied into the package; a program or library is referred to by its
			// path and the index of one of its icons.
			string file = openFileDialogIcon.FileName;
			// ToLower makes ".ICO" count as an .ico file; a program or library starts at icon
			// index 0.
			ChangeSelectedIcon(Path.GetExtension(file).ToLower() == ".ico" ? IconType.File : IconType.Resource, file, 0);
		}

		void ButtonDefaultIconClick(object sender, EventArgs e)
		{
			ChangeSelectedIcon(IconType.Default, "", 0);
		}

		void NumericUpDownIndexValueChanged(object sender, EventArgs e)
		{
			// Acts only on user edits for a Resource icon; while updating, the value is being
			// loaded from the icon.
			if (!updating && SelectedIcon != null && SelectedIcon.Type == IconType.Resource)
				ChangeSelectedIcon(IconType.Resource, SelectedIcon.Name, (int)numericUpDownIndex.Value);
		}

		void ComboBoxLocationSelectedIndexChanged(object sender, EventArgs e)
		{
			Iconifier.Icon icon = SelectedIcon;
			if (updating || icon == null)
				return;

			// Changed in place rather than through a copy, since no file has to be read; the combo
			// box items follow IconLocation order.
			icon.Location = (IconLocation)comboBoxLocation.SelectedIndex;
			FillIcons(icon);
		}

		void ButtonOKClick(object sender, EventArgs e)
		{
			// Only the name is trimmed; it forms the folder path checked below.
			Package.Name = textBoxName.Text.Trim();
			Package.Author = textBoxAuthor.Text;
			Package.MailAdress = textBoxMail.Text;
			Package.CopyrightNotice = textBoxCopyright.Text;
			Package.Comment = textBoxComment.Text;

			if (Package.Name.Length == 0)
			{
				MessageBox.Show("Please enter a name for the package.", "Edit package", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (Package.Icons.Count == 0)
			{
				MessageBox.Show("Please add at least one icon to the package.", "Edit package", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Answering No returns and leaves the dialog open with its changes.
			if (createNew && Directory.Exists(Path.Combine(IconPackage.PACKAGES_PATH, Package.Name)))
			{
				DialogResult dr = MessageBox.Show("A package named '" + Package.Name + "' already exists.\n\nWould you like to overwrite it?", "Overwrite package", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (DialogResult.Yes != dr)
					return;
				Overwrote = true;
			}

			try
			{
				// On failure the dialog stays open, so the user can retry or cancel.
				Package.PackAndSave();
			}
			catch (Exception ex)
			{
				MainForm.HandleException("Unable to save the package.\n\nPackage:\n'" + Package.Name + "'", ex);
				return;
			}

			// The designer gives OK no DialogResult, so the dialog closes only here, after a
			// successful save.
			DialogResult = DialogResult.OK;
		}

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
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelAuthor;
		private System.Windows.Forms.TextBox textBoxAuthor;
		private System.Windows.Forms.Label labelMail;
		private System.Windows.Forms.TextBox textBoxMail;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.TextBox textBoxCopyright;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.ListView listViewIcons;
		private System.Windows.Forms.ColumnHeader columnHeaderApplication;
		private System.Windows.Forms.ColumnHeader columnHeaderTarget;
		private System.Windows.Forms.ColumnHeader columnHeaderIcon;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Button buttonAddProgram;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonChooseIcon;
		private System.Windows.Forms.Button buttonDefaultIcon;
		private System.Windows.Forms.Label labelIndex;
		private System.Windows.Forms.NumericUpDown numericUpDownIndex;
		private System.Windows.Forms.Label labelLocation;
		private System.Windows.Forms.ComboBox comboBoxLocation;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.OpenFileDialog openFileDialogProgram;
		private System.Windows.Forms.OpenFileDialog openFileDialogIcon;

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
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelAuthor = new System.Windows.Forms.Label();
			this.textBoxAuthor = new System.Windows.Forms.TextBox();
			this.labelMail = new System.Windows.Forms.Label();
			this.textBoxMail = new System.Windows.Forms.TextBox();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.textBoxCopyright = new System.Windows.Forms.TextBox();
			this.labelComment = new System.Windows.Forms.Label();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.listViewIcons = new System.Windows.Forms.ListView();
			this.columnHeaderApplication = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTarget = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIcon = new System.Windows.Forms.ColumnHeader();
			this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
			this.buttonAddProgram = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonChooseIcon = new System.Windows.Forms.Button();
			this.buttonDefaultIcon = new System.Windows.Forms.Button();
			this.labelIndex = new System.Windows.Forms.Label();
			this.numericUpDownIndex = new System.Windows.Forms.NumericUpDown();
			this.labelLocation = new System.Windows.Forms.Label();
			this.comboBoxLocation = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.openFileDialogProgram = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialogIcon = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(12, 15);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 20);
			this.labelName.Text = "Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(95, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(250, 20);
			this.textBoxName.TabIndex = 0;
			// 
			// labelAuthor
			// 
			this.labelAuthor.Location = new System.Drawing.Point(12, 41);
			this.labelAuthor.Name = "labelAuthor";
			this.labelAuthor.Size = new System.Drawing.Size(80, 20);
			this.labelAuthor.Text = "Author";
			// 
			// textBoxAuthor
			// 
			this.textBoxAuthor.Location = new System.Drawing.Point(95, 38);
			this.textBoxAuthor.Name = "textBoxAuthor";
			this.textBoxAuthor.Size = new System.Drawing.Size(250, 20);
			this.textBoxAuthor.TabIndex = 1;
			// 
			// labelMail
			// 
			this.labelMail.Location = new System.Drawing.Point(12, 67);
			this.labelMail.Name = "labelMail";
			this.labelMail.Size = new System.Drawing.Size(80, 20);
			this.labelMail.Text = "E-mail";
			// 
			// textBoxMail
			// 
			this.textBoxMail.Location = new System.Drawing.Point(95, 64);
			this.textBoxMail.Name = "textBoxMail";
			this.textBoxMail.Size = new System.Drawing.Size(250, 20);
			this.textBoxMail.TabIndex = 2;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(12, 93);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(80, 20);
			this.labelCopyright.Text = "Copyright";
			// 
			// textBoxCopyright
			// 
			this.textBoxCopyright.Location = new System.Drawing.Point(95, 90);
			this.textBoxCopyright.Name = "textBoxCopyright";
			this.textBoxCopyright.Size = new System.Drawing.Size(250, 20);
			this.textBoxCopyright.TabIndex = 3;
			// 
			// labelComment
			// 
			this.labelComment.Location = new System.Drawing.Point(360, 15);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(80, 20);
			this.labelComment.Text = "Comment";
			// 
			// textBoxComment
			// 
			this.textBoxComment.AcceptsReturn = true;
			this.textBoxComment.Location = new System.Drawing.Point(360, 38);
			this.textBoxComment.Multiline = true;
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxComment.Size = new System.Drawing.Size(327, 72);
			this.textBoxComment.TabIndex = 4;
			// 
			// listViewIcons
			// 
			this.listViewIcons.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeaderApplication,
									this.columnHeaderTarget,
									this.columnHeaderIcon});
			this.listViewIcons.FullRowSelect = true;
			listViewGroupBoth.Header = "Both";
			listViewGroupBoth.Name = "listViewGroupBoth";
			listViewGroupTaskbar.Header = "Taskbar";
			listViewGroupTaskbar.Name = "listViewGroupTaskbar";
			listViewGroupStartMenu.Header = "Start Menu";
			listViewGroupStartMenu.Name = "listViewGroupStartMenu";
			this.listViewIcons.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
									listViewGroupBoth,
									listViewGroupTaskbar,
									listViewGroupStartMenu});
			this.listViewIcons.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewIcons.HideSelection = false;
			this.listViewIcons.LargeImageList = this.imageListIcons;
			this.listViewIcons.Location = new System.Drawing.Point(12, 122);
			this.listViewIcons.Name = "listViewIcons";
			this.listViewIcons.Size = new System.Drawing.Size(570, 260);
			this.listViewIcons.SmallImageList = this.imageListIcons;
			this.listViewIcons.TabIndex = 5;
			this.listViewIcons.UseCompatibleStateImageBehavior = false;
			this.listViewIcons.View = System.Windows.Forms.View.Details;
			this.listViewIcons.SelectedIndexChanged += new System.EventHandler(this.ListViewIconsSelectedIndexChanged);
			// 
			// columnHeaderApplication
			// 
			this.columnHeaderApplication.Text = "Application";
			this.columnHeaderApplication.Width = 150;
			// 
			// columnHeaderTarget
			// 
			this.columnHeaderTarget.Text = "Target";
			this.columnHeaderTarget.Width = 140;
			// 
			// columnHeaderIcon
			// 
			this.columnHeaderIcon.Text = "Icon";
			this.columnHeaderIcon.Width = 260;
			// 
			// imageListIcons
			// 
			this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);
			this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonAddProgram
			// 
			this.buttonAddProgram.Location = new System.Drawing.Point(592, 122);
			this.buttonAddProgram.Name = "buttonAddProgram";
			this.buttonAddProgram.Size = new System.Drawing.Size(95, 23);
			this.buttonAddProgram.TabIndex = 6;
			this.buttonAddProgram.Text = "Add program...";
			this.buttonAddProgram.Click += new System.EventHandler(this.ButtonAddProgramClick);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(592, 151);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(95, 23);
			this.buttonRemove.TabIndex = 7;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.Click += new System.EventHandler(this.ButtonRemoveClick);
			// 
			// buttonChooseIcon
			// 
			this.buttonChooseIcon.Location = new System.Drawing.Point(592, 194);
			this.buttonChooseIcon.Name = "buttonChooseIcon";
			this.buttonChooseIcon.Size = new System.Drawing.Size(95, 23);
			this.buttonChooseIcon.TabIndex = 8;
			this.buttonChooseIcon.Text = "Choose icon...";
			this.buttonChooseIcon.Click += new System.EventHandler(this.ButtonChooseIconClick);
			// 
			// buttonDefaultIcon
			// 
			this.buttonDefaultIcon.Location = new System.Drawing.Point(592, 223);
			this.buttonDefaultIcon.Name = "buttonDefaultIcon";
			this.buttonDefaultIcon.Size = new System.Drawing.Size(95, 23);
			this.buttonDefaultIcon.TabIndex = 9;
			this.buttonDefaultIcon.Text = "Default icon";
			this.buttonDefaultIcon.Click += new System.EventHandler(this.ButtonDefaultIconClick);
			// 
			// labelIndex
			// 
			this.labelIndex.Location = new System.Drawing.Point(592, 253);
			this.labelIndex.Name = "labelIndex";
			this.labelIndex.Size = new System.Drawing.Size(95, 18);
			this.labelIndex.Text = "Icon index";
			// 
			// numericUpDownIndex
			// 
			this.numericUpDownIndex.Location = new System.Drawing.Point(592, 273);
			this.numericUpDownIndex.Maximum = new decimal(new int[] {
									9999,
									0,
									0,
									0});
			this.numericUpDownIndex.Name = "numericUpDownIndex";
			this.numericUpDownIndex.Size = new System.Drawing.Size(95, 20);
			this.numericUpDownIndex.TabIndex = 10;
			this.numericUpDownIndex.ValueChanged += new System.EventHandler(this.NumericUpDownIndexValueChanged);
			// 
			// labelLocation
			// 
			this.labelLocation.Location = new System.Drawing.Point(592, 303);
			this.labelLocation.Name = "labelLocation";
			this.labelLocation.Size = new System.Drawing.Size(95, 18);
			this.labelLocation.Text = "Location";
			// 
			// comboBoxLocation
			// 
			this.comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLocation.Items.AddRange(new object[] {
									"Both",
									"Taskbar",
									"Start Menu"});
			this.comboBoxLocation.Location = new System.Drawing.Point(592, 323);
			this.comboBoxLocation.Name = "comboBoxLocation";
			this.comboBoxLocation.Size = new System.Drawing.Size(95, 21);
			this.comboBoxLocation.TabIndex = 11;
			this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLocationSelectedIndexChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(531, 394);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.ButtonOKClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(612, 394);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			// 
			// openFileDialogProgram
			// 
			this.openFileDialogProgram.Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*";
			this.openFileDialogProgram.Title = "Add program";
			// 
			// openFileDialogIcon
			// 
			this.openFileDialogIcon.Filter = "Icons (*.ico)|*.ico|Programs and libraries (*.exe;*.dll)|*.exe;*.dll|All files (*.*)|*.*";
			this.openFileDialogIcon.Title = "Choose icon";
			// 
			// FormEditPackage
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(699, 429);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelAuthor);
			this.Controls.Add(this.textBoxAuthor);
			this.Controls.Add(this.labelMail);
			this.Controls.Add(this.textBoxMail);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.textBoxCopyright);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.listViewIcons);
			this.Controls.Add(this.buttonAddProgram);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.buttonChooseIcon);
			this.Controls.Add(this.buttonDefaultIcon);
			this.Controls.Add(this.labelIndex);
			this.Controls.Add(this.numericUpDownIndex);
			this.Controls.Add(this.labelLocation);
			this.Controls.Add(this.comboBoxLocation);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditPackage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit package";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIndex)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
