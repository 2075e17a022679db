// Stand-in for OpenNETCF.Desktop.Communication, the ActiveSync (RAPI) link to a Pocket PC.
// No handheld can be reached here: the device's file system is the folder named by the
// environment variable RAPI_DEVICE, and a device path such as \SD-MMCard\ks1.odb is that
// path below it, with names matched without regard to case, as on the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace OpenNETCF.Desktop.Communication {
	public delegate void RAPIConnectedHandler();

	public class RAPI : IDisposable {
		private string root;
		public event RAPIConnectedHandler RAPIConnected;
		public event RAPIConnectedHandler RAPIDisconnected;

		public bool Connected { get { return root != null; } }

		/// <summary>
		/// Connects when RAPI_DEVICE names an existing folder; otherwise no device is in the cradle.
		/// </summary>
		public void Connect(bool waitForInit, int timeoutSeconds) {
			string folder = Environment.GetEnvironmentVariable("RAPI_DEVICE");
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;
			root = Path.GetFullPath(folder);
			if (RAPIConnected != null) RAPIConnected();
		}

		public void Disconnect() {
			if (root == null) return;
			root = null;
			if (RAPIDisconnected != null) RAPIDisconnected();
		}

		public void Dispose() {
			root = null;
		}

		public void CopyFileToDevice(string localFile, string deviceFile, bool overwrite) {
			File.Copy(localFile, Map(deviceFile), overwrite);
		}

		public void CopyFileFromDevice(string localFile, string deviceFile, bool overwrite) {
			File.Copy(Map(deviceFile), localFile, overwrite);
		}

		public void CopyFileFromDevice(string localFile, string deviceFile) {
			CopyFileFromDevice(localFile, deviceFile, false);
		}

		public void CopyFileOnDevice(string sourceFile, string targetFile, bool overwrite) {
			File.Copy(Map(sourceFile), Map(targetFile), overwrite);
		}

		public void CreateDeviceDirectory(string path) {
			Directory.CreateDirectory(Map(path));
		}

		public void DeleteDeviceFile(string file) {
			File.Delete(Map(file));
		}

		/// <summary>True for files and for folders.</summary>
		public bool DeviceFileExists(string file) {
			string path = Map(file);
			return File.Exists(path) || Directory.Exists(path);
		}

		public long GetDeviceFileSize(string file) {
			return new FileInfo(Map(file)).Length;
		}

		/// <summary>The bare names of the files in the pattern's folder that match its wildcards.</summary>
		public FileList EnumFiles(string pattern) {
			int cut = pattern.LastIndexOfAny(new char[] { '\\', '/' });
			string folder = Map(pattern.Substring(0, cut + 1));
			Regex match = new Regex("^" + Regex.Escape(pattern.Substring(cut + 1)).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
			FileList list = new FileList();
			if (!Directory.Exists(folder)) return list;
			foreach (string file in Directory.GetFiles(folder)) {
				string name = Path.GetFileName(file);
				if (match.IsMatch(name)) list.Add(new FileListItem(name));
			}
			return list;
		}

		/// <summary>
		/// A handheld program cannot run here: the call checks that it is on the device and prints
		/// one line naming it.
		/// </summary>
		public void CreateProcess(string file, string commandLine) {
			if (!File.Exists(Map(file))) throw new FileNotFoundException("No such program on the device", file);
			Console.WriteLine("Device program started: " + file + " " + commandLine);
		}

		/// <summary>
		/// The folder on this machine for a device path; each existing part is found without regard
		/// to case.
		/// </summary>
		private string Map(string devicePath) {
			if (root == null) throw new IOException("The device is not connected");
			string path = root;
			foreach (string part in devicePath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries)) {
				string next = Path.Combine(path, part);
				if (Directory.Exists(path) && !File.Exists(next) && !Directory.Exists(next)) {
					foreach (string entry in Directory.GetFileSystemEntries(path)) {
						if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase)) next = entry;
					}
				}
				path = next;
			}
			return path;
		}
	}

	public class FileList : List<FileListItem> {
	}

	public class FileListItem {
		public FileListItem(string fileName) { FileName = fileName; }
		public string FileName { get; private set; }
	}
}
