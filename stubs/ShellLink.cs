// Stand-in for vbAccelerator's ShellLink, a wrapper of the Windows shell's IShellLink COM object,
// which Mono does not have. Written from the program's calls and the Shell Link (.lnk) binary file
// format: it reads and writes real .lnk files. Only the members that the program calls.
using System;
using System.IO;
using System.Text;

namespace vbAccelerator.Components.Shell
{
	public class ShellLink
	{
		private const int HEADER_SIZE = 0x4C;
		private const int ICON_INDEX_OFFSET = 56;
		private const int HAS_LINK_TARGET_ID_LIST = 0x1;
		private const int HAS_LINK_INFO = 0x2;
		private const int HAS_NAME = 0x4; // The string data follow in this order, one flag each.
		private const int HAS_ICON_LOCATION = 0x40;
		private const int IS_UNICODE = 0x80;
		private const int ICON_LOCATION = 4;

		private string fileName;
		private byte[] header;
		private byte[] idList = new byte[0];
		private byte[] linkInfo = new byte[0];
		private string[] strings = new string[5];
		private byte[] extraData = new byte[0];
		private string target = "";

		public string Target
		{
			get { return target; }
		}

		/// <summary>
		/// "" when the shortcut has no icon location.
		/// </summary>
		public string IconPath
		{
			get { return ToLocalPath(strings[ICON_LOCATION] ?? ""); }
			set { strings[ICON_LOCATION] = string.IsNullOrEmpty(value) ? null : value; }
		}

		public int IconIndex { get; set; }

		/// <summary>
		/// The icon that the shortcut shows: its icon location's, else its target's first icon.
		/// </summary>
		public System.Drawing.Icon LargeIcon
		{
			get
			{
				return Iconifier.IconExtractor.GetIcon(Environment.ExpandEnvironmentVariables(IconPath), IconIndex)
					?? Iconifier.IconExtractor.GetIcon(target, 0);
			}
		}

		public void Open(string linkFile)
		{
			byte[] data = File.ReadAllBytes(linkFile);
			if (data.Length < HEADER_SIZE || BitConverter.ToInt32(data, 0) != HEADER_SIZE)
				throw new FormatException("Not a shell link: " + linkFile);

			fileName = linkFile;
			header = Slice(data, 0, HEADER_SIZE);
			int flags = Flags;
			IconIndex = BitConverter.ToInt32(data, ICON_INDEX_OFFSET);
			int pos = HEADER_SIZE;
			if ((flags & HAS_LINK_TARGET_ID_LIST) != 0)
			{
				idList = Slice(data, pos, 2 + BitConverter.ToUInt16(data, pos));
				pos += idList.Length;
			}
			target = "";
			if ((flags & HAS_LINK_INFO) != 0)
			{
				linkInfo = Slice(data, pos, BitConverter.ToInt32(data, pos));
				pos += linkInfo.Length;
				target = ToLocalPath(ReadTarget(linkInfo));
			}
			for (int i = 0; i < strings.Length; i++)
			{
				strings[i] = null;
				if ((flags & (HAS_NAME << i)) == 0)
					continue;
				int count = BitConverter.ToUInt16(data, pos);
				int bytes = (flags & IS_UNICODE) != 0 ? count * 2 : count;
				strings[i] = Encoding(flags).GetString(data, pos + 2, bytes);
				pos += 2 + bytes;
			}
			extraData = Slice(data, pos, data.Length - pos);
		}

		/// <summary>
		/// Writes the shortcut back with its icon location and index; every other part is kept.
		/// </summary>
		public void Save()
		{
			int flags = Flags;
			if (strings[ICON_LOCATION] == null)
				flags &= ~HAS_ICON_LOCATION;
			else
				flags |= HAS_ICON_LOCATION;
			Array.Copy(BitConverter.GetBytes(flags), 0, header, 20, 4);
			Array.Copy(BitConverter.GetBytes(IconIndex), 0, header, ICON_INDEX_OFFSET, 4);

			using (BinaryWriter w = new BinaryWriter(File.Create(fileName)))
			{
				w.Write(header);
				w.Write(idList);
				w.Write(linkInfo);
				foreach (string s in strings)
				{
					if (s == null)
						continue;
					byte[] bytes = Encoding(flags).GetBytes(s);
					w.Write((ushort)((flags & IS_UNICODE) != 0 ? s.Length : bytes.Length));
					w.Write(bytes);
				}
				w.Write(extraData);
			}
		}

		private int Flags
		{
			get { return BitConverter.ToInt32(header, 20); }
		}

		private static Encoding Encoding(int flags)
		{
			return (flags & IS_UNICODE) != 0 ? System.Text.Encoding.Unicode : System.Text.Encoding.Default;
		}

		/// <summary>
		/// The local base path followed by the common path suffix, the Unicode forms where the
		/// LinkInfo holds them; "" for a target on the network only.
		/// </summary>
		private static string ReadTarget(byte[] info)
		{
			if ((BitConverter.ToInt32(info, 8) & 1) == 0)
				return "";
			if (BitConverter.ToInt32(info, 4) >= 0x24)
				return ReadString(info, BitConverter.ToInt32(info, 28), true) + ReadString(info, BitConverter.ToInt32(info, 32), true);
			return ReadString(info, BitConverter.ToInt32(info, 16), false) + ReadString(info, BitConverter.ToInt32(info, 24), false);
		}

		private static string ReadString(byte[] data, int offset, bool unicode)
		{
			int width = unicode ? 2 : 1, end = offset;
			while (end + width <= data.Length && (data[end] != 0 || (unicode && data[end + 1] != 0)))
				end += width;
			return (unicode ? System.Text.Encoding.Unicode : System.Text.Encoding.Default).GetString(data, offset, end - offset);
		}

		private static string ToLocalPath(string path)
		{
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		private static byte[] Slice(byte[] data, int offset, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, offset, part, 0, length);
			return part;
		}
	}
}
