using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using vbAccelerator.Components.Shell;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Iconifier.Tests
{
	/// <summary>
	/// A working folder of its own for each test, and empty pinned folders under a private
	/// XDG_CONFIG_HOME. stubs/ comes first on PATH, so Apply reaches the stand-ins only.
	/// </summary>
	public sealed class Desk : IDisposable
	{
		public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
		private static readonly string root = Path.Combine(Path.GetTempPath(), "iconifier-tests-" + Guid.NewGuid().ToString("N"));
		private readonly string previous = Environment.CurrentDirectory;
		public readonly string Folder = Path.Combine(root, Guid.NewGuid().ToString("N"));

		static Desk()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
			// Mono's file dialog opens on the desktop folder, which must exist.
			Directory.CreateDirectory(Path.Combine(root, "desktop"));
			Directory.CreateDirectory(Path.Combine(root, "config"));
			File.WriteAllText(Path.Combine(root, "config/user-dirs.dirs"), "XDG_DESKTOP_DIR=\"" + Path.Combine(root, "desktop") + "\"\n");
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
			Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
		}

		public Desk()
		{
			Directory.CreateDirectory(Folder);
			Environment.CurrentDirectory = Folder;
			EmptyPinnedFolders();
		}

		/// <summary>
		/// Kept out of the constructors, whose compiling under Mono can already fix IconPackage's
		/// folders before the static constructor has set XDG_CONFIG_HOME.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void EmptyPinnedFolders()
		{
			if (!IconPackage.TASKBAR_ICON_PATH.StartsWith(root))
				throw new InvalidOperationException("IconPackage was loaded before the Desk: its pinned folders are the user's own.");
			foreach (string pinned in new[] { IconPackage.TASKBAR_ICON_PATH, IconPackage.STARTMENU_ICON_PATH })
			{
				if (Directory.Exists(pinned))
					Directory.Delete(pinned, true);
				Directory.CreateDirectory(pinned);
			}
		}

		/// <summary>
		/// Copies .lnk files of tests/data into a pinned folder; an iconPath of "" keeps their own.
		/// </summary>
		public static void Pin(string pinnedFolder, string iconPath, params string[] links)
		{
			foreach (string link in links)
			{
				string file = Path.Combine(pinnedFolder, link);
				File.Copy(Path.Combine(Data, link), file);
				if (iconPath.Length == 0)
					continue;
				ShellLink ln = new ShellLink();
				ln.Open(file);
				ln.IconPath = iconPath;
				ln.IconIndex = 0;
				ln.Save();
			}
		}

		public static Icon Read(string pinnedFolder, string link)
		{
			return Icon.FromShortcut(new FileInfo(Path.Combine(pinnedFolder, link)));
		}

		/// <summary>
		/// Saves a package of one File icon per target under packages/.
		/// </summary>
		public static IconPackage Package(string name, IconLocation location, params string[] targets)
		{
			IconPackage pkg = new IconPackage();
			pkg.Name = name;
			pkg.Author = "Tester";
			pkg.Comment = "See http://example.org";
			foreach (string target in targets)
			{
				Icon icon = new Icon();
				icon.Type = IconType.File;
				icon.Name = Path.Combine(Data, "red.ico");
				icon.Location = location;
				icon.Application = Path.GetFileNameWithoutExtension(target);
				icon.TargetExecutable = target;
				pkg.Icons.Add(icon);
			}
			pkg.PackAndSave();
			return pkg;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = previous;
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// Answers the modal dialogs that a test opens, each with the next answer in turn, and keeps
	/// their captions. A dialog left without an answer is cancelled after 30 seconds, so no test
	/// can hang on it.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public readonly List<string> Captions = new List<string>();
		private readonly Queue<Action<Form>> answers;
		private readonly HashSet<Form> seen = new HashSet<Form>();
		private readonly Timer timer = new Timer();
		private readonly DateTime deadline = DateTime.Now.AddSeconds(30);

		public Dialogs(params Action<Form>[] answers)
		{
			this.answers = new Queue<Action<Form>>(answers);
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray();
			seen.IntersectWith(open); // A file dialog's form comes back each time it is shown.
			foreach (Form form in open)
			{
				if (DateTime.Now > deadline)
					form.DialogResult = DialogResult.Cancel;
				if (!seen.Add(form))
					continue;
				Captions.Add(form.Text);
				Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : Click("Cancel");
				// Answered later, from the message loop, so that the dialogs it opens are answered too.
				form.BeginInvoke((MethodInvoker)delegate { answer(form); });
			}
		}

		public static Action<Form> Click(string button)
		{
			return form => Find<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Mono's file dialog: the file name goes into the box beside "File name:", then Open.
		/// </summary>
		public static Action<Form> ChooseFile(string fileName)
		{
			return form =>
			{
				Control label = Find<Label>(form, "File name:");
				form.Controls.OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = fileName;
				Click("Open")(form);
			};
		}

		public static T Find<T>(Control parent, string textOrName) where T : Control
		{
			return parent.Controls.Find(textOrName, true).OfType<T>().FirstOrDefault() ??
				All(parent).OfType<T>().First(c => c.Text == textOrName);
		}

		private static IEnumerable<Control> All(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		public static void Menu(Form form, params string[] path)
		{
			ToolStripItemCollection items = form.MainMenuStrip.Items;
			ToolStripMenuItem item = null;
			foreach (string text in path)
			{
				item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
				items = item.DropDownItems;
			}
			item.PerformClick();
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
			Assert.Empty(answers);
		}
	}
}
