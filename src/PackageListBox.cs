/*
 * Owner-draws each item in the package list: the background, the first icon's preview when it has
 * one, the name in bold, the author on the line below, and then the focus rectangle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Iconifier
{
	/// <summary>
	/// Draws each package as its first icon's preview beside its name and author.
	/// MainForm sets DrawMode to OwnerDrawFixed and ItemHeight to 56.
	/// </summary>
	public class PackageListBox : ListBox
	{
		public IconPackage SelectedIconPackage
		{
			get { return SelectedItem as IconPackage; }
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			// An empty list can be drawn with an index of -1, so this check limits the cast to
			// real items.
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				IconPackage package = (IconPackage)Items[e.Index];
				Rectangle b = e.Bounds;
				if (package.Icons.Count > 0 && package.Icons[0].Preview != null)
					e.Graphics.DrawIcon(package.Icons[0].Preview, new Rectangle(b.X + 4, b.Y + 12, 32, 32));

				Rectangle text = new Rectangle(b.X + 40, b.Y + 4, b.Width - 42, b.Height - 8);
				// A bold font is created for each draw and disposed as soon as the name is drawn.
				using (Font bold = new Font(e.Font, FontStyle.Bold))
				{
					TextRenderer.DrawText(e.Graphics, package.Name, bold, new Rectangle(text.X, text.Y, text.Width, 20), e.ForeColor, TextFormatFlags.EndEllipsis);
				}
				TextRenderer.DrawText(e.Graphics, "by " + package.Author, e.Font, new Rectangle(text.X, text.Y + 22, text.Width, text.Height - 22), e.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
