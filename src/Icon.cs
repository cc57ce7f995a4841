/*
 * Holds one shortcut's icon setting, which XmlSerializer stores as attributes: the executable it
 * applies to, where its icon comes from and where it is pinned. FromShortcut reads a pinned .lnk
 * and takes its current image as Preview. UpdatePreview later rebuilds Preview from Name and
 * Index. Clone returns an independent copy with its own Preview image.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using vbAccelerator.Components.Shell;

namespace Iconifier
{
    public class Icon : System.ICloneable
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public int Index { get; set; }
        [XmlAttribute]
        public IconType Type { get; set; }
        [XmlAttribute]
        public IconLocation Location { get; set; }
        [XmlAttribute]
        public string Application { get; set; }
        [XmlAttribute]
        public string TargetExecutable { get; set; }
        /// <summary>
        /// Not serialized, so it stays null after loading until UpdatePreview runs.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Icon Preview { get; set; }

        public Icon()
        {
            Name = "";
            Index = 0;
            Type = IconType.Unknown;
            Location = IconLocation.Both;
            Application = "";
            TargetExecutable = "";
            Preview = null;
        }

        public static Icon FromShortcut(FileInfo fileInfo)
        {
            Icon icon = new Icon();
            ShellLink link = new ShellLink();
            link.Open(fileInfo.FullName);
            // "Editor.lnk" gives Application "Editor"; TargetExecutable keeps only the target's
            // file name, which is what Apply matches shortcuts by.
            icon.Application = Path.GetFileNameWithoutExtension(fileInfo.Name);
            icon.TargetExecutable = Path.GetFileName(link.Target);

            string iconPath = Environment.ExpandEnvironmentVariables(link.IconPath);
            // The extension test below reads the unexpanded IconPath and is case-sensitive, so
            // only a path ending in lowercase ".ico" becomes File; any other icon source is a
            // Resource addressed by IconIndex.
            if (string.IsNullOrEmpty(iconPath))
            {
                icon.Type = IconType.Default;
                icon.Name = string.Empty;
                icon.Index = 0;
            }
            else if (Path.GetExtension(link.IconPath) == ".ico")
            {
                icon.Type = IconType.File;
                icon.Name = iconPath;
                icon.Index = link.IconIndex;
            }
            else
            {
                icon.Type = IconType.Resource;
                icon.Name = iconPath;
                icon.Index = link.IconIndex;
            }
            icon.Preview = link.LargeIcon;

            return icon;
        }

        public void UpdatePreview(string packageFullName)
        {
            if (Type == IconType.File)
            {
                // A relative File name is resolved against the package folder; an absolute one, or
                // one with no folder given, is used as it is. Default icons, with an empty Name,
                // take the indexed branch too.
                if (!string.IsNullOrEmpty(packageFullName) && !Path.IsPathRooted(Name))
                    Preview = IconExtractor.GetIcon(Path.Combine(packageFullName, Name));
                else
                    Preview = IconExtractor.GetIcon(Name);
            }
            else
            {
                Preview = IconExtractor.GetIcon(Environment.ExpandEnvironmentVariables(Name), Index);
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            Icon icon = new Icon();
            icon.Name = Name;
            icon.Index = Index;
            icon.Type = Type;
            icon.Location = Location;
            icon.Application = Application;
            icon.TargetExecutable = TargetExecutable;
            if (Preview != null)
                icon.Preview = (System.Drawing.Icon)Preview.Clone();

            return icon;
        }

        #endregion
    }
}
