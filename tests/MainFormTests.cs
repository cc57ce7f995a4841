/*
 * UI tests that start MainForm on a Desk folder and drive it through its menu items. A Dialogs
 * queue answers each modal dialog in turn and records its caption. Helpers find the package list
 * by its control name, read the listed names and select a package by name. Each test checks what
 * the window shows and what ends up on disk: it reads packages back with IconPackage.Load and
 * shortcuts with Desk.Read.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Iconifier.Tests
{
	/// <summary>
	/// What a user does from the main window, through its menus and dialogs.
	/// </summary>
	public class MainFormTests : System.IDisposable
	{
		private readonly Desk desk = new Desk();
		/// <summary>
		/// These are static properties rather than fields, so the paths are read only when a test
		/// runs, after the Desk field has been created.
		/// </summary>
		private static string taskbar { get { return IconPackage.TASKBAR_ICON_PATH; } }
		private static string startMenu { get { return IconPackage.STARTMENU_ICON_PATH; } }

		public void Dispose()
		{
			desk.Dispose();
		}

		/// <summary>
		/// Show, unlike ShowDialog, returns at once so the test keeps going. Dialogs opened from
		/// the form run their own modal loops, and the Dialogs timer answers them from there.
		/// </summary>
		private static MainForm Start()
		{
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		private static PackageListBox List(MainForm form)
		{
			return Dialogs.Find<PackageListBox>(form, "listBoxPackages");
		}

		private static string[] Names(MainForm form)
		{
			return List(form).Items.Cast<IconPackage>().Select(p => p.Name).ToArray();
		}

		private static void Select(MainForm form, string name)
		{
			// IndexOf gives -1 for an unknown name, and a SelectedIndex of -1 clears the
			// selection.
			List(form).SelectedIndex = System.Array.IndexOf(Names(form), name);
		}

		[Fact]
		public void StartListsThePackagesAndReportsTheBrokenOnes()
		{
			Desk.Package("Good", IconLocation.Both, "notepad.exe");
			// There are two broken packages: one with bad XML and one whose icon file is not an
			// icon. Each should raise one Error message box at start and be left off the list.
			Directory.CreateDirectory("packages/Broken");
			File.WriteAllText("packages/Broken/package.xml", "not xml");
			Desk.Package("Faulty", IconLocation.Both, "calc.exe");
			File.WriteAllText("packages/Faulty/both/red.ico", "not an icon");

			using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK"), Dialogs.Click("OK")))
			using (MainForm form = Start())
			{
				Assert.Equal(new[] { "Good" }, Names(form));
				// Both OK answers must be used up, because disposing Dialogs asserts that its
				// queue is empty.
				Assert.Equal(new[] { "Error", "Error" }, dialogs.Captions);
			}
		}

		[Fact]
		public void SelectingAPackageShowsItsDetailsAndIcons()
		{
			Desk.Package("Reds", IconLocation.Taskbar, "notepad.exe", "calc.exe");
			// A package with no targets, to check that selecting it empties the icon view.
			Desk.Package("Empty", IconLocation.Both);
			using (MainForm form = Start())
			{
				Select(form, "Reds");

				Assert.Equal("Reds", Dialogs.Find<Label>(form, "labelPackageName").Text);
				Assert.StartsWith("by Tester, ", Dialogs.Find<Label>(form, "labelPackageAuthor").Text);
				Assert.Equal("See http://example.org", Dialogs.Find<RichTextBox>(form, "textBoxPackageInfo").Text);
				Assert.Equal(74, Dialogs.Find<PictureBox>(form, "pictureBoxPackage").BackgroundImage.Width);
				ListView icons = Dialogs.Find<ListView>(form, "listViewPackageIcons");
				// Groups are indexed by IconLocation's value, and both icons of the package sit in
				// the Taskbar group.
				Assert.Equal(2, icons.Groups[(int)IconLocation.Taskbar].Items.Count);
				// Each item's image is expected at the same index in the image list as the item
				// itself.
				Assert.All(icons.Items.Cast<ListViewItem>(), item => Assert.Equal(item.Index, item.ImageIndex));

				Select(form, "Empty");
				Assert.Empty(icons.Items);
			}
		}

		[Fact]
		public void FirstRunOffersTheDefaultPackageOnce()
		{
			Desk.Pin(taskbar, "", "Notepad.lnk", "Paint.lnk");
			// An empty first_run file marks the first start. MainForm should offer the default
			// package once and then delete the file.
			File.WriteAllText("first_run", "");

			using (Dialogs dialogs = new Dialogs(Dialogs.Click("Yes")))
			using (MainForm form = Start())
			{
				Assert.Equal(new[] { "Default package" }, dialogs.Captions);
				Assert.Equal(new[] { "Default" }, Names(form));
			}
			Assert.True(File.Exists("packages/Default/package.xml"));
			Assert.False(File.Exists("first_run"));
		}

		[Fact]
		public void CreateFromPinnedSavesTheEditedPackageAndOverwritesOnlyWhenAsked()
		{
			Desk.Pin(taskbar, "", "Notepad.lnk", "Paint.lnk");
			// Calculator is pinned in the start menu with red.ico as its icon. The package made
			// from the pinned shortcuts therefore gets one File icon, copied into its start menu
			// folder.
			Desk.Pin(startMenu, Path.Combine(Desk.Data, "red.ico"), "Calculator.lnk");

			using (MainForm form = Start())
			{
				using (new Dialogs(form2 => { Dialogs.Find<TextBox>(form2, "textBoxName").Text = "Mine"; Dialogs.Click("OK")(form2); }))
					Dialogs.Menu(form, "Package", "Create", "From pinned");
				IconPackage first = (IconPackage)List(form).Items[0];
				Assert.Equal(new[] { "Mine" }, Names(form));
				// The expected entries, in sorted order: taskbar Notepad with its own icon becomes
				// Default, Calculator's red.ico becomes File, and Paint.lnk from the test data
				// gives a Resource icon.
				Assert.Equal(new[] { "Default:Taskbar::0", "File:StartMenu:start menu/red.ico:0", "Resource:Taskbar:%SystemRoot%/system32/imageres.dll:5" },
					IconPackage.Load("packages/Mine/package.xml").Icons.Select(i => i.Type + ":" + i.Location + ":" + i.Name + ":" + i.Index).OrderBy(t => t));
				Assert.True(File.Exists("packages/Mine/start menu/red.ico"));
				// The listed package is expected to hold a preview loaded from the copied file.
				Assert.NotNull(first.Icons.Single(i => i.Type == IconType.File).Preview);

				// The same name again: No keeps the dialog open, Yes replaces the listed package.
				using (Dialogs dialogs = new Dialogs(form2 =>
					{
						// This single editor answer presses OK twice. The first press meets No and
						// leaves the editor open; the second meets Yes.
						Dialogs.Find<TextBox>(form2, "textBoxName").Text = "Mine";
						Dialogs.Click("OK")(form2);
						Dialogs.Click("OK")(form2);
					}, Dialogs.Click("No"), Dialogs.Click("Yes")))
				{
					Dialogs.Menu(form, "Package", "Create", "From pinned");
					// The second Overwrite caption shows that the editor stayed open after No.
					Assert.Equal(new[] { "Edit package", "Overwrite package", "Overwrite package" }, dialogs.Captions);
				}
				Assert.Equal(new[] { "Mine" }, Names(form));
				// Yes puts a new package object in the list in place of the first one.
				Assert.NotSame(first, List(form).Items[0]);

				// The default name, with its date, is one folder.
				using (new Dialogs(Dialogs.Click("OK")))
					Dialogs.Menu(form, "Package", "Create", "From pinned");
				// Listed names and folder names under packages/ must match one for one when both
				// are sorted.
				Assert.Equal(Names(form), Directory.GetDirectories("packages").Select(Path.GetFileName).OrderBy(n => n));
			}
		}

		[Fact]
		public void CreateFromScratchAddsProgramsWithTheirIcons()
		{
			// Copying the program's assembly under a fixed name gives a known file name for the
			// Application and TargetExecutable fields.
			string program = Path.GetFullPath("Iconifier.exe");
			File.Copy(typeof(MainForm).Assembly.Location, program);
			using (MainForm form = Start())
			{
				using (Dialogs dialogs = new Dialogs(editor =>
					{
						// The first two presses of OK are each expected to bring a warning
						// captioned Edit package. The next two OK answers in the queue dismiss
						// them.
						Dialogs.Click("OK")(editor);
						Dialogs.Find<TextBox>(editor, "textBoxName").Text = "Scratch";
						Dialogs.Click("OK")(editor);
						// Each Add program... and Choose icon... opens a file dialog, answered in
						// turn: the program, red.ico as its icon, the program again, and the
						// program as its own icon.
						Dialogs.Click("Add program...")(editor);
						Dialogs.Click("Choose icon...")(editor);
						Dialogs.Click("Add program...")(editor);
						Dialogs.Click("Choose icon...")(editor);
						Dialogs.Click("OK")(editor);
					}, Dialogs.Click("OK"), Dialogs.Click("OK"),
					Dialogs.ChooseFile(program), Dialogs.ChooseFile(Path.Combine(Desk.Data, "red.ico")),
					Dialogs.ChooseFile(program), Dialogs.ChooseFile(program)))
				{
					Dialogs.Menu(form, "Package", "Create", "From scratch");
					Assert.Equal(new[] { "Edit package", "Edit package", "Edit package" }, dialogs.Captions.Take(3));
				}
				Assert.Equal(new[] { "Scratch" }, Names(form));
			}
			// red.ico, chosen as an icon, is copied into the package's both folder as a File icon.
			// The program, chosen as its own icon, stays a Resource with its full path.
			Assert.Equal(new[] { "File:both/red.ico:0:Iconifier:Iconifier.exe", "Resource:" + program + ":0:Iconifier:Iconifier.exe" },
				IconPackage.Load("packages/Scratch/package.xml").Icons.Select(i => i.Type + ":" + i.Name + ":" + i.Index + ":" + i.Application + ":" + i.TargetExecutable));
		}

		[Fact]
		public void EditSavesACopyAndCancelChangesNothing()
		{
			Desk.Package("Reds", IconLocation.Both, "notepad.exe");
			using (MainForm form = Start())
			{
				// With nothing selected, Edit shows a warning instead of the editor.
				using (Dialogs warning = new Dialogs(Dialogs.Click("OK")))
				{
					Dialogs.Menu(form, "Package", "Edit");
					Assert.Equal(new[] { "Edit package" }, warning.Captions);
				}
				Select(form, "Reds");
				IconPackage listed = List(form).SelectedIconPackage;

				using (new Dialogs(editor =>
					{
						Dialogs.Find<TextBox>(editor, "textBoxComment").Text = "Changed";
						Dialogs.Click("Cancel")(editor);
					}))
					Dialogs.Menu(form, "Package", "Edit");
				// Cancel keeps the same listed object and leaves its comment unchanged.
				Assert.Same(listed, List(form).Items[0]);
				Assert.Equal("See http://example.org", listed.Comment);

				using (new Dialogs(editor =>
					{
						Dialogs.Find<TextBox>(editor, "textBoxComment").Text = "Changed";
						// The editor moves the icon to the taskbar, yet the listed object keeps
						// Both, because the edit works on a copy.
						Dialogs.Find<ListView>(editor, "listViewIcons").Items[0].Selected = true;
						Dialogs.Find<ComboBox>(editor, "comboBoxLocation").SelectedIndex = (int)IconLocation.Taskbar;
						Dialogs.Click("OK")(editor);
					}))
					Dialogs.Menu(form, "Package", "Edit");
				Assert.Equal("Changed", Dialogs.Find<RichTextBox>(form, "textBoxPackageInfo").Text);
				Assert.Equal(IconLocation.Both, listed.Icons[0].Location);
			}
			IconPackage saved = IconPackage.Load("packages/Reds/package.xml");
			Assert.Equal("Changed", saved.Comment);
			Assert.Equal("taskbar/red.ico", saved.Icons[0].Name);
			Assert.NotNull(saved.Icons[0].Preview);
			// Repacking after the move removes the copy from the both folder.
			Assert.False(File.Exists("packages/Reds/both/red.ico"));
		}

		[Fact]
		public void DeleteRemovesTheSelectedPackage()
		{
			Desk.Package("Reds", IconLocation.Both, "notepad.exe");
			Desk.Package("Keep", IconLocation.Both, "notepad.exe");
			using (MainForm form = Start())
			{
				Select(form, "Reds");
				// Yes confirms the deletion, and the details pane is then expected to be empty.
				using (new Dialogs(Dialogs.Click("Yes")))
					Dialogs.Menu(form, "Package", "Delete");
				Assert.Equal(new[] { "Keep" }, Names(form));
				Assert.Equal("", Dialogs.Find<Label>(form, "labelPackageName").Text);
			}
			Assert.False(Directory.Exists("packages/Reds"));
			Assert.True(Directory.Exists("packages/Keep"));
		}

		[Fact]
		public void ApplyRewritesTheChosenPinnedFolderOnly()
		{
			Desk.Pin(taskbar, "", "Notepad.lnk", "Calculator.lnk");
			Desk.Pin(startMenu, "", "Notepad.lnk");
			// Even written in capitals, the target is still expected to match Notepad.lnk.
			Desk.Package("Reds", IconLocation.Both, "NOTEPAD.EXE");
			using (MainForm form = Start())
			{
				// Apply with no package selected only shows a warning captioned Apply package.
				using (Dialogs warning = new Dialogs(Dialogs.Click("OK")))
				{
					Dialogs.Menu(form, "Package", "Apply");
					Assert.Equal(new[] { "Apply package" }, warning.Captions);
				}
				Select(form, "Reds");
				using (Dialogs dialogs = new Dialogs(apply =>
					{
						// Taskbar only limits Apply to the taskbar folder, so the start menu
						// Notepad stays Default.
						Dialogs.Find<RadioButton>(apply, "Taskbar only").Checked = true;
						Dialogs.Click("OK")(apply);
					}, Dialogs.Click("OK")))
				{
					Dialogs.Menu(form, "Package", "Apply");
					Assert.Equal(new[] { "Apply package", "Success" }, dialogs.Captions);
				}
			}
			Icon applied = Desk.Read(taskbar, "Notepad.lnk");
			Assert.Equal(IconType.File, applied.Type);
			Assert.Equal(Path.GetFullPath("packages/Reds/both/red.ico"), applied.Name);
			// The package has no Calculator icon, so that shortcut keeps the icon set in its test
			// data file.
			Assert.Equal("C:/Icons/calc.ico", Desk.Read(taskbar, "Calculator.lnk").Name);
			Assert.Equal(IconType.Default, Desk.Read(startMenu, "Notepad.lnk").Type);
		}

		[Fact]
		public void RestoreDefaultIconsClearsEveryPinnedIcon()
		{
			Desk.Pin(taskbar, "", "Calculator.lnk", "Paint.lnk");
			Desk.Pin(startMenu, "", "Calculator.lnk");
			// The three OK answers go, in order, to the confirmation, the Apply dialog and the
			// result message.
			using (MainForm form = Start())
			using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK"), Dialogs.Click("OK"), Dialogs.Click("OK")))
			{
				Dialogs.Menu(form, "Tools", "Restore default icons");
				Assert.Equal(new[] { "Restore icons", "Apply package", "Success" }, dialogs.Captions);
			}
			Assert.Equal(IconType.Default, Desk.Read(taskbar, "Calculator.lnk").Type);
			Assert.Equal(IconType.Default, Desk.Read(taskbar, "Paint.lnk").Type);
			Assert.Equal(IconType.Default, Desk.Read(startMenu, "Calculator.lnk").Type);

			// A shortcut that can't be read is reported.
			File.WriteAllText(Path.Combine(taskbar, "Broken.lnk"), "not a shortcut");
			// A second window repeats the same steps; this time the unreadable Broken.lnk turns
			// the last message into Error.
			using (MainForm form = Start())
			using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK"), Dialogs.Click("OK"), Dialogs.Click("OK")))
			{
				Dialogs.Menu(form, "Tools", "Restore default icons");
				Assert.Equal(new[] { "Restore icons", "Apply package", "Error" }, dialogs.Captions);
			}
		}

		[Fact]
		public void AboutShowsAMessageAndAFailingLinkIsIgnored()
		{
			using (MainForm form = Start())
			{
				using (Dialogs dialogs = new Dialogs(Dialogs.Click("OK")))
				{
					Dialogs.Menu(form, "Help", "About");
					Assert.Single(dialogs.Captions);
				}
				string path = System.Environment.GetEnvironmentVariable("PATH");
				// With PATH empty, the link item cannot open anything. The test passes only if the
				// click does not throw.
				System.Environment.SetEnvironmentVariable("PATH", "");
				try
				{
					((ToolStripMenuItem)form.MainMenuStrip.Items[2]).DropDownItems[1].PerformClick(); // Help > Visit...
				}
				finally
				{
					// PATH is restored in finally because later tests rely on stubs/ being first
					// on it.
					System.Environment.SetEnvironmentVariable("PATH", path);
				}
			}
		}
	}
}
