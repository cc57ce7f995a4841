/*
 * Unit tests of IconExtractor, IconPackage.PackAndSave and IconPackage.Apply. Each test works in
 * its own Desk folder and pinned folders, which Dispose removes.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Iconifier.Tests
{
	/// <summary>
	/// The rules that the main window rests on: reading icons, packing a package and matching pinned
	/// shortcuts.
	/// </summary>
	public class IconTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh folder and emptied
		/// pinned folders.
		/// </summary>
		private readonly Desk desk = new Desk();

		public void Dispose()
		{
			desk.Dispose();
		}

		[Fact]
		public void IconExtractorReadsProgramsAndIconFiles()
		{
			string program = typeof(MainForm).Assembly.Location;
			Assert.Equal(32, IconExtractor.GetIcon(program, 0).Width);
			// Index 1 is past the program's icons and is expected to give null rather than throw.
			Assert.Null(IconExtractor.GetIcon(program, 1));
			Assert.Equal(32, IconExtractor.GetIcon(Path.Combine(Desk.Data, "red.ico")).Width);
			Assert.NotNull(IconExtractor.GetIcon(Path.Combine(Desk.Data, "red.ico"), 0));
			Assert.Null(IconExtractor.GetIcon("missing.exe", 0));
			Assert.Null(IconExtractor.GetIcon("", 0));
			File.WriteAllText("faulty.ico", "not an icon");
			// Bad icon data throws ArgumentException, while a missing file or an empty path gives
			// null.
			Assert.Throws<ArgumentException>(() => IconExtractor.GetIcon("faulty.ico"));
		}

		[Fact]
		public void PackAndSaveCopiesEachIconOnceAndDropsTheRest()
		{
			Directory.CreateDirectory("other");
			File.Copy(Path.Combine(Desk.Data, "red.ico"), "other/red.ico");
			IconPackage pkg = Desk.Package("Reds", IconLocation.Both, "a.exe", "b.exe");
			File.Copy(Path.Combine(Desk.Data, "red.ico"), "packages/Reds/taskbar/junk.ico");
			// The second icon now points at a file with the same name in another folder, so
			// repacking needs a second copy, named red.1.ico.
			pkg.Icons[1].Name = Path.GetFullPath("other/red.ico");
			pkg.PackAndSave();

			Assert.Equal(new[] { "both/red.ico", "both/red.1.ico" }, pkg.Icons.Select(i => i.Name));
			Assert.False(File.Exists("packages/Reds/taskbar/junk.ico"));

			// Icons of one source in two locations each keep a copy in their own folder.
			IconPackage split = Desk.Package("Split", IconLocation.Taskbar, "a.exe", "b.exe");
			split.Icons[1].Location = IconLocation.StartMenu;
			split.PackAndSave();
			Assert.Equal(new[] { "taskbar/red.ico", "start menu/red.ico" }, split.Icons.Select(i => i.Name));
		}

		[Fact]
		public void ApplyRewritesTheFirstMatchingIconInItsLocations()
		{
			string taskbar = IconPackage.TASKBAR_ICON_PATH, startMenu = IconPackage.STARTMENU_ICON_PATH;
			Desk.Pin(taskbar, "", "Notepad.lnk", "Calculator.lnk", "Paint.lnk");
			Desk.Pin(startMenu, "", "Notepad.lnk", "Calculator.lnk");
			IconPackage pkg = Desk.Package("Reds", IconLocation.StartMenu, "notepad.exe");
			// CALC.EXE in capitals is still expected to match the Calculator shortcut, whose icon
			// becomes Default in both folders.
			pkg.Icons.Add(new Icon { Type = IconType.Default, TargetExecutable = "CALC.EXE" });
			pkg.Icons.Add(new Icon { Type = IconType.Resource, Name = "shell32.dll", Index = 3, TargetExecutable = "mspaint.exe" });
			// This is a second icon for mspaint.exe; the Paint.lnk assertion expects the first
			// one, the shell32.dll resource, to be applied.
			pkg.Icons.Add(new Icon { Type = IconType.Default, TargetExecutable = "mspaint.exe" });

			pkg.Apply(IconLocation.Both, RestartMode.None);

			// The Notepad icon is placed in the start menu only, so the taskbar Notepad keeps its
			// default icon.
			Assert.Equal(IconType.Default, Desk.Read(taskbar, "Notepad.lnk").Type);
			Assert.Equal(Path.GetFullPath("packages/Reds/start menu/red.ico"), Desk.Read(startMenu, "Notepad.lnk").Name);
			Assert.Equal(IconType.Default, Desk.Read(taskbar, "Calculator.lnk").Type);
			Assert.Equal(IconType.Default, Desk.Read(startMenu, "Calculator.lnk").Type);
			Icon paint = Desk.Read(taskbar, "Paint.lnk");
			Assert.Equal("shell32.dll 3", paint.Name + " " + paint.Index);

			// A shortcut that cannot be read stops Apply, while reading the pinned icons skips it.
			File.WriteAllText(Path.Combine(taskbar, "Broken.lnk"), "not a shortcut");
			// The count is three taskbar shortcuts plus two start menu ones; Broken.lnk is
			// skipped.
			Assert.Equal(5, IconPackage.GetPinnedIcons().Count);
			Exception ex = Assert.Throws<Exception>(() => pkg.Apply(IconLocation.Both, RestartMode.None));
			Assert.StartsWith("Unable to apply your icon package.", ex.Message);
		}
	}
}
