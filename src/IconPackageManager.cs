/*
 * Keeps the in-memory list of icon packages and raises an event after each add, removal or
 * replacement. LoadPackages fills it from each subfolder of PACKAGES_PATH that holds a
 * package.xml. RemovePackage also deletes the package folder from disk, while UpdatePackage only
 * swaps the list entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Iconifier
{
	public class IconPackageEventArgs : EventArgs
	{
		public IconPackage Package { get; private set; }
		public IconPackageEventArgs(IconPackage package)
		{
			Package = package;
		}
	}
	public class IconPackageUpdatedEventArgs : EventArgs
	{
		public IconPackage OldPackage { get; private set; }
		public IconPackage NewPackage { get; private set; }
		public IconPackageUpdatedEventArgs(IconPackage oldPackage, IconPackage newPackage)
		{
			OldPackage = oldPackage;
			NewPackage = newPackage;
		}
	}
	public class IconPackageManager
	{
		#region Events

		public event EventHandler<IconPackageEventArgs> IconPackageAdded;
		public event EventHandler<IconPackageEventArgs> IconPackageRemoved;
		public event EventHandler<IconPackageUpdatedEventArgs> IconPackageUpdated;

		#endregion

		private List<IconPackage> list;

		public IconPackageManager()
		{
			list = new List<IconPackage>();
		}

		public void LoadPackages()
		{
			DirectoryInfo packagesDir = new DirectoryInfo(IconPackage.PACKAGES_PATH);
			// A missing packages folder is created, and there is then nothing to load from it.
			if (!packagesDir.Exists)
			{
				packagesDir.Create();
				return;
			}
			foreach (DirectoryInfo di in packagesDir.GetDirectories())
			{
				try
				{
					string file = Path.Combine(di.FullName, IconPackage.PKG_XML_FILE);
					if (File.Exists(file))
					{
						IconPackage pkg = IconPackage.Load(file);
						AddPackage(pkg);
					}
				}
				catch (ArgumentException argEx)
				{
					// Each folder is loaded in its own try, so one broken package is reported
					// through MainForm.HandleException and the rest still load.
					MainForm.HandleException("Unable to load a package. A faulty icon file is probably the reason.\n\nPackage:\n'" + di.FullName + "'", argEx);
				}
				catch (Exception ex)
				{
					MainForm.HandleException("Unable to load a package.\n\n\n\nPackage:\n'" + di.FullName + "'", ex);
				}
			}
		}

		public IconPackage[] GetPackages()
		{
			// Returns a new array, so callers cannot add to or remove from the manager's list
			// through it.
			return list.ToArray();
		}

		public void AddPackage(IconPackage package)
		{
			list.Add(package);
			if (IconPackageAdded != null)
				IconPackageAdded(this, new IconPackageEventArgs(package));
		}

		public void RemovePackage(IconPackage package)
		{
			// The list entry is removed and the event raised even when deleting the folder fails.
			list.Remove(package);
			try
			{
				if (Directory.Exists(package.FullName))
					Directory.Delete(package.FullName, true);
			}
			catch (Exception ex)
			{
				MainForm.HandleException("Unable to remove package directory!\n\nDirectory:\n'" + package.FullName + "'", ex);
			}
			if (IconPackageRemoved != null)
				IconPackageRemoved(this, new IconPackageEventArgs(package));
		}

		public void UpdatePackage(IconPackage oldPackage, IconPackage newPackage)
		{
			// Contains and IndexOf use reference equality, since IconPackage does not override
			// Equals; the new package takes the old one's position, and an unknown oldPackage
			// changes nothing and raises no event.
			if (list.Contains(oldPackage))
			{
				list[list.IndexOf(oldPackage)] = newPackage;
				if (IconPackageUpdated != null)
					IconPackageUpdated(this, new IconPackageUpdatedEventArgs(oldPackage, newPackage));
			}
		}

	}
}
