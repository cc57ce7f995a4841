using System;
using System.IO;

namespace Iconifier
{
	/// <summary>
	/// Reads icons from .ico files and from the icon resources of programs and libraries (.exe,
	/// .dll) in managed code.
	/// </summary>
	public static class IconExtractor
	{
		private const int RT_ICON = 3;
		private const int RT_GROUP_ICON = 14;

		/// <summary>
		/// The icon in an .ico file. A file that is no icon throws ArgumentException.
		/// </summary>
		public static System.Drawing.Icon GetIcon(string fileName)
		{
			return FromIcoData(File.ReadAllBytes(fileName));
		}

		/// <summary>
		/// The index-th icon group of a program or library, counted in resource order as the shell
		/// counts it; for an .ico file, its icon at index 0. Null for an empty name, a missing file
		/// or no such icon.
		/// </summary>
		public static System.Drawing.Icon GetIcon(string fileName, int index)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName) || index < 0)
				return null;

			byte[] data = File.ReadAllBytes(fileName);
			if (data.Length < 64 || data[0] != 'M' || data[1] != 'Z')
				return index == 0 ? FromIcoData(data) : null;

			byte[] ico;
			try
			{
				ico = ReadIconGroup(data, index);
			}
			catch (Exception)
			{
				ico = null; // A damaged or truncated program has no icon to show.
			}
			return ico == null ? null : FromIcoData(ico);
		}

		private static System.Drawing.Icon FromIcoData(byte[] data)
		{
			if (data.Length < 22 || BitConverter.ToUInt16(data, 0) != 0 || BitConverter.ToUInt16(data, 2) != 1 || BitConverter.ToUInt16(data, 4) == 0)
				throw new ArgumentException("The file is not a valid icon file.");

			return new System.Drawing.Icon(new MemoryStream(data), 32, 32);
		}

		/// <summary>
		/// Builds an .ico file from the index-th RT_GROUP_ICON resource and the RT_ICON resources it
		/// names.
		/// </summary>
		private static byte[] ReadIconGroup(byte[] pe, int index)
		{
			int peHeader = BitConverter.ToInt32(pe, 0x3C);
			if (BitConverter.ToUInt32(pe, peHeader) != 0x00004550) // "PE\0\0"
				return null;

			int sectionCount = BitConverter.ToUInt16(pe, peHeader + 6);
			int optionalHeader = peHeader + 24;
			int optionalHeaderSize = BitConverter.ToUInt16(pe, peHeader + 20);
			// The resource table is the third data directory, which begins at 96 (PE32) or
			// 112 (PE32+) bytes into the optional header.
			int directories = optionalHeader + (BitConverter.ToUInt16(pe, optionalHeader) == 0x20B ? 112 : 96);
			int resourceRva = BitConverter.ToInt32(pe, directories + 2 * 8);
			if (resourceRva == 0)
				return null;

			int[,] sections = new int[sectionCount, 3];
			for (int s = 0; s < sectionCount; s++)
			{
				int at = optionalHeader + optionalHeaderSize + s * 40;
				sections[s, 0] = BitConverter.ToInt32(pe, at + 12); // VirtualAddress
				sections[s, 1] = Math.Max(BitConverter.ToInt32(pe, at + 8), BitConverter.ToInt32(pe, at + 16)); // size
				sections[s, 2] = BitConverter.ToInt32(pe, at + 20); // PointerToRawData
			}
			Func<int, int> toOffset = delegate(int rva)
			{
				for (int s = 0; s < sectionCount; s++)
				{
					if (rva >= sections[s, 0] && rva < sections[s, 0] + sections[s, 1])
						return rva - sections[s, 0] + sections[s, 2];
				}
				throw new ArgumentOutOfRangeException("rva");
			};
			int root = toOffset(resourceRva);

			int groups = FindEntry(pe, root, root, RT_GROUP_ICON, -1);
			int icons = FindEntry(pe, root, root, RT_ICON, -1);
			if (groups < 0 || icons < 0)
				return null;
			int group = FindEntry(pe, root, groups, -1, index);
			if (group < 0)
				return null;

			byte[] groupData = ReadData(pe, root, group, toOffset);
			int count = BitConverter.ToUInt16(groupData, 4);
			byte[][] images = new byte[count][];
			int size = 6 + 16 * count;
			for (int i = 0; i < count; i++)
			{
				int icon = FindEntry(pe, root, icons, BitConverter.ToUInt16(groupData, 6 + 14 * i + 12), -1);
				if (icon < 0)
					return null;
				images[i] = ReadData(pe, root, icon, toOffset);
				size += images[i].Length;
			}

			// The .ico header is the group header; each 14-byte group entry becomes a 16-byte
			// directory entry whose resource id is replaced by the image's offset in the file.
			byte[] ico = new byte[size];
			Array.Copy(groupData, 0, ico, 0, 6);
			int offset = 6 + 16 * count;
			for (int i = 0; i < count; i++)
			{
				Array.Copy(groupData, 6 + 14 * i, ico, 6 + 16 * i, 8);
				Array.Copy(BitConverter.GetBytes(images[i].Length), 0, ico, 6 + 16 * i + 8, 4);
				Array.Copy(BitConverter.GetBytes(offset), 0, ico, 6 + 16 * i + 12, 4);
				Array.Copy(images[i], 0, ico, offset, images[i].Length);
				offset += images[i].Length;
			}
			return ico;
		}

		/// <summary>
		/// The offset of an entry's target in a resource directory: the entry with the given id, or
		/// the position-th entry when id is -1. -1 when there is none.
		/// </summary>
		private static int FindEntry(byte[] pe, int root, int directory, int id, int position)
		{
			int count = BitConverter.ToUInt16(pe, directory + 12) + BitConverter.ToUInt16(pe, directory + 14);
			for (int e = 0; e < count; e++)
			{
				int entry = directory + 16 + e * 8;
				if (id == -1 ? e == position : BitConverter.ToInt32(pe, entry) == id)
					return root + (BitConverter.ToInt32(pe, entry + 4) & 0x7FFFFFFF);
			}
			return -1;
		}

		/// <summary>
		/// The data of a resource, given its directory of languages: the first language's.
		/// </summary>
		private static byte[] ReadData(byte[] pe, int root, int languages, Func<int, int> toOffset)
		{
			int node = root + BitConverter.ToInt32(pe, languages + 16 + 4);
			byte[] data = new byte[BitConverter.ToInt32(pe, node + 4)];
			Array.Copy(pe, toOffset(BitConverter.ToInt32(pe, node)), data, 0, data.Length);
			return data;
		}
	}
}
