/*
 * Drives the whole program through Harness: each test writes settings and files into the temporary
 * PC, card and device folders, starts the program, clicks or edits controls by their htControls
 * names inside the act callback, and then checks the folders, the settings file and the message
 * texts collected in h.Shown. Each Yes/No box is answered Yes unless an answer was queued in
 * h.Answers. Device paths such as \SD-MMCard resolve below h.Device while RAPI_DEVICE points
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dbasic;
using Xunit;

public class JobTests {
	[Fact]
	public void StartWritesDefaultSettingsAndCreatesTheDeviceFolder() {
		using (Harness h = new Harness()) {
			string title = null, mode = null;
			// The title and mode label are read inside act, while the main form is still open; the
			// settings file is checked only after Start returns.
			h.Start(() => { title = h.Program.mainForm.Text; mode = h.Control<Label>("__main_label1").Text; });
			Assert.Equal("* WORKCE wersja 6.32 *", title);
			Assert.Equal("Transmisja przez ActiveSync", mode);
			// Harness deletes the settings file, so the program writes its defaults, in the order
			// Settings uses: folder list, card folder, flags and PC folder.
			Assert.Equal(new[] { "\\SD-MMCard   FS LOOX T830", "G:", "10000000000000", "C:\\WODA\\PSION" }, File.ReadAllLines(Harness.Config));
			Assert.True(Directory.Exists(Path.Combine(h.Device, "SD-MMCard")));
			// After the main form has closed, the test expects no controls left in htControls.
			Assert.Empty(h.Program.htControls);
		}
	}

	[Fact]
	public void ReceiveCopiesTheReadingsFromTheDevice() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string dev = Path.Combine(h.Device, "SD-MMCard");
			foreach (string name in new[] { "ks1.odb", "KS2.ODB", "ps.odb", "inkasce.log", "other.txt" }) h.Put(dev, name);
			h.Start(() => h.Click("__main_trans1"));
			// Readings are matched without regard to case and keep their device names; other.txt
			// is not copied.
			Assert.Equal(new[] { "KS2.ODB", "inkasce.log", "ks1.odb", "ps.odb" }, Harness.Names(Path.Combine(h.Pc, "ZWR")));
			Assert.Contains("Koniec odbioru danych", h.Shown);
		}
	}

	[Fact]
	public void SendArchivesTheOldDataAndSendsTheNew() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string dev = Path.Combine(h.Device, "SD-MMCard");
			foreach (string name in new[] { "ks1.odb", "adr1.odb", "inkasce.log", "keep.txt" }) h.Put(dev, name, "old");
			h.Put(Path.Combine(h.Pc, "WYD"), "ks9.odb", "new");
			h.Put(Path.Combine(h.Pc, "WYD"), "adr9.odb", "new");
			// The click raises two Yes/No warnings, and both get the default Yes answer.
			h.Start(() => h.Click("__main_trans2"));
			// Old .odb files are moved from the device into WYD\ARCH, inkasce.log is deleted, and
			// keep.txt stays on the device beside the new files.
			Assert.Equal(new[] { "adr1.odb", "ks1.odb" }, Harness.Names(Path.Combine(h.Pc, "WYD", "ARCH")));
			Assert.Equal(new[] { "adr9.odb", "keep.txt", "ks9.odb" }, Harness.Names(dev));
			Assert.Equal(new[] { "Uwaga! Chcesz skasować dane na PDA!", "Uwaga! Chcesz skasować dane na PDA!", "Koniec wysyłania danych" }, h.Shown);
		}
	}

	[Fact]
	public void CollectorFormShowsAndSavesTheCollectorThenSendsThePriceList() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string dev = Path.Combine(h.Device, "SD-MMCard");
			Directory.CreateDirectory(dev);
			// The name field takes 41 characters and the password starts right after it.
			h.Put(h.Pc, "INKASENT.ODB", "Jan Kowalski".PadRight(41) + "abc123" + "".PadRight(13));
			// The invoice number and the series are separated by a tab.
			h.Put(h.Pc, "NRRACH.ODB", "00042\tA");
			h.Put(h.Pc, "CENNIK.ODB");
			h.Put(h.Pc, "FIRMA.ODB");
			string[] shown = null;
			bool hidden = false;
			h.Start(() => {
				h.Click("__main_trans3");
				shown = new[] { h.Control<TextBox>("__main_tnazwa").Text, h.Control<TextBox>("__main_thaslo").Text, h.Control<TextBox>("__main_tnr1").Text, h.Control<TextBox>("__main_tnr2").Text };
				h.Control<TextBox>("__main_tnazwa").Text = "Żółć é";
				h.Control<TextBox>("__main_thaslo").Text = "xyz";
				h.Control<TextBox>("__main_tnr1").Text = "43";
				h.Control<TextBox>("__main_tnr2").Text = "B";
				h.Click("__main_bzapisz");
				hidden = !h.Control<Form>("__main_form2").Visible;
			});
			// Only the first 16 characters of the name are expected in the box, so the trailing
			// padding stays.
			Assert.Equal(new[] { "Jan Kowalski    ", "abc123", "00042", "A" }, shown);
			byte[] collector = File.ReadAllBytes(Path.Combine(h.Pc, "INKASENT.ODB"));
			// The name is written as one byte per character and padded with spaces to 16 bytes;
			// the expected bytes are copied here exactly as they stand.
			Assert.Equal(new byte[] { 161, 162, 146, 141, 32, 233, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32 }, collector.Take(16));
			// The password is stored at offset 41 and padded with spaces to six characters.
			Assert.Equal("xyz   ", Encoding.ASCII.GetString(collector, 41, 6));
			// The number 43 is written back zero-padded to five digits, followed by a tab and the
			// new series.
			Assert.Equal("00043\tB", File.ReadAllText(Path.Combine(h.Pc, "NRRACH.ODB")));
			Assert.True(hidden);
			Assert.Equal(new[] { "CENNIK.ODB", "FIRMA.ODB", "INKASENT.ODB", "NRRACH.ODB" }, Harness.Names(dev));
			// The collector file sent to the device must match the saved file byte for byte.
			Assert.Equal(collector, File.ReadAllBytes(Path.Combine(dev, "INKASENT.ODB")));
			Assert.Contains("Koniec wysyłania cennika", h.Shown);
		}
	}

	[Fact]
	public void SendProgramSendsItsFilesWritesTheShortcutAndPutsItInTheStartMenu() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string dev = Path.Combine(h.Device, "SD-MMCard");
			Directory.CreateDirectory(dev);
			Directory.CreateDirectory(Path.Combine(h.Device, "Windows", "Start Menu"));
			string[] files = { "INKASCE.EXE", "mybmp.dat", "System_SR_ENU_wm.cab", "INKAS_KP.LNK" };
			// These files go into the program folder itself, which lies outside Root, so Dispose
			// would not remove them.
			foreach (string name in files) h.Put(Harness.ProgramDir, name);
			try {
				h.Start(() => h.Click("__main_trans4"));
			} finally {
				// The finally block removes them even when Start fails, so a later test does not
				// find them.
				foreach (string name in files) File.Delete(Path.Combine(Harness.ProgramDir, name));
			}
			string shortcut = "25#\"\\SD-MMCard\\INKASCE.EXE\"";
			Assert.Equal(shortcut, File.ReadAllText(Path.Combine(Harness.ProgramDir, "INKASCE.LNK")));
			// INKASCE.LNK is written in the program folder and then sent along with the other
			// program files.
			Assert.Equal(new[] { "INKASCE.EXE", "INKASCE.LNK", "INKAS_KP.LNK", "System_SR_ENU_wm.cab", "mybmp.dat" }, Harness.Names(dev));
			Assert.Equal(shortcut, File.ReadAllText(Path.Combine(h.Device, "Windows", "Start Menu", "INKASCE.LNK")));
			Assert.Equal(new[] { "Koniec wysyłania programu" }, h.Shown);
			// The shortcut is also created outside Root, so the test deletes it itself.
			File.Delete(Path.Combine(Harness.ProgramDir, "INKASCE.LNK"));
		}
	}

	[Fact]
	public void OptionsSaveTheSettingsInTheOrderStartReads() {
		using (Harness h = new Harness()) {
			h.Settings("10000000000000");
			Directory.CreateDirectory(Path.Combine(h.Device, "WODA"));
			Directory.CreateDirectory(Path.Combine(h.Device, "SD-MMCard"));
			string folder = null;
			bool open = false, closed = false;
			h.Start(() => {
				h.Click("__main_b5opcje");
				open = h.Control<Form>("__main_form3").Visible;
				// Choosing index 1 selects the second folder of the list, shown in lhelp.
				h.Control<ComboBox>("__main_combobox1").SelectedIndex = 1;
				folder = h.Control<Label>("__main_lhelp").Text;
				// The trailing backslash the user typed is absent from the saved card folder.
				h.Control<TextBox>("__main_textbox7").Text = "K:\\";
				h.Click("__main_button7");
				closed = !h.Control<Form>("__main_form3").Visible;
			});
			Assert.True(open);
			Assert.Equal("\\SD-MMCard", folder);
			Assert.True(closed);
			// The folder list stays as it was; the flags line now starts with "11".
			Assert.Equal(new[] { "\\WODA  Main;\\SD-MMCard  Karta", "K:", "11" + "00000000000", h.Pc }, File.ReadAllLines(Harness.Config));
		}
	}

	[Fact]
	public void BusyDeviceRefusesEachTransfer() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string dev = Path.Combine(h.Device, "SD-MMCard");
			h.Put(dev, "ks1.odb");
			h.Put(dev, "inkas1.tmp");
			h.Put(dev, "inkas.tmp");
			h.Put(h.Pc, "CENNIK.ODB");
			h.Start(() => {
				h.Click("__main_trans1");
				h.Click("__main_trans2");
				h.Click("__main_trans3");
				// Saving is tried even though the collector form reported a missing file.
				h.Click("__main_bzapisz");
				h.Click("__main_trans4");
			});
			// Each blocked transfer shows one message and copies nothing, so ZWR stays empty and
			// the device folder is unchanged.
			Assert.Equal(new[] { "Wyjdź z opcji INKAS na PDA", "Wyjdź z opcji INKAS na PDA", "Brak pliku " + h.Pc + "\\INKASENT.ODB", "Zakończ program INKAS", "Zakończ program INKAS" }, h.Shown);
			Assert.Empty(Directory.GetFiles(Path.Combine(h.Pc, "ZWR")));
			Assert.Equal(new[] { "inkas.tmp", "inkas1.tmp", "ks1.odb" }, Harness.Names(dev));
		}
	}

	[Fact]
	public void ErrorInASubAsksAndNoClosesTheProgram() {
		using (Harness h = new Harness()) {
			h.Settings("00000000000000");
			h.Put(h.Card, "ks1.odb");
			// Answering No to the error box ends the program instead of continuing.
			h.Answers.Enqueue("No");
			bool running = true;
			h.Start(() => {
				h.Click("__main_trans1");
				running = !h.Program.mainForm.IsDisposed;
			});
			// The box names the failing sub and asks whether to continue.
			Assert.StartsWith("An error occurred on sub _main_trans1_click.", h.Shown.Single());
			Assert.EndsWith("Continue?", h.Shown.Single());
			Assert.False(running);
			Assert.Empty(h.Program.htControls);
		}
	}

	[Fact]
	public void RAPIDesktopCopiesListsAndRemovesFilesOnTheDevice() {
		using (Harness h = new Harness()) {
			// The class is used directly, without the program; device paths resolve below
			// h.Device.
			Environment.SetEnvironmentVariable("RAPI_DEVICE", h.Device);
			string local = h.Put(h.Pc, "ks1.odb", "12345");
			List<string> events = new List<string>();
			RAPIDesktop.RAPIDesktop rapi = new RAPIDesktop.RAPIDesktop();
			// Both events pass an object array as sender, and the test expects its second element
			// to name the event.
			rapi.Connected += (sender, e) => events.Add((string)((object[])sender)[1]);
			rapi.Disconnected += (sender, e) => events.Add((string)((object[])sender)[1]);
			rapi.Connect();
			Assert.True(rapi.IsConnected);
			rapi.CreateDeviceDirectory("\\Temp");
			// Copying to a device folder keeps the local file name.
			rapi.CopyFileToDevice1(local, "\\Temp");
			rapi.CopyFileOnDevice("\\Temp\\ks1.odb", "\\Temp\\KS2.ODB");
			Assert.Equal(new[] { "ks1.odb", "KS2.ODB" }, rapi.GetFiles("\\Temp\\ks*.odb").Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
			Assert.Equal(5, rapi.GetFileSize("\\Temp\\KS2.ODB"));
			// A missing device file is expected to report size 0 rather than throw.
			Assert.Equal(0, rapi.GetFileSize("\\Temp\\none.odb"));
			rapi.CopyFileFromDevice1("\\Temp\\KS2.ODB", h.Card);
			Assert.Equal("12345", File.ReadAllText(Path.Combine(h.Card, "KS2.ODB")));
			// Here the named program only has to exist on the device.
			rapi.DeviceShell("\\Temp\\ks1.odb", "");
			rapi.DeleteDeviceFile("\\Temp\\ks1.odb");
			Assert.False(rapi.DeviceFileExists("\\Temp\\ks1.odb"));
			Assert.Empty(rapi.GetFiles("\\Temp\\*.txt"));
			rapi.Dispose();
			Assert.Equal(new[] { "Connected", "Disconnected" }, events);
			Assert.Equal(1, rapi.DLLVersion);
		}
	}

	[Fact]
	public void DDoubleRaisesToThePower() {
		// 2 combined with DDouble(3) is expected to equal 8, two to the third power.
		Assert.Equal(8, 2 * new DDouble(3));
	}
}
