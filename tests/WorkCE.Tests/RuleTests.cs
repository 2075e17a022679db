/*
 * Pins down the program's edge rules through Harness: how the device folder is chosen from the
 * saved list, what happens without a connection, how the options form saves and rereads its
 * settings, key presses on buttons, answering No to a warning, reading the collector file, bad
 * invoice numbers, missing price-list files and the card-reader variants of each transfer. Every
 * test starts the program at least once and checks folders, control texts or the collected message
 * texts afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class RuleTests {
	[Fact]
	public void DeviceFolderListTakesTheSavedIndexOrTheFirstFolderThatExists() {
		using (Harness h = new Harness()) {
			Directory.CreateDirectory(Path.Combine(h.Device, "WODA"));
			Directory.CreateDirectory(Path.Combine(h.Device, "sd-mmcard"));
			Directory.CreateDirectory(Path.Combine(h.Device, "Flash"));
			// Path and label are separated by spaces, the label may carry trailing spaces, and a
			// folder may have no label at all.
			string folders = "\\WODA  Main;\\SD-MMCard   Karta  ;\\Flash";
			// The saved index 2 wins because \Flash exists; a folder without a label is shown as
			// "FS LOOX T830".
			h.Settings("12000000000000", folders);
			string[] seen = null;
			h.Start(() => seen = new[] { h.Control<Label>("__main_lhelp").Text, h.Control<Label>("__main_lhelp1").Text });
			Assert.Equal(new[] { "\\Flash", "FS LOOX T830" }, seen);
			Directory.Delete(Path.Combine(h.Device, "WODA"));
			// With no usable index and \WODA gone, the first folder that still exists is taken;
			// sd-mmcard is found without regard to case, and its label is trimmed to "Karta".
			h.Settings("1-000000000000", folders);
			List<string> items = null;
			h.Start(() => {
				seen = new[] { h.Control<Label>("__main_lhelp").Text, h.Control<Label>("__main_lhelp1").Text };
				items = h.Control<ComboBox>("__main_combobox1").Items.Cast<string>().ToList();
			});
			Assert.Equal(new[] { "\\SD-MMCard", "Karta" }, seen);
			// The combo lists every label, including the missing folder's entry.
			Assert.Equal(new[] { "Main", "Karta", "FS LOOX T830" }, items);
		}
	}

	[Fact]
	public void NoConnectionGivesUpAfterTenSecondsAndCloses() {
		using (Harness h = new Harness()) {
			h.Settings("10000000000000");
			// No act runs and RAPI_DEVICE is cleared, so the program must show one message and end
			// by itself.
			h.Start(null, false);
			Assert.Equal(new[] { "Brak połączenia przez ActiveSync" }, h.Shown);
			Assert.Empty(h.Program.htControls);
		}
	}

	[Fact]
	public void SettingsSavedInTheOptionsFormAreReadAtTheNextStart() {
		using (Harness h = new Harness()) {
			Directory.CreateDirectory(Path.Combine(h.Device, "WODA"));
			h.Settings("10000000000000");
			h.Start(() => {
				h.Click("__main_b5opcje");
				// The second radio button switches to card-reader mode before the options are
				// saved.
				h.Click("__main_radiobtn2");
				h.Control<TextBox>("__main_textbox7").Text = h.Card + "\\";
				h.Click("__main_button7");
			});
			string[] seen = null;
			h.Start(() => {
				h.Click("__main_b5opcje");
				seen = new[] { h.Control<Label>("__main_label1").Text, h.Control<RadioButton>("__main_radiobtn2").Checked.ToString(), h.Control<TextBox>("__main_textbox7").Text, h.Control<TextBox>("__main_textbox8").Text };
			});
			// The second start reads back the mode, the card folder without its trailing backslash
			// and the unchanged PC folder.
			Assert.Equal(new[] { "Transmisja przez czytnik kart", "True", h.Card, h.Pc }, seen);
		}
	}

	[Fact]
	public void OptionsFormResetsABlankPcFolderAndActiveSyncRereadsTheList() {
		using (Harness h = new Harness()) {
			Directory.CreateDirectory(Path.Combine(h.Device, "WODA"));
			h.Settings("10000000000000");
			string saved = File.ReadAllText(Harness.Config);
			string[] seen = null;
			h.Start(() => {
				h.Click("__main_b5opcje");
				h.Control<ComboBox>("__main_combobox1").SelectedIndex = 1;
				// Choosing ActiveSync again rereads the folder list, so lhelp goes back to the
				// first existing folder, \WODA.
				h.Click("__main_radiobtn1");
				h.Control<TextBox>("__main_textbox8").Text = "";
				h.Click("__main_button7");
				// The blank PC folder is reset to its default, the form stays open and the
				// settings file is left unchanged.
				seen = new[] { h.Control<Label>("__main_lhelp").Text, h.Control<TextBox>("__main_textbox8").Text, h.Control<Form>("__main_form3").Visible.ToString() };
			});
			Assert.Empty(h.Shown);
			Assert.Equal(new[] { "\\WODA", "C:\\WODA\\PSION", "True" }, seen);
			Assert.Equal(saved, File.ReadAllText(Harness.Config));
		}
	}

	[Fact]
	public void ActiveSyncChosenInCardModeConnectsAndPicksTheFolderThatExists() {
		using (Harness h = new Harness()) {
			Directory.CreateDirectory(Path.Combine(h.Device, "SD-MMCard"));
			// Card-mode settings; \SD-MMCard is the only device folder that exists.
			h.Settings("00000000000000");
			string folder = null;
			h.Start(() => {
				h.Click("__main_b5opcje");
				h.Click("__main_radiobtn1");
				folder = h.Control<Label>("__main_lhelp").Text;
			});
			Assert.Empty(h.Shown);
			Assert.Equal("\\SD-MMCard", folder);
		}
	}

	[Fact]
	public void KeysRunTheButtons() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			Directory.CreateDirectory(Path.Combine(h.Device, "SD-MMCard"));
			bool options = false;
			h.Start(() => {
				// A key press on a button runs that button's keypress sub: '1' starts the receive,
				// which finds an empty device folder and shows one message.
				h.Key("__main_trans1", '1');
				// '5' opens the options form.
				h.Key("__main_trans1", '5');
				options = h.Control<Form>("__main_form3").Visible;
			});
			Assert.Equal(new[] { "Brak danych do odbioru" }, h.Shown);
			Assert.True(options);
		}
	}

	[Fact]
	public void SendStopsWhenEitherWarningIsAnsweredNo() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string old = h.Put(Path.Combine(h.Device, "SD-MMCard"), "ks1.odb");
			h.Put(Path.Combine(h.Pc, "WYD"), "ks9.odb");
			h.Answers.Enqueue("Yes");
			// The first warning is answered Yes and the second No, so only two boxes appear and
			// the old file stays on the device.
			h.Answers.Enqueue("No");
			h.Start(() => h.Click("__main_trans2"));
			Assert.Equal(2, h.Shown.Count);
			Assert.Equal(new[] { "ks1.odb" }, Harness.Names(Path.GetDirectoryName(old)));
		}
	}

	[Fact]
	public void CollectorBytesAreReadAsPolishLetters() {
		using (Harness h = new Harness()) {
			h.Settings("00000000000000");
			byte[] bytes = Enumerable.Repeat((byte)32, 47).ToArray();
			// The first four bytes are set and the rest stay spaces, 47 bytes in all.
			new byte[] { 134, 161, 200, 97 }.CopyTo(bytes, 0);
			File.WriteAllBytes(Path.Combine(h.Pc, "INKASENT.ODB"), bytes);
			string[] seen = null;
			h.Start(() => {
				h.Click("__main_trans3");
				seen = new[] { h.Control<TextBox>("__main_tnazwa").Text, h.Control<TextBox>("__main_thaslo").Text, h.Control<TextBox>("__main_tnr1").Visible.ToString() };
			});
			// The name box keeps 16 characters, a blank password shows as one space, and the
			// number box is expected to be hidden.
			Assert.Equal(new[] { "ąŻÈa" + new string(' ', 12), " ", "False" }, seen);
		}
	}

	[Fact]
	public void ANonNumericInvoiceNumberIsReportedAndTheNextSaveStillWrites() {
		using (Harness h = new Harness()) {
			h.Settings("00000000000000");
			h.Put(h.Pc, "INKASENT.ODB", new string(' ', 47));
			h.Put(h.Pc, "NRRACH.ODB", "00042\tA");
			h.Start(() => {
				// The loop runs the collector form twice: "x" makes saving fail, then "44" is
				// saved.
				foreach (string number in new[] { "x", "44" }) {
					h.Click("__main_trans3");
					h.Control<TextBox>("__main_tnr1").Text = number;
					h.Click("__main_bzapisz");
				}
			});
			// After the error box gets its default Yes, the sub continues, so both rounds still
			// end with the closing message.
			Assert.StartsWith("An error occurred on sub _main_zapiszink.", h.Shown[0]);
			Assert.Equal(new[] { "Koniec wysyłania cennika", "Koniec wysyłania cennika" }, h.Shown.Skip(1));
			// Only the valid number reaches the file, zero-padded to five digits, with the series
			// left as it was.
			Assert.Equal("00044\tA", File.ReadAllText(Path.Combine(h.Pc, "NRRACH.ODB")));
		}
	}

	[Fact]
	public void MissingPriceListFilesAreReportedAndTheRestSent() {
		using (Harness h = new Harness()) {
			h.Settings("11000000000000");
			string dev = Path.Combine(h.Device, "SD-MMCard");
			Directory.CreateDirectory(dev);
			h.Put(h.Pc, "INKASENT.ODB", new string(' ', 47));
			h.Start(() => {
				h.Click("__main_trans3");
				h.Click("__main_bzapisz");
			});
			// Each missing price-list file is reported once in turn, and the collector file is
			// still sent.
			Assert.Equal(new[] { "Nie znaleziono pliku " + h.Pc + "\\CENNIK.ODB", "Nie znaleziono pliku " + h.Pc + "\\FIRMA.ODB", "Koniec wysyłania cennika" }, h.Shown);
			Assert.Equal(new[] { "INKASENT.ODB" }, Harness.Names(dev));
		}
	}

	[Fact]
	public void CardReceiveAppendsTheFirstLineOfPsToPsTxt() {
		using (Harness h = new Harness()) {
			h.Settings("00000000000000");
			h.Put(h.Card, "KS1.ODB");
			h.Put(h.Card, "PS.ODB", "first line\r\nsecond");
			h.Put(h.Card, "INKASCE.LOG");
			h.Put(Path.Combine(h.Pc, "ZWR"), "PS.TXT", "earlier\r\n");
			h.Start(() => h.Click("__main_trans1"));
			Assert.Equal(new[] { "INKASCE.LOG", "KS1.ODB", "PS.ODB", "PS.TXT" }, Harness.Names(Path.Combine(h.Pc, "ZWR")));
			// Only the first line of PS.ODB is added to the existing PS.TXT.
			Assert.Equal(new[] { "earlier", "first line" }, File.ReadAllLines(Path.Combine(h.Pc, "ZWR", "PS.TXT")));
			Assert.Equal(new[] { "Koniec odbioru danych" }, h.Shown);
		}
	}

	[Fact]
	public void CardSendReplacesTheOldDataOnTheCard() {
		using (Harness h = new Harness()) {
			h.Settings("00000000000000");
			foreach (string name in new[] { "ks1.odb", "adr1.odb", "inkasce.log", "keep.txt" }) h.Put(h.Card, name);
			h.Put(Path.Combine(h.Pc, "WYD"), "ks9.odb");
			h.Start(() => h.Click("__main_trans2"));
			// In card mode the old data is deleted from the card instead of being archived, so
			// ARCH stays empty.
			Assert.Equal(new[] { "keep.txt", "ks9.odb" }, Harness.Names(h.Card));
			Assert.Empty(Directory.GetFiles(Path.Combine(h.Pc, "WYD", "ARCH")));
		}
	}

	[Fact]
	public void CardProgramCopiesTheProgramFiles() {
		using (Harness h = new Harness()) {
			h.Settings("00000000000000");
			// In card mode the program files are taken from the PC folder, not from the program
			// folder.
			foreach (string name in new[] { "INKASCE.EXE", "INKASCE.EXE.CONFIG", "mybmp.dat", "INKAS_KP.LNK" }) h.Put(h.Pc, name);
			h.Start(() => h.Click("__main_trans4"));
			// INKAS_KP.LNK is not copied to the card.
			Assert.Equal(new[] { "INKASCE.EXE", "INKASCE.EXE.CONFIG", "mybmp.dat" }, Harness.Names(h.Card));
			Assert.Equal(new[] { "Koniec wysyłania programu" }, h.Shown);
		}
	}
}
