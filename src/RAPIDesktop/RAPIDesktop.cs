using System;
using System.Runtime.CompilerServices;
using System.IO;
using OpenNETCF.Desktop.Communication;

namespace RAPIDesktop {
	/// <summary>
	/// Exposes basic RAPI commands in a desktop application
	/// </summary>
	public class RAPIDesktop : IDisposable {
		/// <summary>
		/// The synchronized add and remove accessors of Connected and Disconnected lock on this
		/// instance.
		/// </summary>
		private EventHandler connectedHandlers, disconnectedHandlers;
		private RAPI rapi;
		private object[] connectObject, disconnectObject;
		/// <summary>
		/// Occurs when the desktop connects to the device.
		/// </summary>

		public event System.EventHandler Connected { [MethodImpl(MethodImplOptions.Synchronized)] add { connectedHandlers = (EventHandler)Delegate.Combine(connectedHandlers, value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { connectedHandlers = (EventHandler)Delegate.Remove(connectedHandlers, value); } }
		/// <summary>
		/// Occurs when the desktop is disconnected from the device.
		/// </summary>

		public event System.EventHandler Disconnected { [MethodImpl(MethodImplOptions.Synchronized)] add { disconnectedHandlers = (EventHandler)Delegate.Combine(disconnectedHandlers, value); } [MethodImpl(MethodImplOptions.Synchronized)] remove { disconnectedHandlers = (EventHandler)Delegate.Remove(disconnectedHandlers, value); } }

		/// <summary>
		/// The version number of this class library.
		/// </summary>
		public double DLLVersion { get { return 1; } }


		/// <summary>Inititalizes an RAPIDesktop object</summary>
		public RAPIDesktop() {// Create an RAPI object
			rapi = new RAPI();
			rapi.RAPIConnected += new RAPIConnectedHandler(rapi_RAPIConnected);
			rapi.RAPIDisconnected += new RAPIConnectedHandler(rapi_RAPIDisconnected);
			// Handlers receive this array as the sender, holding this instance and the event name,
			// rather than the instance alone.
			connectObject = new object[] { this, "Connected" };
			disconnectObject = new object[] { this, "Disconnected" };
		}
		/// <summary>
		/// Connects to a Device.
		/// </summary>
		/// <remarks>The Device has to be powered on!</remarks>
		public void Connect() {
			// The call that opens the connection; the Connected event is raised later through
			// rapi_RAPIConnected.
			rapi.Connect(false, -1);
		}
		/// <summary>
		/// Copies a File from the Desktop to the Device.
		/// </summary>
		/// <param name="DesktopFile">The name of the File on the Desktop.</param>
		/// <param name="DevicePath">The directory on the Device.</param>
		/// <remarks>Copies a File from the Desktop to the Device. The File retains it's filename.</remarks>
		public void CopyFileToDevice1(string DesktopFile, string DevicePath) {
			// The device target is DevicePath joined with the desktop file's name, so the copy
			// keeps its name; true is passed for overwrite.
			rapi.CopyFileToDevice(DesktopFile, Path.Combine(DevicePath, Path.GetFileName(DesktopFile)), true);
		}
		/// <summary>
		/// Copies a File from the Desktop to the Device.
		/// </summary>
		/// <param name="DesktopFile">The name of the File on the Desktop.</param>
		/// <param name="DeviceFile">The full path of the File on the device.</param>
		/// <remarks>Copies a File from the Desktop to the Device.</remarks>
		public void CopyFileToDevice2(string DesktopFile, string DeviceFile) {
			rapi.CopyFileToDevice(DesktopFile, DeviceFile, true);
		}
		/// <summary>
		/// Copies a File from the Device to the Desktop.
		/// </summary>
		/// <param name="DeviceFile">The name of the File on the Device.</param>
		/// <param name="DesktopPath">The directory on the Desktop.</param>
		/// <remarks>Copies a File from the Device to the Desktop. The File retains it's filename.</remarks>
		public void CopyFileFromDevice1(string DeviceFile, string DesktopPath) {
			// The desktop target is DesktopPath joined with the device file's name; the desktop
			// path is the first argument here.
			rapi.CopyFileFromDevice(Path.Combine(DesktopPath, Path.GetFileName(DeviceFile)), DeviceFile, true);
		}
		/// <summary>
		/// Copies a File from the Device to the Desktop.
		/// </summary>
		/// <param name="DeviceFile">The name of the File on the Device.</param>
		/// <param name="DesktopFile">The full path of the File on the Desktop.</param>
		/// <remarks>Copies a File from the Device to the Desktop.</remarks>
		public void CopyFileFromDevice2(string DeviceFile, string DesktopFile) {
			// Unlike CopyFileFromDevice1, no overwrite flag is passed, so the library's default
			// behaviour applies.
			rapi.CopyFileFromDevice(DesktopFile, DeviceFile);
		}
		/// <summary>
		/// Copies a File on the Device.
		/// </summary>
		/// <param name="SourceFile">The source Filename.</param>
		/// <param name="TargetFile">The target Filename.</param>
		/// <remarks>Copies a File from the Device. This does <b>NOT</b> creates a new instance of a file.</remarks>
		public void CopyFileOnDevice(string SourceFile, string TargetFile) {
			rapi.CopyFileOnDevice(SourceFile, TargetFile, true);
		}
		/// <summary>
		/// Creates a specific driectory on the Device
		/// </summary>
		/// <param name="path">The path</param>
		public void CreateDeviceDirectory(string path) {
			rapi.CreateDeviceDirectory(path);
		}
		/// <summary>
		/// Checks whether a specific Device File exists.
		/// </summary>
		/// <param name="file">The name of the file.</param>
		/// <returns></returns>
		public bool DeviceFileExists(string file) {
			return rapi.DeviceFileExists(file);
		}
		/// <summary>
		/// Executes a specific Autorun File.
		/// </summary>
		/// <param name="file">The full path of the file.</param>
		public void DeviceShell(string file, string CommandLine) {
			rapi.CreateProcess(file, CommandLine);
		}
		/// <summary>
		/// Deletes the specified file on the device.
		/// </summary>
		/// <param name="file">The full path of the file.</param>
		public void DeleteDeviceFile(string file) {
			rapi.DeleteDeviceFile(file);
		}
		/// <summary>
		/// Gets a list of files on the device.
		/// </summary>
		/// <param name="SearchPattern">The Search Pattern. Can contain wildcards.</param>
		/// <returns>A String-Array with all File names. If there are no hits, the array will be empty.</returns>
		public string[] GetFiles(string SearchPattern) {
			FileList filelist = rapi.EnumFiles(SearchPattern);

			// A null or empty result from EnumFiles gives an empty array, never null.
			if (filelist == null || filelist.Count == 0) return (new string[0]);
			string[] ret = new string[filelist.Count];
			for (int i = 0; i < filelist.Count; i++) {
				// EnumFiles returns bare names, so each is joined with the directory part of the
				// pattern, e.g. "\Temp\*.txt" and "a.txt" give "\Temp\a.txt".
				ret[i] = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(SearchPattern), filelist[i].FileName);
			}
			return ret;
		}
		/// <summary>
		/// Gets the size of the specified File on the Device.
		/// </summary>
		/// <param name="DeviceFile">The full path of the target file.</param>
		/// <returns>The length of the specified File (in Bytes).</returns>
		/// <remarks>Returns -1 if the System.Int64 number of the length is NULL.<br>
		/// Returns 0 if the file isn't found on the Device.</br></remarks>
		public long GetFileSize(string DeviceFile) {
			try {
				return rapi.GetDeviceFileSize(DeviceFile);
			}
			catch {
				// When the size query throws, an existing file yields -1 and a missing file yields
				// 0, so 0 is also a real size for an empty file.
				if (rapi.DeviceFileExists(DeviceFile)) return (-1L);
				return (0L);
			}
		}
		private void rapi_RAPIConnected() {
			// The handler is called with connectObject as sender and null event arguments, not
			// EventArgs.Empty.
			if (connectedHandlers != null) connectedHandlers(connectObject, null);
		}

		private void rapi_RAPIDisconnected() {
			// The Disconnected handler gets disconnectObject as sender and null event arguments.
			if (disconnectedHandlers != null) disconnectedHandlers(disconnectObject, null);
		}

		/// <summary>
		/// Disposes an RAPIDesktop object
		/// </summary>
		public void Dispose() {
			if (rapi != null) {
				// Disconnect is called before Dispose so the session is closed while the RAPI
				// object still exists.
				rapi.Disconnect();
				rapi.Dispose();
			}
			// Clearing both handler lists stops any later connect or disconnect callback from
			// reaching subscribers.
			disconnectedHandlers = connectedHandlers = null;
		}
		/// <summary>
		/// Gets a boolean value that determines whether the device is connected to this desktop.
		/// </summary>
		public bool IsConnected { get { return rapi.Connected; } }
	}
}
