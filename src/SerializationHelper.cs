/*
 * Writes any object to an XML file with XmlSerializer and reads it back. Serialize replaces an
 * existing file, and Deserialize opens the file read-only.
 */
using System.IO;
using System.Xml.Serialization;

namespace Iconifier
{
	public static class SerializationHelper
	{
		public static void Serialize<T>(T obj, string fileName)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Create))
			{
				new XmlSerializer(typeof(T)).Serialize(fs, obj);
			}
		}

		public static T Deserialize<T>(string fileName)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				return (T)new XmlSerializer(typeof(T)).Deserialize(fs);
			}
		}
	}
}
