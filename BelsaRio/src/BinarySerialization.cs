using BelsaRio;
using BelsaRio.Models;
using BelsaRio.Core;

using dotnetCHARTING.WinForms;

using System;
using System.Windows.Forms;
using System.IO;
using System.Timers;

using System.Runtime.Serialization.Formatters.Binary;

namespace BelsaRio
{
	public static class BinarySerialization
	{
		/// <summary>
		/// Writes the given object instance to a binary file.
		/// <para>Object type (and all child types) must be decorated with the [Serializable] attribute.</para>
		/// <para>To prevent a variable from being serialized, decorate it with the [NonSerialized] attribute; cannot be applied to properties.</para>
		/// </summary>
		/// <typeparam name="T">The type of object being written to the binary file.</typeparam>
		/// <param name="filePath">The file path to write the object instance to.</param>
		/// <param name="objectToWrite">The object instance to write to the binary file.</param>
		/// <param name="append">If false the file will be overwritten if it already exists. If true the contents will be appended to the file.</param>
		public static void WriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false, bool zipit = false)
		{
            string fntemp = filePath + ".tmp";

			using (Stream stream = File.Open(fntemp, append ? FileMode.Append : FileMode.Create))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Serialize(stream, objectToWrite);
			}

			if (!zipit)
            {
                File.Delete(filePath);
                File.Move(fntemp, filePath);
                return;
            }

			ZipStorer z = ZipStorer.Create(filePath, string.Empty);

			{
				string justFN = Path.GetFileName(filePath);
				z.AddFile(ZipStorer.Compression.Deflate, fntemp, justFN, string.Empty);

				z.Close();
				File.Delete(fntemp);
			}
		}

		/// <summary>
		/// Reads an object instance from a binary file.
		/// </summary>
		/// <typeparam name="T">The type of object to read from the binary file.</typeparam>
		/// <param name="filePath">The file path to read the object instance from.</param>
		/// <returns>Returns a new instance of the object read from the binary file.</returns>
		public static T ReadFromBinaryFile<T>(string filePath)
		{
			string fntemp = string.Empty;

			ZipStorer z = null;
			try
			{
				z = ZipStorer.Open(filePath, FileAccess.Read);
				var dir = z.ReadCentralDir();
				foreach (var entry in dir)
				{
					fntemp = Path.Combine(Path.GetTempPath(), Path.GetFileName(filePath));
					if (z.ExtractFile(entry, fntemp))
						break;
                    else
                        break;
				}
            }catch 
            {
                fntemp = filePath;
            }finally
            {
                if (null != z)
                    z.Close();
            }

			T objectToRead = default(T);
			using (Stream stream = File.Open(fntemp, FileMode.Open))
			{
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				objectToRead = (T)binaryFormatter.Deserialize(stream);
			}

			if (fntemp != filePath) File.Delete(fntemp);

			return objectToRead;
		}

	}
}
