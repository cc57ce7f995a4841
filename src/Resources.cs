using System.Drawing;
using System.IO;

namespace Iconifier
{
	/// <summary>
	/// The images and the window icon, embedded in the assembly from the Resources folder.
	/// </summary>
	internal static class Resources
	{
		private static Stream Open(string name)
		{
			return typeof(Resources).Assembly.GetManifestResourceStream("Iconifier.Resources." + name);
		}

		internal static Bitmap Apply
		{
			get { return new Bitmap(Open("Apply.png")); }
		}

		internal static Bitmap Edit
		{
			get { return new Bitmap(Open("Edit.png")); }
		}

		internal static System.Drawing.Icon Icon
		{
			get { return new System.Drawing.Icon(Open("Icon.ico")); }
		}
	}
}
