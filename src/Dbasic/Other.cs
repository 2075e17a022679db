using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace Dbasic {
	/// <summary>
	/// The runtime's string, file search and random-access file helpers.
	/// </summary>
	public class Other {
		private b4p b;
		public Other(b4p b) { this.b = b; }

		/// <summary>
		/// The part of s from start, at most count characters; the count stops at the end of s.
		/// </summary>
		public string SubString(string s, int start, int count) {
			return s.Substring(start, Math.Min(count, s.Length - start));
		}

		/// <summary>
		/// Adds the full path of each file in folder that matches the wildcard pattern, without
		/// regard to case, to the list stored in htControls under listName, and returns how many
		/// were added. A relative folder is taken below the program folder.
		/// </summary>
		public int FileSearch(string listName, string folder, string pattern) {
			ArrayList list = (ArrayList)b.htControls[listName];
			Regex match = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
			int count = 0;
			foreach (string file in Directory.GetFiles(Path.Combine(b.b4pdir, folder))) {
				if (match.IsMatch(Path.GetFileName(file))) {
					list.Add(Path.GetFullPath(file));
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Writes the text's ASCII bytes at that byte position.
		/// </summary>
		public void Put(CStreamRandom file, long position, string text) {
			byte[] bytes = b.ae.GetBytes(text);
			file.Seek(position, SeekOrigin.Begin);
			file.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Reads up to count bytes from that position as ASCII text.
		/// </summary>
		public string GetString(CStreamRandom file, long position, int count) {
			byte[] bytes = new byte[count];
			file.Seek(position, SeekOrigin.Begin);
			int read = file.Read(bytes, 0, count);
			return b.ae.GetString(bytes, 0, read);
		}

		public byte GetByte(CStreamRandom file, long position) {
			file.Seek(position, SeekOrigin.Begin);
			return (byte)file.ReadByte();
		}
	}
}
