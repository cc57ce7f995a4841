/*
 * Stores, packs and applies a named set of Icon settings for pinned taskbar and start-menu
 * shortcuts. A package is built from the shortcuts pinned now (CreateFromPinned, GetPinnedIcons)
 * or read from a package.xml (Load). PackAndSave copies referenced .ico files into the package's
 * category folders, rewrites their names as relative paths, deletes unused .ico files and writes
 * package.xml. Apply writes matching icon settings into the pinned shortcuts, deletes Explorer's
 * icon cache file and can restart Explorer or the computer. File icon names are resolved against
 * FullName, the package folder, which is not serialized.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using vbAccelerator.Components.Shell;
using System.Collections.Specialized;

namespace Iconifier
{
	public class IconPackage : System.ICloneable
    {
        public const string PACKAGES_PATH = "packages";
        public const string PKG_XML_FILE = "package.xml";
        /// <summary>
        /// Indexed by an IconLocation cast to int, so its order must match that enum's values for
        /// Both, Taskbar and StartMenu; the entries are also the category folder names inside a
        /// package.
        /// </summary>
        public readonly string[] PKG_ICONLOCATION_DIR = new string[] { "both", "taskbar", "start menu" };

        /// <summary>
        /// These end in a separator; Apply compares DirectoryInfo.FullName against them with exact
        /// string equality to tell which pinned folder a shortcut came from.
        /// </summary>
        public static readonly string TASKBAR_ICON_PATH =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar\");
        public static readonly string STARTMENU_ICON_PATH =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch\User Pinned\StartMenu\");
        public static readonly string ICONCACHE_PATH =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IconCache.db");

        public string Name { get; set; }
        /// <summary>
        /// Folder of the package: Load sets it with a trailing separator, and PackAndSave derives
        /// it from Name when it is empty.
        /// </summary>
        [XmlIgnore]
        public string FullName { get; protected set; }
        public string Author { get; set; }
        public string MailAdress { get; set; }
        public string CopyrightNotice { get; set; }
        public string Comment { get; set; }
        public string Date { get; set; }
        public List<Icon> Icons { get; set; }

        public IconPackage()
        {
            Name = "";
            FullName = "";
            Author = "";
            MailAdress = "";
            CopyrightNotice = "";
            Comment = "";
            Date = System.DateTime.Now.ToShortDateString();
            Icons = new List<Icon>();
        }

        /// <summary>
        /// The package gets a new IconPackage with an empty FullName, so PackAndSave will place it
        /// under PACKAGES_PATH by its Name. The date's slashes become dashes, so that the name is
        /// one folder.
        /// </summary>
        public static IconPackage CreateFromPinned()
        {
            IconPackage pkg = new IconPackage();
            pkg.Name = "My current icons - " + System.DateTime.Now.ToShortDateString().Replace('/', '-');
            pkg.Author = Environment.UserName;
            pkg.Icons = GetPinnedIcons();

            return pkg;
        }

        public static List<Icon> GetPinnedIcons()
        {
            List<Icon> icons = new List<Icon>();
            try
            {

                // Each row pairs a pinned folder with the location its icons get; arr.Length
                // counts all four cells, so arr.Length / 2 gives the 2 rows.
                object[,] arr = new object[,] {
					{new System.IO.DirectoryInfo(TASKBAR_ICON_PATH), IconLocation.Taskbar},
					{new System.IO.DirectoryInfo(STARTMENU_ICON_PATH), IconLocation.StartMenu}
				};

                for (int d = 0; d < arr.Length / 2; d++)
                {
                    System.IO.DirectoryInfo di = (System.IO.DirectoryInfo)arr[d, 0];
                    if (!di.Exists) continue;
                    foreach (FileInfo file in di.GetFiles("*.lnk"))
                    {
                        // A shortcut that cannot be read is skipped rather than failing the whole
                        // scan, and one with no target file name is left out.
                        try
                        {
                            Icon icon = Icon.FromShortcut(file);
                            if (!string.IsNullOrEmpty(icon.TargetExecutable))
                            {
                                icon.Location = (IconLocation)arr[d, 1];
                                icons.Add(icon);
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (System.Security.SecurityException secEx)
            {
                // Errors outside the per-shortcut catch, such as listing a folder, are wrapped; a
                // SecurityException gets a message about rights.
                throw new Exception("Unable to access the icons on your taskbar/start menu due to insufficient rights.\n\nPlease try to run the application as Administrator or change the permissions manually.", secEx);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to access the icons on your taskbar/start menu.", ex);
            }

            return icons;
        }

        /// <summary>
        /// fileName is the path of package.xml.
        /// </summary>
        public static IconPackage Load(string fileName)
        {
            IconPackage pkg = SerializationHelper.Deserialize<IconPackage>(fileName);
            // FullName is the folder part of fileName including its trailing separator:
            // "C:\pkgs\Foo\package.xml" gives "C:\pkgs\Foo\".
            pkg.FullName = fileName.Substring(0, fileName.Length - System.IO.Path.GetFileName(fileName).Length);
            // Line endings become CRLF; turning CRLF into LF first keeps existing CRLF pairs from
            // becoming "\r\r\n".
            pkg.Comment = pkg.Comment.Replace("\r\n", "\n").Replace("\n", "\r\n");
            // Previews are rebuilt here because Preview is not serialized; FullName must already
            // be set so that relative File names resolve.
            foreach (Icon i in pkg.Icons)
            {
                i.UpdatePreview(pkg.FullName);
            }

            return pkg;
        }

        public static void RestoreDefaultIcons(IconLocation applyTo, RestartMode restartMode)
        {
            // Starts from the shortcuts pinned now, resets each to Default with index 0, and lets
            // Apply clear their icon paths; previews are disposed because this package is
            // discarded.
            IconPackage pkg = CreateFromPinned();
            foreach (Icon i in pkg.Icons)
            {
                if (i.Preview != null)
                    i.Preview.Dispose();

                i.Type = IconType.Default;
                i.Index = 0;
                i.Name = "";
            }
            pkg.Apply(applyTo, restartMode);
            pkg = null;
        }

        public void PackAndSave()
        {
            #region Do initialization stuff
            // An unsaved package goes to a folder named after Name under PACKAGES_PATH, resolved
            // against the current working directory.
            if (string.IsNullOrEmpty(FullName))
                FullName = System.IO.Path.Combine(System.IO.Path.GetFullPath(PACKAGES_PATH), Name);

            DirectoryInfo rootDir = new DirectoryInfo(FullName);
            DirectoryInfo[] categories = new DirectoryInfo[]{
				new DirectoryInfo(Path.Combine(rootDir.FullName, PKG_ICONLOCATION_DIR[(int)IconLocation.Both])),
				new DirectoryInfo(Path.Combine(rootDir.FullName, PKG_ICONLOCATION_DIR[(int)IconLocation.Taskbar])),
				new DirectoryInfo(Path.Combine(rootDir.FullName, PKG_ICONLOCATION_DIR[(int)IconLocation.StartMenu])),
			};

            // The root and all three category folders are created even when no icon uses them, so
            // the cleanup loop below can list each one.
            try
            {
                if (!rootDir.Exists)
                    rootDir.Create();
                foreach (DirectoryInfo di in categories)
                {
                    if (!di.Exists)
                        di.Create();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to create the directory structure of the package.", ex);
            }
            #endregion

            StringCollection usedFiles = new StringCollection();
            foreach (Icon i in this.Icons)
            {
                // Only File icons have files to pack; Default and Resource icons keep their Name
                // and are written to package.xml as they are.
                if (i.Type != IconType.File)
                    continue;

                string dirFullName = categories[(int)i.Location].FullName;
                string appFullPath = i.Type == IconType.File ? i.Name : i.TargetExecutable;

                // Path.Combine returns appFullPath unchanged when it is rooted, so an absolute
                // path to an outside .ico fails this test and is copied, while a relative name
                // already under this icon's category folder passes and is only kept.
                if (!Path.Combine(FullName, appFullPath).StartsWith(dirFullName))
                {
                    // Collision example: packing "D:\art\editor.ico" for Taskbar tries
                    // "<package>\taskbar\editor.ico", then "editor.1.ico", "editor.2.ico" until a
                    // free name is found.
                    string filename = Path.Combine(dirFullName, Path.GetFileNameWithoutExtension(appFullPath));
                    string newFullPath = filename + ".ico";
                    int index = 1;
                    while (File.Exists(newFullPath))
                    {
                        newFullPath = string.Format("{0}.{1}.ico", filename, index);
                        index++;
                    }

                    switch (i.Type)
                    {
                        case IconType.File: // Copy .ico files
                            // A packed icon's name is relative to the package folder.
                            string iconFullPath = Path.Combine(FullName, i.Name);
                            try
                            {
                                File.Copy(iconFullPath, newFullPath);
                            }
                            catch (Exception ex)
                            {
                                throw new Exception(string.Format("Unable to copy icon file for '{0}' from '{1}' to '{2}'.", i.Application, iconFullPath, newFullPath), ex);
                            }
                            break;
                    }

                    usedFiles.Add(newFullPath);
                    // The new Name, such as "taskbar\editor.ico", is relative to the package
                    // folder; Apply and UpdatePreview join it with FullName.
                    string relativeIconName = Path.Combine(PKG_ICONLOCATION_DIR[(int)i.Location], Path.GetFileName(newFullPath));
                    // Every other File icon pointing at the same source in the same location is
                    // redirected to this copy.
                    foreach (Icon ii in this.Icons)
                    {
                        // Redirected icons later in the list now resolve under the category
                        // folder, so they take the else branch and are recorded as used without
                        // another copy.
                        if (ii.Type == IconType.File && ii.Name == i.Name && ii.Location == i.Location)
                        {
                            if (ii != i)
                                ii.Name = relativeIconName; // We don't need to copy the file twice
                        }
                    }
                    i.Name = relativeIconName;
                }
                else
                {
                    // Already inside its category folder, so it is recorded and the cleanup leaves
                    // the file in place.
                    usedFiles.Add(Path.Combine(FullName, appFullPath));
                }
            }

            //Empty junk directories
            foreach (DirectoryInfo di in categories)
            {
                // Every .ico in the category folders that was not recorded above is deleted; the
                // match is an exact, case-sensitive string comparison against FileInfo.FullName.
                foreach (FileInfo fi in di.GetFiles("*.ico"))
                {
                    if (!usedFiles.Contains(fi.FullName))
                    {
                        fi.Delete();
                    }
                }
            }

            // Written last, after File names are rewritten to package-relative paths; FullName is
            // not written, since Load recomputes it from this file's location.
            SerializationHelper.Serialize(this, Path.Combine(rootDir.FullName, PKG_XML_FILE));
        }

        public void Apply(IconLocation applyTo, RestartMode restartMode)
        {
            try
            {
                DirectoryInfo[] arr = new DirectoryInfo[]{
                    new DirectoryInfo(TASKBAR_ICON_PATH),
                    new DirectoryInfo(STARTMENU_ICON_PATH)
                };
                foreach (DirectoryInfo di in arr)
                {
                    if (!di.Exists) continue;
                    foreach (FileInfo file in di.GetFiles("*.lnk"))
                    {
                        ShellLink ln = new ShellLink();
                        ln.Open(file.FullName);
                        foreach (Icon i in Icons)
                        {
                            // An icon is used only for shortcuts in its own pinned folder, or in
                            // either folder for Both, and only when applyTo selects this folder.
                            if (!(i.Location == IconLocation.Both || (i.Location == IconLocation.Taskbar && di.FullName == TASKBAR_ICON_PATH) || (i.Location == IconLocation.StartMenu && di.FullName == STARTMENU_ICON_PATH)))
                                continue;
                            if (!(applyTo == IconLocation.Both ||
                                (applyTo == IconLocation.Taskbar && di.FullName == TASKBAR_ICON_PATH) ||
                                (applyTo == IconLocation.StartMenu && di.FullName == STARTMENU_ICON_PATH)))
                                continue;

                            // Matching is by target file name, ignoring case; the first matching
                            // icon is written and the search stops, so a later icon for the same
                            // executable has no effect on this shortcut.
                            if (i.TargetExecutable.ToLower() == Path.GetFileName(ln.Target).ToLower())
                            {
                                switch (i.Type)
                                {
                                    case IconType.Default:
                                        ln.IconPath = "";
                                        break;
                                    case IconType.File:
                                        // File names are joined with FullName and made absolute;
                                        // Resource names are written as stored, which FromShortcut
                                        // had already expanded when they came from a shortcut.
                                        ln.IconPath = System.IO.Path.GetFullPath(Path.Combine(FullName, i.Name));
                                        break;
                                    case IconType.Resource:
                                        ln.IconPath = i.Name;
                                        break;
                                }
                                ln.IconIndex = i.Index;
                                ln.Save();
                                break;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Shortcuts already saved are not rolled back, so a failure here can leave some
                // changed and others not.
                throw new Exception("Unable to apply your icon package. It might have been partially applied. Reboot your computer and have a look.", ex);
            }

            // The cache file is removed only after all shortcuts are processed, and a failure to
            // delete it stops before any restart.
            if (File.Exists(ICONCACHE_PATH))
            {
                try
                {
                    File.Delete(ICONCACHE_PATH);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to rebuild Explorer's icon cache. " +
                    "This might hinder you from seeing the changes made to your icons. " +
                    "Restart Explorer (reboot your computer) to check if it worked." +
                    "If nothing seem to have happened to the appearance, try to run the application as Administrator and try again, or try to change the permission on the file.", ex);
                }
            }

            switch (restartMode)
            {
                case RestartMode.RebootComputer:
                    try
                    {
                        System.Diagnostics.Process.Start("shutdown", "-r -t 00");
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unable to reboot your computer. You will have to do it manually.", ex);
                    }
                    break;
                case RestartMode.RestartExplorer:
                    try
                    {
                        // Every explorer process is killed; after a 2-second wait Explorer is
                        // started only if none is running, so a second instance is not started
                        // when one already came back.
                        System.Diagnostics.Process[] explorers = System.Diagnostics.Process.GetProcessesByName("explorer");
                        foreach (System.Diagnostics.Process p in explorers)
                        {
                            p.Kill();
                            p.Close();
                        }

                        System.Threading.Thread.Sleep(2000);

                        if (System.Diagnostics.Process.GetProcessesByName("explorer").Length == 0)
                        {
                            System.Diagnostics.Process.Start("explorer.exe");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unable to restart Explorer. You will have to reboot your computer manually for the changes to take effect.", ex);
                    }
                    break;
                default:
                    break;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Icons are cloned one by one, including their previews, so editing the copy's list or
        /// icons leaves this package unchanged.
        /// </summary>
        public object Clone()
        {
            IconPackage pkg = new IconPackage();
            pkg.Name = Name;
            pkg.FullName = FullName;
            pkg.Author = Author;
            pkg.MailAdress = MailAdress;
            pkg.CopyrightNotice = CopyrightNotice;
            pkg.Comment = Comment;
            pkg.Date = Date;
            foreach (Icon i in Icons)
            {
                pkg.Icons.Add((Icon)i.Clone());
            }

            return pkg;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
