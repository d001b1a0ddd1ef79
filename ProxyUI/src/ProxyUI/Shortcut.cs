using System;
using System.IO;
using System.Text;

namespace ProxyUI {
	/// <summary>
	/// Reads the target of a shell link (.lnk) file as laid out in MS-SHLLINK: the header, the
	/// optional item id list, then the LinkInfo, whose local base path and common path suffix
	/// make the target path. A link without a local path in its LinkInfo cannot be read here.
	/// </summary>
	class Shortcut {
		const int HeaderSize = 0x4C;
		const int HasLinkTargetIDList = 0x01;
		const int HasLinkInfo = 0x02;
		const int VolumeIDAndLocalBasePath = 0x01;

		private string path;

		public string Path {
			get { return path; }
		}

		public void Load(string file) {
			byte[] data = File.ReadAllBytes(file);
			if(BitConverter.ToInt32(data, 0) != HeaderSize) {
				throw new InvalidDataException("Not a shell link file");
			}
			int flags = BitConverter.ToInt32(data, 0x14);
			int info = HeaderSize;
			if((flags & HasLinkTargetIDList) != 0) {
				info += 2 + BitConverter.ToUInt16(data, info);
			}
			if((flags & HasLinkInfo) == 0 || (BitConverter.ToInt32(data, info + 8) & VolumeIDAndLocalBasePath) == 0) {
				throw new InvalidDataException("The shell link holds no local path");
			}
			path = ReadString(data, info + BitConverter.ToInt32(data, info + 16)) + ReadString(data, info + BitConverter.ToInt32(data, info + 24));
		}

		/// <summary>
		/// A zero-terminated string in the system code page.
		/// </summary>
		private static string ReadString(byte[] data, int start) {
			return Encoding.Default.GetString(data, start, Array.IndexOf(data, (byte)0, start) - start);
		}
	}
}
