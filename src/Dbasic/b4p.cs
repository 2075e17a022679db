/*
 * A desktop tool built on the Basic4ppc runtime classes moves data files and a program between
 * this PC and a handheld device. It works either over a RAPI connection ("connected mode") or
 * through a card-reader path ("card-reader mode"). The constructor builds three forms in
 * initialize, loads defaults in _globals, then __main_app_start reads or creates workce.cfg, picks
 * the mode and, in connected mode, connects and lists the device folders. Button and key handlers
 * run the receive, send, price-list and program transfers, sharing the mode flag, the folder
 * fields and the scratch string var__main_s. Each file is opened in htStreams under a key and
 * closed and removed right after use, and every handler sends its exceptions to ShowError.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Dbasic {
	public class b4p {
		/// <summary>
		/// Delegate shapes for handlers taking zero to three string arguments; initialize stores
		/// each handler in htSubs as the type that matches its parameter count.
		/// </summary>
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a, string b);
		public delegate string del3(string a, string b, string c);
		public const double fixX = 1d;
		public const double fixY = 1d;
		private Other Other;
		/// <summary>
		/// Fixed en-US culture that ignores user overrides. Every number-to-text conversion and
		/// parse in this class uses it, so counters and indexes keep the same digits and '.' on any
		/// PC locale.
		/// </summary>
		public static CultureInfo cul = new CultureInfo("en-US", false);
		public static double scaleX = 1d, scaleY = 1d; public static bool autoScale = false;
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;
		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		/// <summary>
		/// Set by CloseProgram and by a No answer in ShowError; once it is set, ShowError returns
		/// at once without a dialog.
		/// </summary>
		public bool quitFlag;
		public Color transColor = Color.Violet;
		public SolidBrush foreBrush = new SolidBrush(Color.Violet);
		/// <summary>
		/// Handler name to delegate map filled in initialize; each key is the method's own name.
		/// </summary>
		public Hashtable htSubs = new Hashtable();
		/// <summary>
		/// Control name to object map. CloseProgram walks it to close forms, stop timers and
		/// dispose objects, and __main_laczas replaces the connection object under its key.
		/// </summary>
		public CHtControls htControls = new CHtControls();
		public ASCIIEncoding ae = new ASCIIEncoding();
		public string sender = "";
		/// <summary>
		/// Open files by key. Hashtable.Add throws on a key already present, so each open here is
		/// paired with Close and Remove of that key before the key is used again.
		/// </summary>
		public Hashtable htStreams = new Hashtable();
		private System.Random rnd = new System.Random();
		public int screenY = 268;
		public int screenX = 238;
		public string icon = "";
		private Object[] localVars;
		public string dateFormat;
		public string timeFormat;
		public string b4pdir;
		/// <summary>
		/// Text flag; the constructor sets it to "false" and also stores its parsed bool in the
		/// thread slot "cPPC".
		/// </summary>
		public static string cPPC;
		public Thread tdRunning;
		public Exception lastError;
		public ArrayList alFormsDisplayOrder;
		private string[] var__main_args;
		private Dbasic.EnhancedControls.CEnhancedForm __main_form2;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_tnazwa;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_thaslo;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_tnr1;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_tnr2;
		private Dbasic.EnhancedControls.CEnhancedButton __main_bzapisz;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label6;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label5;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lhaslo;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lnazwa;
		private Dbasic.EnhancedControls.CEnhancedForm __main_form3;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label15;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lfolder;
		private Dbasic.EnhancedControls.CEnhancedCombo __main_combobox1;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_textbox8;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label11;
		private Dbasic.EnhancedControls.CEnhancedButton __main_button7;
		private Dbasic.EnhancedControls.CEnhancedTextBox __main_textbox7;
		private Dbasic.EnhancedControls.CEnhancedRadioBtn __main_radiobtn2;
		private Dbasic.EnhancedControls.CEnhancedRadioBtn __main_radiobtn1;
		private Dbasic.EnhancedControls.CEnhancedForm __main_form1;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lhelp1;
		private Dbasic.EnhancedControls.CEnhancedButton __main_b5opcje;
		/// <summary>
		/// Result list for Other.FileSearch; the transfer methods clear it before each search and
		/// index it from 0 up to the returned count.
		/// </summary>
		private System.Collections.ArrayList __main_alfiles;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_lhelp;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label1;
		private Dbasic.EnhancedControls.CEnhancedButton __main_trans4;
		private Dbasic.EnhancedControls.CEnhancedButton __main_trans3;
		private Dbasic.EnhancedControls.CEnhancedButton __main_trans2;
		private Dbasic.EnhancedControls.CEnhancedButton __main_trans1;
		private Dbasic.EnhancedControls.CEnhancedLabel __main_label2;
		/// <summary>
		/// Device connection; it stays null until __main_laczas first runs, which happens only in
		/// connected mode.
		/// </summary>
		private RAPIDesktop.RAPIDesktop __main_rapi;
		/// <summary>
		/// Device paths from the latest GetFiles call, reused for each file pattern in turn.
		/// </summary>
		private string[] var__main_files;
		/// <summary>
		/// Device folder for each combo entry, at the same index as its label; _globals gives it 20
		/// slots, so at most 20 entries of the folder list fit.
		/// </summary>
		private string[] var__main_folders;
		/// <summary>
		/// Raw device folder list from the first line of workce.cfg: entries separated by ';', each
		/// being a folder, two spaces, then a label.
		/// </summary>
		private string var__main_katdevx = "";
		/// <summary>
		/// Device folder currently in use; every device file path in the transfers is built on it.
		/// </summary>
		private string var__main_katdev = "";
		/// <summary>
		/// Card-reader root used by the card-reader branches of the transfers.
		/// </summary>
		private string var__main_katdev2 = "";
		/// <summary>
		/// PC data folder. Because paths are joined with Path.Combine(b4pdir, ...), a relative
		/// value ends up under the program folder and an absolute one is used as is.
		/// </summary>
		private string var__main_katpc = "";
		/// <summary>
		/// Settings string: character 0 is '1' for connected mode, character 1 is the chosen folder
		/// index, and the rest is padding written by __main_button7_click.
		/// </summary>
		private string var__main_mypar = "";
		/// <summary>
		/// Mode flag kept as the text "true" or "false" and tested with LCompareEqual.
		/// </summary>
		private string var__main_qas = "";
		/// <summary>
		/// Shared scratch text; __main_myinfo("4") shows whatever path it holds, so callers set it
		/// to the missing file before that call.
		/// </summary>
		private string var__main_s = "";
		/// <summary>
		/// Windows Forms needs a single-threaded apartment. The constructor does all the work and
		/// returns only after the message loop ends.
		/// </summary>
		[System.STAThread] 
		static void Main(string[] args) {
			new b4p(args);
		}
		/// <summary>
		/// Order matters. initialize creates the forms and controls that later steps touch,
		/// _globals then sets the default folders and mode, and __main_app_start reads the settings
		/// and fills the forms. Any exception during start-up is shown in one dialog, and the
		/// program ends without a message loop.
		/// </summary>
		public b4p(string[] args) {
			try {
				CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other = new Other(this);
				this.dateFormat = "MM/dd/yyyy";
				this.timeFormat = "HH:mm";
				// Records the start-up thread, the one that owns the forms; the named slots below
				// are set on this same thread.
				this.tdRunning = System.Threading.Thread.CurrentThread;
				this.b4pdir = Application.StartupPath;
				cPPC = "false";
				this.alFormsDisplayOrder = new ArrayList();
				System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("cPPC"), bool.Parse(cPPC));
				System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("optimized"), true);
				System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("b4p"), this);
				System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("version"), 6.9);
				var__main_args = args;
				initialize();
				_globals();
				__main_app_start();
				// The message loop starts only when a shown form was recorded. Otherwise the
				// constructor returns and the process ends.
				if (this.shownForm != null) Application.Run(this.shownForm);
			} catch(Exception e){
				MessageBox.Show("Error loading program.\n" + e.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
		}
		/// <summary>
		/// Built-in defaults, applied before the settings file is read. The default device list is
		/// one entry whose folder and label are split by a run of spaces. The default settings
		/// string starts with '1' and has '0' as its second character, so a first run uses
		/// connected mode with folder index 0.
		/// </summary>
		string _globals() {
			var__main_files = new string[0];
			var__main_folders = new string[20];
			var__main_katdevx = "";
			var__main_katdev = "\\SD-MMCard   FS LOOX T830";
			var__main_katdev2 = "G:";
			var__main_katpc = "C:\\WODA\\PSION";
			var__main_mypar = "10000000000000";
			var__main_qas = "true";
			var__main_s = "";
			return "";
		}
		/// <summary>
		/// Binds a named event of a control to a handler name at run time. Enhanced controls handle
		/// the binding themselves; any other object is passed to CEnhancedObject together with its
		/// name.
		/// </summary>
		void AddRuntimeEvent(string name, string eventName, string subName) {
			if(this.htControls[name] is IEnhancedControl) {
				((IEnhancedControl)this.htControls[name]).AddRunTimeEvent(eventName, subName);
			}else {
				this.CEnhancedObject.AddRunTimeEvent(this.htControls[name], name, eventName, subName);
			}
		}
		/// <summary>
		/// String equality that also treats an empty string and "0" as equal in either order, so an
		/// unset value matches zero. Example: ("", "0") and ("0", "") both give true.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide){
			if((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")){ return true; }
			return (lSide == rSide);
		}
		/// <summary>
		/// One-sided version: only an empty left side matches "0" on the right, so ("0", "") gives
		/// false. For the "true"/"false" mode tests it acts as plain equality.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide){
			if((lSide == "" && rSide == "0")){ return true; }
			return (lSide == rSide);
		}
		/// <summary>
		/// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide){
			if((lSide == "0" && rSide == "")){ return true; }
			return (lSide == rSide);
		}
		/// <summary>
		/// Reports a handler exception and asks whether to go on. Enabled timers are stopped while
		/// the dialog is open so their ticks cannot raise more errors behind it. On Yes only those
		/// same timers restart; on No the program is marked as quitting, the main form is closed
		/// and true is returned. The callers in this class ignore the result.
		/// </summary>
		public bool ShowError(Exception ex, string subName) {
			Cursor.Current = Cursors.Default;
			// While quitting, errors raised during shutdown are dropped without a dialog.
			if(this.quitFlag) return true;
			ArrayList alTimers = new System.Collections.ArrayList(); 
			foreach(DictionaryEntry dectry in htControls) {
				object ctrl = dectry.Value;
				if( (ctrl is Timer)&&((Timer)ctrl).Enabled ) {
					((Timer)ctrl).Enabled = false;
					alTimers.Add(ctrl);
				}
			}
			if(MessageBox.Show("An error occurred on sub " + subName + 
				".\r\n\r\n"+ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No) {
				this.quitFlag = true;
				if(this.mainForm != null) this.mainForm.Close();
				return true;
			}else {
				foreach(Timer ctrl in alTimers) {
					ctrl.Enabled = true;
				}
				return false;
			}
		}
		/// <summary>
		/// Shuts down in a set order: quitFlag first so errors raised while closing stay silent,
		/// then open files, then every registered control. Forms other than the main one are closed
		/// and timers stopped before each object is disposed. Exceptions from Dispose are swallowed
		/// so one control cannot stop the rest. ExitThread ends the message loop started in the
		/// constructor.
		/// </summary>
		public void CloseProgram() {
			this.quitFlag = true;
			this.shownForm = null;
			if(this.CEnhancedObject.htShemotAzamim != null)
				this.CEnhancedObject.htShemotAzamim.Clear();
			foreach(DictionaryEntry dectry in this.htStreams) {
				((Dbasic.IStream)dectry.Value).Close();
			}
			this.htStreams.Clear();
			foreach(DictionaryEntry dectry in this.htControls) {
				object ctrl = dectry.Value;
				if( (ctrl is Dbasic.EnhancedControls.CEnhancedForm) && !(ctrl == this.mainForm) ) {
					((Dbasic.EnhancedControls.CEnhancedForm)ctrl).Close();
				}else if(ctrl is Timer) {
					((Timer)ctrl).Enabled = false;
				}
				try {
					if(ctrl != null && ctrl is System.IDisposable) ((System.IDisposable)ctrl).Dispose();
				}catch {}
			}
			// Cleared only after the loop, since changing a Hashtable while enumerating it throws.
			this.htControls.Clear();
			GC.Collect();
			Application.ExitThread();
			Cursor.Current = Cursors.Default;
		}
		string __main_app_start(){
			string var__main_s1 = "";
			string var__main_s2 = "";
			string var__main_s3 = "";
			string var__main_s4 = "";
			try {
				__main_form1.Text = "* WORKCE wersja 6.32 *";
				__main_form1.show();
				// Starts from the default list, so a missing settings file still leaves a usable
				// value; that value is also what gets written to the new file.
				var__main_katdevx = var__main_katdev;
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "workce.cfg"))) {
					htStreams.Add("_main_c",new CStreamReader(System.IO.Path.Combine(b4pdir, "workce.cfg"), System.Text.Encoding.UTF8));	
					var__main_katdevx = ((var__main_s1 = ((System.IO.StreamReader)htStreams["_main_c"]).ReadLine()) == null)? "@eof@" : var__main_s1;
					var__main_katdev2 = ((var__main_s2 = ((System.IO.StreamReader)htStreams["_main_c"]).ReadLine()) == null)? "@eof@" : var__main_s2;
					var__main_mypar = ((var__main_s3 = ((System.IO.StreamReader)htStreams["_main_c"]).ReadLine()) == null)? "@eof@" : var__main_s3;
					var__main_katpc = ((var__main_s4 = ((System.IO.StreamReader)htStreams["_main_c"]).ReadLine()) == null)? "@eof@" : var__main_s4;
					// Closed and removed at once, which frees the key "_main_c" for the writes in
					// __main_button7_click.
					if (htStreams.Contains("_main_c")) {((Dbasic.IStream)htStreams["_main_c"]).Close();htStreams.Remove("_main_c");GC.Collect();}
					// A fourth line that is empty or begins with a space or a control character
					// (code below 33) counts as blank. The PC data folder then falls back to the
					// built-in default.
					if (var__main_katpc.Length == 0 || var__main_katpc[0] < 33) {
						var__main_katpc = "C:\\WODA\\PSION";
					}
				}else {
					// No file yet: the defaults are written in the same four-line order that the
					// read branch expects.
					htStreams.Add("_main_c",new CStreamWriter(System.IO.Path.Combine(b4pdir, "workce.cfg"), false, System.Text.Encoding.UTF8));	
					((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_katdevx);
					((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_katdev2);
					((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_mypar);
					((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_katpc);
					if (htStreams.Contains("_main_c")) {((Dbasic.IStream)htStreams["_main_c"]).Close();htStreams.Remove("_main_c");GC.Collect();}
				}
				// Only the first character decides: '1' means connected mode, anything else means
				// card-reader mode. The default "10000000000000" gives connected mode.
				if (((var__main_mypar == null)?"": var__main_mypar.Substring(0,1))[0] == '1') {
					var__main_qas = "true";
					this.__main_radiobtn1.Checked = true;
					this.__main_radiobtn2.Checked = false;
				}else {
					var__main_qas = "false";
					this.__main_radiobtn2.Checked = true;
					this.__main_radiobtn1.Checked = false;
				}
				// Runs before the folder list is read because, in connected mode, it makes the
				// connection that __main_odczytfolders then queries.
				__main_ustawfocus();
				this.__main_textbox8.Text = var__main_katpc;
				if (LCompareEqual(var__main_qas,"true")) {
					__main_odczytfolders();
				}
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_app_start");return "";}
		}
		/// <summary>
		/// Rebuilds the folder combo from the device folder list and selects the saved folder. It
		/// falls back to the first listed folder that exists on the device, and creates the chosen
		/// folder on the device when none exists. It needs a live __main_rapi, since every
		/// existence check goes to the device.
		/// </summary>
		string __main_odczytfolders(){
			double var__main_i = 0;
			string var__main_s1 = "";
			string var__main_s2 = "";
			string var__main_s3 = "";
			string var__main_s4 = "";
			string var__main_s5 = "";
			try {
				var__main_s1 = var__main_katdevx;
				var__main_i = 0;
				__main_combobox1.Items.Clear();
				// Each pass takes one ';'-separated entry off the front of var__main_s1. The loop
				// stops once three or fewer characters remain, so a tail that short after the last
				// ';' is dropped. Example: \A  One;\B  Two gives the entries \A  One and \B  Two.
				while (var__main_s1.Length > 3) {
					var__main_s2 = var__main_s1.IndexOf(";", 0).ToString(cul);
					// A ';' at position 0 gives an index of 0, which fails this test, so the whole
					// remaining text becomes one entry.
					if (((var__main_s2 == "")? 0 : double.Parse(var__main_s2, cul)) > 0) {
						var__main_s = Other.SubString(var__main_s1, 0, (int)((var__main_s2 == "")? 0 : double.Parse(var__main_s2, cul)));
						var__main_s1 = Other.SubString(var__main_s1, (int)(((var__main_s2 == "")? 0 : double.Parse(var__main_s2, cul)) + 1), (int)(var__main_s1.Length - ((var__main_s2 == "")? 0 : double.Parse(var__main_s2, cul))));
					}else {
						var__main_s = var__main_s1;
						var__main_s1 = "";
					}
					// Two spaces split an entry into the device folder before them and the label
					// after them. Example: \B  Two has the double space at index 2, giving folder
					// \B and, once the spaces are trimmed, the label Two.
					var__main_s3 = var__main_s.IndexOf("  ", 0).ToString(cul);
					if (((var__main_s3 == "")? 0 : double.Parse(var__main_s3, cul)) < 0) {
						var__main_katdev = var__main_s;
					}else {
						var__main_katdev = Other.SubString(var__main_s, 0, (int)((var__main_s3 == "")? 0 : double.Parse(var__main_s3, cul)));
					}
					if (((var__main_s3 == "")? 0 : double.Parse(var__main_s3, cul)) < 0) {
						// No double space: the whole entry is the folder, and a fixed label is
						// used.
						var__main_s4 = "FS LOOX T830";
					}else {
						var__main_s4 = Other.SubString(var__main_s, (int)(((var__main_s3 == "")? 0 : double.Parse(var__main_s3, cul)) + 1), (int)(var__main_s.Length - ((var__main_s3 == "")? 0 : double.Parse(var__main_s3, cul))));
					}
					// Trims the label one character at a time, leading spaces first, then trailing
					// ones.
					while (var__main_s4[0] == ' ') {
						var__main_s4 = Other.SubString(var__main_s4, 1, var__main_s4.Length - 1);
					}
					while (var__main_s4[var__main_s4.Length - 1] == ' ') {
						var__main_s4 = Other.SubString(var__main_s4, 0, var__main_s4.Length - 1);
					}
					__main_combobox1.Items.Add(var__main_s4);
					// The folder goes to the same index as the label just added, which is what
					// __main_combobox1_selectionchanged relies on.
					var__main_folders[(int)var__main_i] = var__main_katdev;
					var__main_i = var__main_i + 1;
				}
				// The second character of the settings string is the saved folder index. Any
				// character below '0' (code 48), such as a space, counts as index 0. Example:
				// "12000..." selects index 2.
				var__main_s5 = Other.SubString(var__main_mypar, 1, 1);
				if (var__main_s5[0] < 48) {
					var__main_s5 = "0";
				}
				__main_combobox1.SelectedIndex = (int)((var__main_s5 == "")? 0 : double.Parse(var__main_s5, cul));
				var__main_katdev = var__main_folders[(int)((var__main_s5 == "")? 0 : double.Parse(var__main_s5, cul))] ?? "";
				this.__main_lhelp1.Text = __main_combobox1.Items[(int)((var__main_s5 == "")? 0 : double.Parse(var__main_s5, cul))].ToString();
				this.__main_lhelp.Text = var__main_katdev;
				__main_lfolder.Text = var__main_folders[(int)((var__main_s5 == "")? 0 : double.Parse(var__main_s5, cul))] ?? "";
				// The saved folder exists on the device, so it is kept and the search stops.
				if (__main_rapi.DeviceFileExists(var__main_katdev)) {
					return "";
				}
				var var__main_limit1 = __main_combobox1.Items.Count;
				// Otherwise the first folder that does exist becomes current; setting the counter
				// to the limit ends the loop right after that match.
				for (int var__main_cnt1 = 0; var__main_cnt1 < var__main_limit1 ; var__main_cnt1 += 1) {
					var__main_s = var__main_folders[var__main_cnt1] ?? "";
					if (__main_rapi.DeviceFileExists(var__main_s)) {
						var__main_katdev = var__main_s;
						this.__main_lhelp1.Text = __main_combobox1.Items[var__main_cnt1].ToString();
						this.__main_lhelp.Text = var__main_katdev;
						__main_lfolder.Text = var__main_folders[var__main_cnt1] ?? "";
						__main_combobox1.SelectedIndex = var__main_cnt1;
						var__main_cnt1 = var__main_limit1;
					}
				}
				// When no listed folder exists, the current one is created on the device so later
				// copies have a target.
				if (!__main_rapi.DeviceFileExists(var__main_katdev)) {
					__main_rapi.CreateDeviceDirectory(var__main_katdev);
				}
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_odczytfolders");return "";}
		}
		/// <summary>
		/// Sets the mode caption and puts the focus back on the first transfer button. In connected
		/// mode it also calls __main_laczas, so each call here drops and rebuilds the device
		/// connection and waits for it.
		/// </summary>
		string __main_ustawfocus(){
			try {
				if (LCompareEqual(var__main_qas,"true")) {
					this.__main_label1.Text = "Transmisja przez ActiveSync";
					__main_laczas();
				}else {
					this.__main_label1.Text = "Transmisja przez czytnik kart";
				}
				__main_trans1.Focus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_ustawfocus");return "";}
		}
		/// <summary>
		/// Replaces the device connection and waits up to about 10 seconds for it, pumping messages
		/// while it waits. On timeout it reports no connection, switches to card-reader mode and
		/// closes the program.
		/// </summary>
		string __main_laczas(){
			string var__main_s1 = "";
			try {
				// The previous connection object's name mapping is removed and the object disposed
				// before it is replaced, so the old instance is neither left registered under
				// "__main_rapi" nor left connected.
				if (this.htControls["__main_rapi"] != null) {
					CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_rapi"]);
					this.__main_rapi.Dispose();
				}
				this.__main_rapi = new RAPIDesktop.RAPIDesktop();
				this.htControls["__main_rapi"] = this.__main_rapi;
				CEnhancedObject.htShemotAzamim[this.__main_rapi] = "__main_rapi";
				this.__main_rapi.Connect();
				// The start time is kept as a Ticks string. The wait gives up after 10 seconds.
				var__main_s1 = System.DateTime.Now.Ticks.ToString(cul);
				while (!__main_rapi.IsConnected) {
					// DoEvents keeps the window repainting and handling input while polling, so
					// other handlers can run during this wait.
					Application.DoEvents();
					// Elapsed ticks divided by ticks per second gives seconds as a double, and the
					// test is strictly greater than 10. Example: 10.5 seconds elapsed gives 10.5 >
					// 10, so it times out.
					if (((System.DateTime.Now.Ticks - (((var__main_s1 == "")? 0 : double.Parse(var__main_s1, cul)))) / TimeSpan.TicksPerSecond) > 10) {
						// __main_myinfo("3") switches to card-reader mode before it calls
						// __main_ustawfocus, so that call does not come back into this method.
						__main_myinfo("3");
						var__main_qas = "false";
						// With no recorded main form, the program is shut down directly.
						if(this.mainForm != null) this.mainForm.Close();else this.CloseProgram();
						return "";
					}
				}
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_laczas");return "";}
		}
		/// <summary>
		/// Shows a status message chosen by a code and returns "0" to tell the caller to stop,
		/// otherwise "1". Codes "1" and "2" matter only in connected mode with a live connection:
		/// they look for a .tmp file in the device folder and, if it is found, ask the user to
		/// leave the device program first. Code "3" reports a lost connection and switches to
		/// card-reader mode, and "4" reports var__main_s as not found.
		/// </summary>
		string __main_myinfo(string var__main_b){
			try {
				if (((LCompareEqual(var__main_b,"1")) || (LCompareEqual(var__main_b,"2")))) {
					if (LCompareEqual(var__main_qas,"true")) {
						if (__main_rapi.IsConnected) {
							if (LCompareEqual(var__main_b,"1")) {
								if (__main_rapi.DeviceFileExists(var__main_katdev  + "\\inkas1.tmp")) {
									MessageBox.Show("Wyjdź z opcji INKAS na PDA","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
									return "0";
								}
							}if (LCompareEqual(var__main_b,"2")) {
								if (__main_rapi.DeviceFileExists(var__main_katdev  + "\\inkas.tmp")) {
									MessageBox.Show("Zakończ program INKAS","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
									return "0";
								}
							}
						}
					}
				}if (LCompareEqual(var__main_b,"3")) {
					MessageBox.Show("Brak połączenia przez ActiveSync","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					this.__main_lhelp.Text = "Brak połączenia";
					var__main_qas = "false";
				}if (LCompareEqual(var__main_b,"4")) {
					MessageBox.Show("Nie znaleziono pliku " + var__main_s,"", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
				// Every path that does not stop ends here, and in connected mode __main_ustawfocus
				// reconnects.
				__main_ustawfocus();return "1";
			}catch(Exception e){ this.ShowError(e, "_main_myinfo");return "";}
		}
		/// <summary>
		/// Receives data files into the ZWR subfolder of the PC data folder: all ks*.odb files,
		/// then ps.odb and inkasce.log when present. Connected mode reads them from the device
		/// folder. Card-reader mode copies them from the card path, overwriting existing copies,
		/// and then writes the first line of PS.ODB to PS.TXT.
		/// </summary>
		string __main_trans1_click(){
			string var__main_files1 = "";
			string var__main_i = "";
			string var__main_s1 = "";
			try {
				// Stops when the device still has its busy file.
				if (__main_myinfo("1") == "0") {
					return "";
				}
				if (LCompareEqual(var__main_qas,"true")) {
					if (__main_rapi.IsConnected) {
						this.__main_lhelp.Text = "Odbieram ...";
						var__main_files = __main_rapi.GetFiles(var__main_katdev  + "\\ks*.odb");
						var__main_files1 = var__main_files.Length.ToString(cul);
						var__main_i = "0";
						// No ks*.odb on the device: the method reports it and returns before the
						// closing message.
						if ((((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul)) < 1)) {
							MessageBox.Show("Brak danych do odbioru","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
							return "";
						}
						// The counter is kept as text and parsed on each pass; it runs from "0" up
						// to one less than the file count.
						while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
							this.__main_lhelp.Text = "Odbieram " + (var__main_files[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))] ?? "");
							__main_rapi.CopyFileFromDevice1(var__main_files[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))] ?? "", var__main_katpc  + "\\ZWR");
							var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
						}
						// A result count of zero means the file is absent, and it is skipped.
						var__main_files = __main_rapi.GetFiles(var__main_katdev  + "\\ps.odb");
						var__main_files1 = var__main_files.Length.ToString(cul);
						if ((((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) > 0) {
							__main_rapi.CopyFileFromDevice1(var__main_files[0] ?? "", var__main_katpc  + "\\ZWR");
						}
						var__main_files = __main_rapi.GetFiles(var__main_katdev  + "\\inkasce.log");
						var__main_files1 = var__main_files.Length.ToString(cul);
						if ((((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) > 0) {
							__main_rapi.CopyFileFromDevice1(var__main_files[0] ?? "", var__main_katpc  + "\\ZWR");
						}
						this.__main_lhelp.Text = "Koniec odbioru";
						MessageBox.Show("Wykonaj w programie WODA -> PSION -> 5. Aktualizacja baz","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
					}else {
						// Connected mode but no live connection: the method reports it, then falls
						// through to the closing message.
						__main_myinfo("3");
					}
				}else {
					this.__main_lhelp.Text = "Odbieram ...";
					__main_alfiles.Clear();
					// FileSearch fills __main_alfiles and returns the number of matches, which
					// becomes the loop bound.
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katdev2, "ks*.odb").ToString(cul);
					var__main_i = "0";
					while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						// Path.Combine returns its second argument unchanged when that argument is
						// an absolute path, so b4pdir only matters for relative paths.
						System.IO.File.Copy(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))].ToString()), System.IO.Path.Combine(b4pdir, var__main_katpc  + "\\ZWR\\" + System.IO.Path.GetFileName(__main_alfiles[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))].ToString())), true);
						var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
					}
					__main_alfiles.Clear();
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katdev2, "ps.odb").ToString(cul);
					var__main_i = "0";
					while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						System.IO.File.Copy(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))].ToString()), System.IO.Path.Combine(b4pdir, var__main_katpc  + "\\ZWR\\" + System.IO.Path.GetFileName(__main_alfiles[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))].ToString())), true);
						var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
					}
					__main_alfiles.Clear();
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katdev2, "inkasce.log").ToString(cul);
					var__main_i = "0";
					while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						System.IO.File.Copy(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))].ToString()), System.IO.Path.Combine(b4pdir, var__main_katpc  + "\\ZWR\\" + System.IO.Path.GetFileName(__main_alfiles[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))].ToString())), true);
						var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
					}
					// The first line of the PS.ODB just copied, or "@eof@" if the file is empty,
					// is then written as ASCII to PS.TXT under the same stream key.
					htStreams.Add("_main_cx",new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_katpc  + "\\ZWR\\PS.ODB"), System.Text.Encoding.UTF8));	
					var__main_s = ((var__main_s1 = ((System.IO.StreamReader)htStreams["_main_cx"]).ReadLine()) == null)? "@eof@" : var__main_s1;
					if (htStreams.Contains("_main_cx")) {((Dbasic.IStream)htStreams["_main_cx"]).Close();htStreams.Remove("_main_cx");GC.Collect();}
					htStreams.Add("_main_cx",new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_katpc  + "\\ZWR\\PS.TXT"), true, System.Text.Encoding.ASCII));	
					((System.IO.StreamWriter)htStreams["_main_cx"]).WriteLine(var__main_s);
					if (htStreams.Contains("_main_cx")) {((Dbasic.IStream)htStreams["_main_cx"]).Close();htStreams.Remove("_main_cx");GC.Collect();}
					this.__main_lhelp.Text = "Koniec odbioru";
				}
				MessageBox.Show("Koniec odbioru danych","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_trans1_click");return "";}
		}
		/// <summary>
		/// Sends data to the device after archiving and clearing what is already there. After the
		/// busy check, the same warning is shown twice and a No to either stops. Connected mode
		/// copies each device ks*.odb and adr*.odb into WYD\ARCH of the PC data folder and deletes
		/// it on the device, deletes inkasce.log, then sends every *.odb from WYD through
		/// __main_mexist2. Card-reader mode deletes those files on the card path without archiving
		/// and copies the WYD files there, overwriting.
		/// </summary>
		string __main_trans2_click(){
			string var__main_files1 = "";
			string var__main_i = "";
			string var__main_j = "";
			try {
				if (__main_myinfo("1") == "0") {
					return "";
				}
				if (__main_taknie("Uwaga! Chcesz skasować dane na PDA!") == "0") {
					return "";
				}
				if (__main_taknie("Uwaga! Chcesz skasować dane na PDA!") == "0") {
					return "";
				}
				if (LCompareEqual(var__main_qas,"true")) {
					if (__main_rapi.IsConnected) {
						var__main_files = __main_rapi.GetFiles(var__main_katdev  + "\\ks*.odb");
						var__main_files1 = var__main_files.Length.ToString(cul);
						var__main_i = "0";
						if ((((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) > 0) {
							while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
								__main_rapi.CopyFileFromDevice1(var__main_files[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))] ?? "", var__main_katpc  + "\\WYD\\ARCH");
								__main_rapi.DeleteDeviceFile(var__main_files[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))] ?? "");
								var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
							}
						}
						var__main_files = __main_rapi.GetFiles(var__main_katdev  + "\\adr*.odb");
						var__main_files1 = var__main_files.Length.ToString(cul);
						var__main_i = "0";
						if ((((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) > 0) {
							while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
								__main_rapi.CopyFileFromDevice1(var__main_files[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))] ?? "", var__main_katpc  + "\\WYD\\ARCH");
								__main_rapi.DeleteDeviceFile(var__main_files[Convert.ToInt32( ((var__main_i == "")? 0 : double.Parse(var__main_i, cul)))] ?? "");
								var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
							}
						}
						var__main_files = __main_rapi.GetFiles(var__main_katdev  + "\\inkasce.log");
						var__main_files1 = var__main_files.Length.ToString(cul);
						if ((((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) > 0) {
							// Deletes the last path that GetFiles returned for the log; with one
							// match that is index 0.
							__main_rapi.DeleteDeviceFile(var__main_files[(int)(((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul)) - 1)] ?? "");
						}
						this.__main_lhelp.Text = "Wysyłam ...";
						__main_alfiles.Clear();
						var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katpc  + "\\WYD", "*.odb").ToString(cul);
						var__main_j = "0";
						while (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
							// __main_mexist2 calls __main_ustawfocus, so in connected mode the
							// connection is rebuilt after each file sent.
							__main_mexist2(__main_alfiles[Convert.ToInt32( ((var__main_j == "")? 0 : double.Parse(var__main_j, cul)))].ToString());
							var__main_j = (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) + 1).ToString(cul);
						}
						this.__main_lhelp.Text = "Koniec wysyłania";
					}else {
						__main_myinfo("3");
					}
				}else {
					__main_alfiles.Clear();
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katdev2, "ks*.odb").ToString(cul);
					var__main_j = "0";
					while (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						System.IO.File.Delete(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_j == "")? 0 : double.Parse(var__main_j, cul)))].ToString()));
						var__main_j = (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) + 1).ToString(cul);
					}
					__main_alfiles.Clear();
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katdev2, "adr*.odb").ToString(cul);
					var__main_j = "0";
					while (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						System.IO.File.Delete(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_j == "")? 0 : double.Parse(var__main_j, cul)))].ToString()));
						var__main_j = (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) + 1).ToString(cul);
					}
					__main_alfiles.Clear();
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katdev2, "inkasce.log").ToString(cul);
					var__main_j = "0";
					while (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						System.IO.File.Delete(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_j == "")? 0 : double.Parse(var__main_j, cul)))].ToString()));
						var__main_j = (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) + 1).ToString(cul);
					}
					this.__main_lhelp.Text = "Wysyłam ...";
					__main_alfiles.Clear();
					var__main_files1 = Other.FileSearch("__main_alfiles", var__main_katpc  + "\\WYD", "*.odb").ToString(cul);
					var__main_j = "0";
					while (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) < ((var__main_files1 == "")? 0 : double.Parse(var__main_files1, cul))) {
						System.IO.File.Copy(System.IO.Path.Combine(b4pdir, __main_alfiles[Convert.ToInt32( ((var__main_j == "")? 0 : double.Parse(var__main_j, cul)))].ToString()), System.IO.Path.Combine(b4pdir, var__main_katdev2  + "\\" + System.IO.Path.GetFileName(__main_alfiles[Convert.ToInt32( ((var__main_j == "")? 0 : double.Parse(var__main_j, cul)))].ToString())), true);
						var__main_j = (((var__main_j == "")? 0 : double.Parse(var__main_j, cul)) + 1).ToString(cul);
					}
					this.__main_lhelp.Text = "Koniec wysyłania";
				}
				MessageBox.Show("Koniec wysyłania danych","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_trans2_click");return "";}
		}
		/// <summary>
		/// Sends one file found by FileSearch to the device folder when that path exists relative
		/// to the program folder. Otherwise it reports code "4", which shows var__main_s, set here
		/// to the file.
		/// </summary>
		string __main_mexist2(string var__main_b){
			try {
				var__main_s = var__main_b;
				this.__main_lhelp.Text = "Wysyłam plik " + var__main_s;
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					__main_rapi.CopyFileToDevice1(var__main_s, var__main_katdev  + "\\");
				}else {
					__main_myinfo("4");
				}
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_mexist2");return "";}
		}
		/// <summary>
		/// Replaces a program file on the device. The file is looked up by its bare name under the
		/// program folder, and that copy is sent.
		/// </summary>
		string __main_mexist(string var__main_b){
			try {
				var__main_s = var__main_b;
				this.__main_lhelp.Text = "Wysyłam plik " + var__main_s;
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					if (__main_rapi.DeviceFileExists(var__main_katdev  + "\\" + var__main_s)) {
						__main_rapi.DeleteDeviceFile(var__main_katdev  + "\\" + var__main_s);
					}
					var__main_s = System.IO.Path.Combine(b4pdir, var__main_s);
					__main_rapi.CopyFileToDevice1(var__main_s, var__main_katdev  + "\\");
				}else {
					MessageBox.Show("Nie znaleziono pliku " + var__main_s,"", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_mexist");return "";}
		}
		/// <summary>
		/// Card-reader copy of one file from the PC data folder to the card path, overwriting; a
		/// missing source is skipped without a message.
		/// </summary>
		string __main_mexist3(string var__main_b){
			try {
				var__main_s = var__main_katpc  + "\\" + var__main_b;
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					System.IO.File.Copy(System.IO.Path.Combine(b4pdir, var__main_s), System.IO.Path.Combine(b4pdir, var__main_katdev2  + "\\" + var__main_b), true);
				}return "";
			}catch(Exception e){ this.ShowError(e, "_main_mexist3");return "";}
		}
		/// <summary>
		/// Connected-mode send of one file from the PC data folder. Unlike __main_mexist it does
		/// not delete the device copy first, and a missing file is reported with var__main_s
		/// already holding its path.
		/// </summary>
		string __main_mexist4(string var__main_b){
			try {
				var__main_s = var__main_katpc  + "\\" + var__main_b;
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					__main_rapi.CopyFileToDevice1(var__main_s, var__main_katdev  + "\\");
				}else {
					__main_myinfo("4");
				}
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_mexist4");return "";}
		}
		/// <summary>
		/// Only opens the collector data form; loading its fields and sending happen in
		/// __main_form2_show and __main_bzapisz_click.
		/// </summary>
		string __main_trans3_click(){
			try {
				this.__main_form2.show();return "";
			}catch(Exception e){ this.ShowError(e, "_main_trans3_click");return "";}
		}
		/// <summary>
		/// Saves the form fields to INKASENT.ODB and NRRACH.ODB first, closes the form, then sends
		/// the price list, company, collector and number files. In connected mode NRRACH.ODB is
		/// sent only if it exists; card-reader mode tries all four files and __main_mexist3 skips
		/// any that are missing.
		/// </summary>
		string __main_bzapisz_click(){
			try {
				__main_zapiszink();
				this.__main_form2.close();
				if (__main_myinfo("2") == "0") {
					return "";
				}
				if (LCompareEqual(var__main_qas,"true")) {
					if (__main_rapi.IsConnected) {
						this.__main_lhelp.Text = "Wysyłam cennik";
						__main_mexist4("CENNIK.ODB");
						__main_mexist4("FIRMA.ODB");
						__main_mexist4("INKASENT.ODB");
						if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_katpc  + "\\NRRACH.ODB"))) {
							__main_mexist4("NRRACH.ODB");
						}
						this.__main_lhelp.Text = "OK";
					}else {
						__main_myinfo("3");
					}
				}else {
					this.__main_lhelp.Text = "Wysyłam cennik";
					__main_mexist3("CENNIK.ODB");
					__main_mexist3("FIRMA.ODB");
					__main_mexist3("INKASENT.ODB");
					__main_mexist3("NRRACH.ODB");
					this.__main_lhelp.Text = "OK";
				}
				MessageBox.Show("Koniec wysyłania cennika","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_bzapisz_click");return "";}
		}
		/// <summary>
		/// Installs the device program. Connected mode writes a new shortcut file, sends the
		/// program files, starts the program on the device and replaces the shortcut in the
		/// device's Start Menu folder. Card-reader mode copies the program, its config file and a
		/// data file to the card path.
		/// </summary>
		string __main_trans4_click(){
			try {
				if (__main_myinfo("2") == "0") {
					return "";
				}
				this.__main_lhelp.Text = "Wysyłam program + dll";
				if (LCompareEqual(var__main_qas,"true")) {
					if (__main_rapi.IsConnected) {
						// The old shortcut is deleted first because the file is then opened with
						// OpenOrCreate, which keeps existing bytes; a longer old text would
						// otherwise remain after the new one. File.Delete does nothing when the
						// file is absent.
						System.IO.File.Delete(System.IO.Path.Combine(b4pdir, "INKASCE.LNK"));
						// Shortcut text: the fixed prefix, then the program's device path in
						// double quotes.
						var__main_s = "25#" + '"' + var__main_katdev  + "\\INKASCE.EXE" + '"';
						htStreams.Add("_main_c",new CStreamRandom(System.IO.Path.Combine(b4pdir, "INKASCE.LNK"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));	
						Other.Put(((CStreamRandom)htStreams["_main_c"]), 0,var__main_s);
						if (htStreams.Contains("_main_c")) {((Dbasic.IStream)htStreams["_main_c"]).Close();htStreams.Remove("_main_c");GC.Collect();}
						__main_mexist("INKASCE.EXE");
						__main_mexist("mybmp.dat");
						__main_mexist("System_SR_ENU_wm.cab");
						__main_mexist("INKASCE.LNK");
						__main_mexist("INKAS_KP.LNK");
						this.__main_lhelp.Text = "Start programu na palmtopie";
						__main_rapi.DeviceShell(var__main_katdev  + "\\INKASCE.EXE", "");
						var__main_s = "\\Windows\\Start Menu\\INKASCE.LNK";
						this.__main_lhelp.Text = "Tworzę skrót w \\Windows\\Start Menu\\";
						if (__main_rapi.DeviceFileExists(var__main_s)) {
							__main_rapi.DeleteDeviceFile(var__main_s);
						}
						// The shortcut is copied only when that folder exists on the device.
						if (__main_rapi.DeviceFileExists("\\Windows\\Start Menu")) {
							__main_rapi.CopyFileToDevice1("INKASCE.LNK", "\\Windows\\Start Menu\\");
						}
						this.__main_lhelp.Text = "Wysłano program + dll";
					}else {
						__main_myinfo("3");
					}
				}else {
					__main_mexist3("INKASCE.EXE");
					__main_mexist3("INKASCE.EXE.CONFIG");
					__main_mexist3("mybmp.dat");
					this.__main_lhelp.Text = "Program + dll - OK";
				}
				MessageBox.Show("Koniec wysyłania programu","", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_trans4_click");return "";}
		}
		/// <summary>
		/// The digit keys 1 to 5 run the same actions as the numbered buttons; any other key only
		/// resets the focus.
		/// </summary>
		string __main_trans1_keypress(string var__main_key){
			try {
				if (LCompareEqual(var__main_key,"1")) {
					__main_trans1_click();
				}if (LCompareEqual(var__main_key,"2")) {
					__main_trans2_click();
				}if (LCompareEqual(var__main_key,"3")) {
					__main_trans3_click();
				}if (LCompareEqual(var__main_key,"4")) {
					__main_trans4_click();
				}if (LCompareEqual(var__main_key,"5")) {
					__main_b5opcje_click();
				}
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_trans1_keypress");return "";}
		}
		/// <summary>
		/// Asks a Yes/No question and returns "0" for No and "1" otherwise. The dialog result is
		/// compared as an integer, and DialogResult.No has the value 7.
		/// </summary>
		string __main_taknie(string var__main_sxy){
			string var__main_s1 = "";
			string var__main_s2 = "";
			try {
				var__main_s1 = ((int)MessageBox.Show(var__main_sxy,"  Wybierz:", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)).ToString(cul);
				if (LCompareEqual(var__main_s1,"7")) {
					var__main_s2 = "0";
				}else {
					var__main_s2 = "1";
				}return var__main_s2;
			}catch(Exception e){ this.ShowError(e, "_main_taknie");return "";}
		}
		/// <summary>
		/// Saves the options form to workce.cfg in the same four-line order that __main_app_start
		/// reads, then closes the form. The settings string is the mode digit, the combo index and
		/// eleven zeros; for connected mode with index 2 that is "1200000000000".
		/// </summary>
		string __main_button7_click(){
			string var__main_s1 = "";
			string var__main_s2 = "";
			try {
				var__main_katdev2 = this.__main_textbox7.Text;
				var__main_katpc = this.__main_textbox8.Text;
				// An empty PC folder, or one starting with a space, resets the field to the
				// default and returns without saving or closing the form.
				if (var__main_katpc.Length == 0 || var__main_katpc[0] == ' ') {
					var__main_katpc = "C:\\WODA\\PSION";
					this.__main_textbox8.Text = var__main_katpc;
					return "";
				}
				if (__main_radiobtn1.Checked) {
					var__main_qas = "true";
				}else {
					var__main_qas = "false";
				}
				if (LCompareEqual(var__main_qas,"true")) {
					var__main_s1 = "1";
				}else {
					var__main_s1 = "0";
				}
				var__main_s2 = __main_combobox1.SelectedIndex.ToString(cul);
				var__main_mypar = var__main_s1  + var__main_s2  + "00000000000";
				// One trailing backslash is stripped from each path, since the transfer code adds
				// the "\" itself when it builds file paths.
				if (var__main_katdevx[var__main_katdevx.Length - 1] == '\\') {
					var__main_katdevx = Other.SubString(var__main_katdevx, 0, var__main_katdevx.Length - 1);
				}
				if (var__main_katdev2.Length > 0 && var__main_katdev2[var__main_katdev2.Length - 1] == '\\') {
					var__main_katdev2 = Other.SubString(var__main_katdev2, 0, var__main_katdev2.Length - 1);
				}
				if (var__main_katpc[var__main_katpc.Length - 1] == '\\') {
					var__main_katpc = Other.SubString(var__main_katpc, 0, var__main_katpc.Length - 1);
				}
				htStreams.Add("_main_c",new CStreamWriter(System.IO.Path.Combine(b4pdir, "workce.cfg"), false, System.Text.Encoding.UTF8));	
				((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_katdevx);
				((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_katdev2);
				((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_mypar);
				((System.IO.StreamWriter)htStreams["_main_c"]).WriteLine(var__main_katpc);
				if (htStreams.Contains("_main_c")) {((Dbasic.IStream)htStreams["_main_c"]).Close();htStreams.Remove("_main_c");GC.Collect();}
				__main_form3.close();
				__main_ustawfocus();
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_button7_click");return "";}
		}
		/// <summary>
		/// Fills the options form from the current mode and card path, then shows it.
		/// </summary>
		string __main_b5opcje_click(){
			try {
				if (LCompareEqual(var__main_qas,"true")) {
					this.__main_radiobtn1.Checked = true;
				}else {
					this.__main_radiobtn1.Checked = false;
				}
				this.__main_textbox7.Text = var__main_katdev2;
				this.__main_form3.show();
				__main_ustawfocus();return "";
			}catch(Exception e){ this.ShowError(e, "_main_b5opcje_click");return "";}
		}
		/// <summary>
		/// Makes the chosen combo entry the current device folder and shows its folder and label.
		/// The index is read from the combo itself; the folder array and the combo items share
		/// indexes set in __main_odczytfolders.
		/// </summary>
		string __main_combobox1_selectionchanged(string var__main_index, string var__main_value){
			try {
				__main_lfolder.Text = var__main_folders[__main_combobox1.SelectedIndex] ?? "";
				this.__main_lhelp1.Text = __main_combobox1.Items[__main_combobox1.SelectedIndex].ToString();
				var__main_katdev = var__main_folders[__main_combobox1.SelectedIndex] ?? "";
				this.__main_lhelp.Text = var__main_katdev;
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_combobox1_selectionchanged");return "";}
		}
		/// <summary>
		/// Turns one byte value, given as text, into a character. Values below 134 map straight to
		/// the character with that code. Higher values are looked up in var__main_codes, where each
		/// code takes four characters (three digits and a comma), so the match position times 0.25
		/// is the letter index. Example: "141" is found at position 4, giving letter index 1. A
		/// value not in the list also maps straight to its code.
		/// </summary>
		string __main_zamienutf(string var__main_b){
			string var__main_codes = "";
			string var__main_letters = "";
			string var__main_pos = "";
			try {
				if (((var__main_b == "")? 0 : double.Parse(var__main_b, cul)) < 134) {
					return ((char)(ushort)((var__main_b == "")? 0 : double.Parse(var__main_b, cul))).ToString(cul);
				}
				var__main_codes = "134,141,145,146,164,162,158,166,167,143,149,144,156,165,163,152,160,161";
				var__main_letters = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
				var__main_pos = (var__main_codes.IndexOf(var__main_b, 0) * 0.25).ToString(cul);
				if ((((var__main_pos == "")? 0 : double.Parse(var__main_pos, cul))) < 0) {
					return ((char)(ushort)((var__main_b == "")? 0 : double.Parse(var__main_b, cul))).ToString(cul);
				}
				return var__main_letters[(int)((var__main_pos == "")? 0 : double.Parse(var__main_pos, cul))].ToString(cul);
			}catch(Exception e){ this.ShowError(e, "_main_zamienutf");return "";}
		}
		/// <summary>
		/// Reverse of __main_zamienutf: gives, as text, the byte value for the first character.
		/// Characters below 129 give their own code. A listed letter at index n gives the three
		/// digits at position 4n of var__main_codes; for example, the letter at index 1 gives
		/// position 4 and the code "141".
		/// </summary>
		string __main_u2m(string var__main_b){
			string var__main_codes = "";
			string var__main_letters = "";
			string var__main_z = "";
			try {
				if (var__main_b[0] < 129) {
					return ((int)var__main_b[0]).ToString(cul);
				}
				var__main_codes = "134,141,145,146,164,162,158,166,167,143,149,144,156,165,163,152,160,161";
				var__main_letters = "ąćęłńóśźżĄĆĘŁŃÓŚŹŻ";
				var__main_z = (var__main_letters.IndexOf(var__main_b, 0) * 4).ToString(cul);
				if ((((var__main_z == "")? 0 : double.Parse(var__main_z, cul))) < 0) {
					return ((int)var__main_b[0]).ToString(cul);
				}
				return double.Parse(Other.SubString(var__main_codes, (int)((var__main_z == "")? 0 : double.Parse(var__main_z, cul)), 3), cul).ToString(cul);
			}catch(Exception e){ this.ShowError(e, "_main_u2m");return "";}
		}
		/// <summary>
		/// Returns w3 when w1 and w2 match under CompareEqual, where an empty string and "0" count
		/// as equal; otherwise returns w4.
		/// </summary>
		string __main_iif(string var__main_w1, string var__main_w2, string var__main_w3, string var__main_w4){
			try {
				if (((CompareEqual(var__main_w1,var__main_w2)))) {
					return var__main_w3;
				}
				return var__main_w4;
			}catch(Exception e){ this.ShowError(e, "_main_iif");return "";}
		}
		/// <summary>
		/// Loads the collector data form from the PC data folder. INKASENT.ODB holds a 16-byte
		/// name, each byte turned into a character by __main_zamienutf, and a 6-character password
		/// at offset 41. NRRACH.ODB holds a five-character number at offset 0 and a one-character
		/// suffix at offset 6; without that file the two number fields are hidden.
		/// </summary>
		string __main_form2_show(){
			string var__main_s1 = "";
			try {
				var__main_s = var__main_katpc  + "\\INKASENT.ODB";
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					htStreams.Add("_main_fxx",new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_s), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));	
					var__main_s1 = "0";
					__main_tnazwa.Text = ""; 
					// The name field is rebuilt byte by byte from positions 0 to 15.
					while (((var__main_s1 == "")? 0 : double.Parse(var__main_s1, cul)) < 16) {
						__main_tnazwa.Text = __main_tnazwa.Text + __main_zamienutf(Other.GetByte((CStreamRandom)htStreams["_main_fxx"], (long)((var__main_s1 == "")? 0 : double.Parse(var__main_s1, cul))).ToString(cul));
						var__main_s1 = (((var__main_s1 == "")? 0 : double.Parse(var__main_s1, cul)) + 1).ToString(cul);
					}
					__main_thaslo.Text = Other.GetString((CStreamRandom)htStreams["_main_fxx"], 41, 6);
					if (__main_thaslo.Text[0] == ' ') {
						__main_thaslo.Text = " ";
					}
					if (htStreams.Contains("_main_fxx")) {((Dbasic.IStream)htStreams["_main_fxx"]).Close();htStreams.Remove("_main_fxx");GC.Collect();}
				}else {
					MessageBox.Show("Brak pliku " + var__main_s,"", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				}
				// Offsets 0 to 4 and 6 match the layout __main_zapiszink writes: five digits, a
				// tab at position 5, then the suffix.
				var__main_s = var__main_katpc  + "\\NRRACH.ODB";
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					htStreams.Add("_main_fxx",new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_s), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));	
					__main_tnr1.Text = Other.GetString((CStreamRandom)htStreams["_main_fxx"], 0, 5); 
					__main_tnr2.Text = Other.GetString((CStreamRandom)htStreams["_main_fxx"], 6, 1); 
					if (htStreams.Contains("_main_fxx")) {((Dbasic.IStream)htStreams["_main_fxx"]).Close();htStreams.Remove("_main_fxx");GC.Collect();}
				}else {
					this.__main_tnr1.Visible = false;
					this.__main_tnr2.Visible = false;
				}
				return "";
			}catch(Exception e){ this.ShowError(e, "_main_form2_show");return "";}
		}
		/// <summary>
		/// Writes the form fields back in the layouts that __main_form2_show reads. INKASENT.ODB is
		/// created if it is missing; NRRACH.ODB is updated only when it already exists.
		/// </summary>
		string __main_zapiszink(){
			string var__main_i = "";
			try {
				var__main_s = var__main_katpc  + "\\INKASENT.ODB";
				htStreams.Add("_main_fxx",new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_s), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));	
				var__main_i = "0";
				// The padding makes sure at least 16 characters exist to write, so short names are
				// filled with spaces; the padding also stays in the text box.
				__main_tnazwa.Text = __main_tnazwa.Text  + "                          ";
				while (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) < 16) {
					((CStreamRandom)htStreams["_main_fxx"]).Seek((long)((var__main_i == "")? 0 : double.Parse(var__main_i, cul)), System.IO.SeekOrigin.Begin);
					((CStreamRandom)htStreams["_main_fxx"]).WriteByte((byte)double.Parse(__main_u2m(Other.SubString(__main_tnazwa.Text, (int)((var__main_i == "")? 0 : double.Parse(var__main_i, cul)), 1)), cul));
					var__main_i = (((var__main_i == "")? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
				}
				// The password is padded and then cut to exactly 6 characters before it is written
				// at offset 41.
				__main_thaslo.Text = Other.SubString(__main_thaslo.Text + "      ", 0, 6);
				Other.Put( ((CStreamRandom)htStreams["_main_fxx"]), 41,__main_thaslo.Text);
				// Closed and removed before NRRACH.ODB is opened under the same key. The catch
				// block also closes and removes the key, so a failed save leaves neither the file
				// open nor the key taken.
				if (htStreams.Contains("_main_fxx")) {((Dbasic.IStream)htStreams["_main_fxx"]).Close();htStreams.Remove("_main_fxx");GC.Collect();}
				var__main_s = var__main_katpc  + "\\NRRACH.ODB";
				if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_s))) {
					htStreams.Add("_main_fxx",new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_s), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));	
					// The number is stored as five digits with leading zeros, then a tab, then the
					// suffix. For example, 42 and "A" give "00042\tA". Text that is not numeric
					// makes double.Parse throw; the file is closed and ShowError reports it.
					var__main_s = ((int)double.Parse(__main_tnr1.Text, cul)).ToString("D5", cul) + '\t' + __main_tnr2.Text;
					Other.Put(((CStreamRandom)htStreams["_main_fxx"]), 0,var__main_s);
					if (htStreams.Contains("_main_fxx")) {((Dbasic.IStream)htStreams["_main_fxx"]).Close();htStreams.Remove("_main_fxx");GC.Collect();}
				}return "";
			}catch(Exception e){ if (htStreams.Contains("_main_fxx")) {((Dbasic.IStream)htStreams["_main_fxx"]).Close();htStreams.Remove("_main_fxx");} this.ShowError(e, "_main_zapiszink");return "";}
		}
		/// <summary>
		/// Re-reads the device folder list when ActiveSync is chosen on the options form, first
		/// connecting when the program started in card-reader mode and has no connection yet.
		/// </summary>
		string __main_radiobtn1_click(){
			try {
				if (__main_rapi == null) {
					__main_laczas();
				}
				__main_odczytfolders();return "";
			}catch(Exception e){ this.ShowError(e, "_main_radiobtn1_click");return "";}
		}
		/// <summary>
		/// Registers each handler in htSubs under its own name, sets the screen size and icon, then
		/// builds the collector data form (form2), the options form (form3) and the main form
		/// (form1). Each control is created for this instance, named, placed, added to its form and
		/// registered in htControls under the same name; htControls.Add throws on a repeated name.
		/// </summary>
		void initialize() {
			htSubs.Add("__main_radiobtn1_click",new b4p.del0(__main_radiobtn1_click));
			htSubs.Add("__main_zapiszink",new b4p.del0(__main_zapiszink));
			htSubs.Add("__main_form2_show",new b4p.del0(__main_form2_show));
			htSubs.Add("__main_u2m",new b4p.del1(__main_u2m));
			htSubs.Add("__main_zamienutf",new b4p.del1(__main_zamienutf));
			htSubs.Add("__main_combobox1_selectionchanged",new b4p.del2(__main_combobox1_selectionchanged));
			htSubs.Add("__main_b5opcje_click",new b4p.del0(__main_b5opcje_click));
			htSubs.Add("__main_button7_click",new b4p.del0(__main_button7_click));
			htSubs.Add("__main_taknie",new b4p.del1(__main_taknie));
			htSubs.Add("__main_trans1_keypress",new b4p.del1(__main_trans1_keypress));
			htSubs.Add("__main_trans4_click",new b4p.del0(__main_trans4_click));
			htSubs.Add("__main_bzapisz_click",new b4p.del0(__main_bzapisz_click));
			htSubs.Add("__main_trans3_click",new b4p.del0(__main_trans3_click));
			htSubs.Add("__main_mexist4",new b4p.del1(__main_mexist4));
			htSubs.Add("__main_mexist3",new b4p.del1(__main_mexist3));
			htSubs.Add("__main_mexist",new b4p.del1(__main_mexist));
			htSubs.Add("__main_mexist2",new b4p.del1(__main_mexist2));
			htSubs.Add("__main_trans2_click",new b4p.del0(__main_trans2_click));
			htSubs.Add("__main_trans1_click",new b4p.del0(__main_trans1_click));
			htSubs.Add("__main_myinfo",new b4p.del1(__main_myinfo));
			htSubs.Add("__main_laczas",new b4p.del0(__main_laczas));
			htSubs.Add("__main_ustawfocus",new b4p.del0(__main_ustawfocus));
			htSubs.Add("__main_odczytfolders",new b4p.del0(__main_odczytfolders));
			htSubs.Add("__main_app_start",new b4p.del0(__main_app_start));
			
			screenX = 300;
			screenY = 448;
			icon = "BOAT53.ICO";
			// The form background is opaque blue (ARGB -16776961) and is also painted into the
			// form's drawing surface.
			__main_form2 = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__main_form2.name = "__main_form2";
			__main_form2.Text = "Dane inkasenta";
			__main_form2.BackColor = Color.FromArgb(-16776961);
			__main_form2.graphics.FillRectangle(new SolidBrush(__main_form2.BackColor), 0, 0, __main_form2.Width, __main_form2.Height);
			__main_form2.AddEvents();
			htControls.Add("__main_form2", __main_form2);
			// Collector name field; its default text is replaced when the form loads from
			// INKASENT.ODB.
			__main_tnazwa = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tnazwa.name = "__main_tnazwa";
			__main_tnazwa.Left = 65;
			__main_tnazwa.Top = 5;
			__main_tnazwa.Width = 230;
			__main_tnazwa.Text = "Przykładowy Inkasent";
			__main_tnazwa.BackColor = Color.FromArgb(-1);
			__main_tnazwa.ForeColor = Color.FromArgb(-16777216);
			__main_tnazwa.Enabled = true;
			__main_tnazwa.Visible = true;
			__main_tnazwa.Height = 35;
			__main_tnazwa.Font = new Font(__main_tnazwa.Font.Name, 14, __main_tnazwa.Font.Style);
			__main_tnazwa.multiline = false;
			__main_tnazwa.AddEvents();
			__main_form2.Controls.Add(__main_tnazwa);
			htControls.Add("__main_tnazwa", __main_tnazwa);
			__main_thaslo = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_thaslo.name = "__main_thaslo";
			__main_thaslo.Left = 65;
			__main_thaslo.Top = 50;
			__main_thaslo.Width = 95;
			__main_thaslo.Text = "";
			__main_thaslo.BackColor = Color.FromArgb(-1);
			__main_thaslo.ForeColor = Color.FromArgb(-16777216);
			__main_thaslo.Enabled = true;
			__main_thaslo.Visible = true;
			__main_thaslo.Height = 35;
			__main_thaslo.Font = new Font(__main_thaslo.Font.Name, 14, __main_thaslo.Font.Style);
			__main_thaslo.multiline = false;
			__main_thaslo.AddEvents();
			__main_form2.Controls.Add(__main_thaslo);
			htControls.Add("__main_thaslo", __main_thaslo);
			__main_tnr1 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tnr1.name = "__main_tnr1";
			__main_tnr1.Left = 65;
			__main_tnr1.Top = 95;
			__main_tnr1.Width = 95;
			__main_tnr1.Text = "";
			__main_tnr1.BackColor = Color.FromArgb(-1);
			__main_tnr1.ForeColor = Color.FromArgb(-16777216);
			__main_tnr1.Enabled = true;
			__main_tnr1.Visible = true;
			__main_tnr1.Height = 35;
			__main_tnr1.Font = new Font(__main_tnr1.Font.Name, 14, __main_tnr1.Font.Style);
			__main_tnr1.multiline = false;
			__main_tnr1.AddEvents();
			__main_form2.Controls.Add(__main_tnr1);
			htControls.Add("__main_tnr1", __main_tnr1);
			__main_tnr2 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tnr2.name = "__main_tnr2";
			__main_tnr2.Left = 175;
			__main_tnr2.Top = 95;
			__main_tnr2.Width = 25;
			__main_tnr2.Text = "";
			__main_tnr2.BackColor = Color.FromArgb(-1);
			__main_tnr2.ForeColor = Color.FromArgb(-16777216);
			__main_tnr2.Enabled = true;
			__main_tnr2.Visible = true;
			__main_tnr2.Height = 35;
			__main_tnr2.Font = new Font(__main_tnr2.Font.Name, 14, __main_tnr2.Font.Style);
			__main_tnr2.multiline = false;
			__main_tnr2.AddEvents();
			__main_form2.Controls.Add(__main_tnr2);
			htControls.Add("__main_tnr2", __main_tnr2);
			__main_bzapisz = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_bzapisz.name = "__main_bzapisz";
			__main_bzapisz.Left = 45;
			__main_bzapisz.Top = 185;
			__main_bzapisz.Width = 215;
			__main_bzapisz.Height = 70;
			__main_bzapisz.Text = "Zapisz i wyślij";
			__main_bzapisz.BackColor = Color.FromArgb(-8388544);
			__main_bzapisz.ForeColor = Color.FromArgb(-1);
			__main_bzapisz.Enabled = true;
			__main_bzapisz.Visible = true;
			__main_bzapisz.Font = new Font(__main_bzapisz.Font.Name, 14, __main_bzapisz.Font.Style);
			__main_bzapisz.AddEvents();
			__main_form2.Controls.Add(__main_bzapisz);
			htControls.Add("__main_bzapisz", __main_bzapisz);
			__main_label6 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label6.name = "__main_label6";
			__main_label6.Left = 160;
			__main_label6.Top = 100;
			__main_label6.Width = 20;
			__main_label6.Height = 25;
			__main_label6.Text = "/";
			__main_label6.BackColor = Color.FromArgb(-16776961);
			__main_label6.ForeColor = Color.FromArgb(-1);
			__main_label6.MyEnabled = true;
			__main_label6.Visible = true;
			__main_label6.Transparent = false;
			__main_label6.Font = new Font(__main_label6.Font.Name, 14, __main_label6.Font.Style);
			__main_form2.Controls.Add(__main_label6);
			htControls.Add("__main_label6", __main_label6);
			__main_label5 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label5.name = "__main_label5";
			__main_label5.Left = 10;
			__main_label5.Top = 100;
			__main_label5.Width = 55;
			__main_label5.Height = 25;
			__main_label5.Text = "Nr FV:";
			__main_label5.BackColor = Color.FromArgb(-16776961);
			__main_label5.ForeColor = Color.FromArgb(-1);
			__main_label5.MyEnabled = true;
			__main_label5.Visible = true;
			__main_label5.Transparent = false;
			__main_label5.Font = new Font(__main_label5.Font.Name, 12, __main_label5.Font.Style);
			__main_form2.Controls.Add(__main_label5);
			htControls.Add("__main_label5", __main_label5);
			__main_lhaslo = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_lhaslo.name = "__main_lhaslo";
			__main_lhaslo.Left = 10;
			__main_lhaslo.Top = 55;
			__main_lhaslo.Width = 55;
			__main_lhaslo.Height = 25;
			__main_lhaslo.Text = "Hasło:";
			__main_lhaslo.BackColor = Color.FromArgb(-16776961);
			__main_lhaslo.ForeColor = Color.FromArgb(-1);
			__main_lhaslo.MyEnabled = true;
			__main_lhaslo.Visible = true;
			__main_lhaslo.Transparent = false;
			__main_lhaslo.Font = new Font(__main_lhaslo.Font.Name, 12, __main_lhaslo.Font.Style);
			__main_form2.Controls.Add(__main_lhaslo);
			htControls.Add("__main_lhaslo", __main_lhaslo);
			__main_lnazwa = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_lnazwa.name = "__main_lnazwa";
			__main_lnazwa.Left = 5;
			__main_lnazwa.Top = 10;
			__main_lnazwa.Width = 65;
			__main_lnazwa.Height = 25;
			__main_lnazwa.Text = "Nazwa:";
			__main_lnazwa.BackColor = Color.FromArgb(-16776961);
			__main_lnazwa.ForeColor = Color.FromArgb(-1);
			__main_lnazwa.MyEnabled = true;
			__main_lnazwa.Visible = true;
			__main_lnazwa.Transparent = false;
			__main_lnazwa.Font = new Font(__main_lnazwa.Font.Name, 12, __main_lnazwa.Font.Style);
			__main_form2.Controls.Add(__main_lnazwa);
			htControls.Add("__main_lnazwa", __main_lnazwa);
			// Options form: mode radio buttons, device folder combo, card path and PC data folder,
			// saved by __main_button7_click.
			__main_form3 = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__main_form3.name = "__main_form3";
			__main_form3.Text = "Ustawienia transmisji";
			__main_form3.BackColor = Color.FromArgb(-16776961);
			__main_form3.graphics.FillRectangle(new SolidBrush(__main_form3.BackColor), 0, 0, __main_form3.Width, __main_form3.Height);
			__main_form3.AddEvents();
			htControls.Add("__main_form3", __main_form3);
			__main_label15 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label15.name = "__main_label15";
			__main_label15.Left = 30;
			__main_label15.Top = 120;
			__main_label15.Width = 60;
			__main_label15.Height = 25;
			__main_label15.Text = "Folder:";
			__main_label15.BackColor = Color.FromArgb(-16776961);
			__main_label15.ForeColor = Color.FromArgb(-1);
			__main_label15.MyEnabled = true;
			__main_label15.Visible = true;
			__main_label15.Transparent = false;
			__main_label15.Font = new Font(__main_label15.Font.Name, 12, __main_label15.Font.Style);
			__main_form3.Controls.Add(__main_label15);
			htControls.Add("__main_label15", __main_label15);
			__main_lfolder = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_lfolder.name = "__main_lfolder";
			__main_lfolder.Left = 95;
			__main_lfolder.Top = 120;
			__main_lfolder.Width = 200;
			__main_lfolder.Height = 25;
			__main_lfolder.Text = ".........";
			__main_lfolder.BackColor = Color.FromArgb(-16776961);
			__main_lfolder.ForeColor = Color.FromArgb(-1);
			__main_lfolder.MyEnabled = true;
			__main_lfolder.Visible = true;
			__main_lfolder.Transparent = false;
			__main_lfolder.Font = new Font(__main_lfolder.Font.Name, 12, __main_lfolder.Font.Style);
			__main_form3.Controls.Add(__main_lfolder);
			htControls.Add("__main_lfolder", __main_lfolder);
			__main_combobox1 = new Dbasic.EnhancedControls.CEnhancedCombo(this);
			__main_combobox1.name = "__main_combobox1";
			__main_combobox1.Left = 30;
			__main_combobox1.Top = 80;
			__main_combobox1.Width = 260;
			__main_combobox1.Height = 30;
			__main_combobox1.Text = "";
			__main_combobox1.BackColor = Color.FromArgb(-1);
			__main_combobox1.ForeColor = Color.FromArgb(-16777216);
			__main_combobox1.Enabled = true;
			__main_combobox1.Visible = true;
			__main_combobox1.Font = new Font(__main_combobox1.Font.Name, 12, __main_combobox1.Font.Style);
			__main_form3.Controls.Add(__main_combobox1);
			htControls.Add("__main_combobox1", __main_combobox1);
			__main_combobox1.AddEvents();
			// PC data folder field, filled at start-up and read back when the options are saved.
			__main_textbox8 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_textbox8.name = "__main_textbox8";
			__main_textbox8.Left = 10;
			__main_textbox8.Top = 320;
			__main_textbox8.Width = 280;
			__main_textbox8.Text = "";
			__main_textbox8.BackColor = Color.FromArgb(-1);
			__main_textbox8.ForeColor = Color.FromArgb(-16777216);
			__main_textbox8.Enabled = true;
			__main_textbox8.Visible = true;
			__main_textbox8.Height = 30;
			__main_textbox8.Font = new Font(__main_textbox8.Font.Name, 12, __main_textbox8.Font.Style);
			__main_textbox8.multiline = false;
			__main_textbox8.AddEvents();
			__main_form3.Controls.Add(__main_textbox8);
			htControls.Add("__main_textbox8", __main_textbox8);
			__main_label11 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label11.name = "__main_label11";
			__main_label11.Left = 10;
			__main_label11.Top = 295;
			__main_label11.Width = 285;
			__main_label11.Height = 25;
			__main_label11.Text = "Folder danych na PC: (C:\\WODA\\PSION)";
			__main_label11.BackColor = Color.FromArgb(-16776961);
			__main_label11.ForeColor = Color.FromArgb(-1);
			__main_label11.MyEnabled = true;
			__main_label11.Visible = true;
			__main_label11.Transparent = false;
			__main_label11.Font = new Font(__main_label11.Font.Name, 11, __main_label11.Font.Style);
			__main_form3.Controls.Add(__main_label11);
			htControls.Add("__main_label11", __main_label11);
			__main_button7 = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_button7.name = "__main_button7";
			__main_button7.Left = 40;
			__main_button7.Top = 370;
			__main_button7.Width = 220;
			__main_button7.Height = 55;
			__main_button7.Text = "Zapisz ustawienia";
			__main_button7.BackColor = Color.FromArgb(-8388544);
			__main_button7.ForeColor = Color.FromArgb(-1);
			__main_button7.Enabled = true;
			__main_button7.Visible = true;
			__main_button7.Font = new Font(__main_button7.Font.Name, 16, __main_button7.Font.Style);
			__main_button7.AddEvents();
			__main_form3.Controls.Add(__main_button7);
			htControls.Add("__main_button7", __main_button7);
			// Card-reader path field, filled by __main_b5opcje_click from var__main_katdev2.
			__main_textbox7 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_textbox7.name = "__main_textbox7";
			__main_textbox7.Left = 30;
			__main_textbox7.Top = 195;
			__main_textbox7.Width = 260;
			__main_textbox7.Text = "";
			__main_textbox7.BackColor = Color.FromArgb(-1);
			__main_textbox7.ForeColor = Color.FromArgb(-16777216);
			__main_textbox7.Enabled = true;
			__main_textbox7.Visible = true;
			__main_textbox7.Height = 30;
			__main_textbox7.Font = new Font(__main_textbox7.Font.Name, 12, __main_textbox7.Font.Style);
			__main_textbox7.multiline = false;
			__main_textbox7.AddEvents();
			__main_form3.Controls.Add(__main_textbox7);
			htControls.Add("__main_textbox7", __main_textbox7);
			__main_radiobtn2 = new Dbasic.EnhancedControls.CEnhancedRadioBtn(this);
			__main_radiobtn2.name = "__main_radiobtn2";
			__main_radiobtn2.Left = 10;
			__main_radiobtn2.Top = 165;
			__main_radiobtn2.Width = 280;
			__main_radiobtn2.Height = 25;
			__main_radiobtn2.Text = "Czytnik kart (np. G:\\)";
			__main_radiobtn2.BackColor = Color.FromArgb(-16776961);
			__main_radiobtn2.ForeColor = Color.FromArgb(-1);
			__main_radiobtn2.Enabled = true;
			__main_radiobtn2.Visible = true;
			__main_radiobtn2.Checked = false;
			__main_radiobtn2.Font = new Font(__main_radiobtn2.Font.Name, 12, __main_radiobtn2.Font.Style);
			__main_radiobtn2.AddEvents();
			__main_form3.Controls.Add(__main_radiobtn2);
			htControls.Add("__main_radiobtn2", __main_radiobtn2);
			// Connected-mode choice; its click handler connects if needed and re-reads the device
			// folders.
			__main_radiobtn1 = new Dbasic.EnhancedControls.CEnhancedRadioBtn(this);
			__main_radiobtn1.name = "__main_radiobtn1";
			__main_radiobtn1.Left = 10;
			__main_radiobtn1.Top = 50;
			__main_radiobtn1.Width = 285;
			__main_radiobtn1.Height = 25;
			__main_radiobtn1.Text = "ActiveSync (\\SD-MMCard lub \\WODA)";
			__main_radiobtn1.BackColor = Color.FromArgb(-16776961);
			__main_radiobtn1.ForeColor = Color.FromArgb(-1);
			__main_radiobtn1.Enabled = true;
			__main_radiobtn1.Visible = true;
			__main_radiobtn1.Checked = false;
			__main_radiobtn1.Font = new Font(__main_radiobtn1.Font.Name, 11, __main_radiobtn1.Font.Style);
			__main_radiobtn1.AddEvents();
			__main_form3.Controls.Add(__main_radiobtn1);
			htControls.Add("__main_radiobtn1", __main_radiobtn1);
			// Main form, shown first by __main_app_start; the message loop runs on it.
			__main_form1 = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__main_form1.name = "__main_form1";
			__main_form1.Text = "WorkCE ";
			__main_form1.BackColor = Color.FromArgb(-16776961);
			__main_form1.graphics.FillRectangle(new SolidBrush(__main_form1.BackColor), 0, 0, __main_form1.Width, __main_form1.Height);
			__main_form1.AddEvents();
			htControls.Add("__main_form1", __main_form1);
			__main_lhelp1 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_lhelp1.name = "__main_lhelp1";
			__main_lhelp1.Left = 5;
			__main_lhelp1.Top = 270;
			__main_lhelp1.Width = 285;
			__main_lhelp1.Height = 50;
			__main_lhelp1.Text = "";
			__main_lhelp1.BackColor = Color.FromArgb(-16776961);
			__main_lhelp1.ForeColor = Color.FromArgb(-1);
			__main_lhelp1.MyEnabled = true;
			__main_lhelp1.Visible = true;
			__main_lhelp1.Transparent = false;
			__main_lhelp1.Font = new Font(__main_lhelp1.Font.Name, 11, __main_lhelp1.Font.Style);
			__main_form1.Controls.Add(__main_lhelp1);
			htControls.Add("__main_lhelp1", __main_lhelp1);
			__main_b5opcje = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_b5opcje.name = "__main_b5opcje";
			__main_b5opcje.Left = 190;
			__main_b5opcje.Top = 375;
			__main_b5opcje.Width = 95;
			__main_b5opcje.Height = 35;
			__main_b5opcje.Text = "5. Opcje";
			__main_b5opcje.BackColor = Color.FromArgb(-8388544);
			__main_b5opcje.ForeColor = Color.FromArgb(-1);
			__main_b5opcje.Enabled = true;
			__main_b5opcje.Visible = true;
			__main_b5opcje.Font = new Font(__main_b5opcje.Font.Name, 12, __main_b5opcje.Font.Style);
			__main_b5opcje.AddEvents();
			__main_form1.Controls.Add(__main_b5opcje);
			htControls.Add("__main_b5opcje", __main_b5opcje);
			// The list is registered under the same name string that the transfer methods pass to
			// Other.FileSearch.
			__main_alfiles = new System.Collections.ArrayList();htControls.Add("__main_alfiles", __main_alfiles);
			__main_lhelp = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_lhelp.name = "__main_lhelp";
			__main_lhelp.Left = 5;
			__main_lhelp.Top = 330;
			__main_lhelp.Width = 285;
			__main_lhelp.Height = 40;
			__main_lhelp.Text = "";
			__main_lhelp.BackColor = Color.FromArgb(-16776961);
			__main_lhelp.ForeColor = Color.FromArgb(-1);
			__main_lhelp.MyEnabled = true;
			__main_lhelp.Visible = true;
			__main_lhelp.Transparent = false;
			__main_lhelp.Font = new Font(__main_lhelp.Font.Name, 11, __main_lhelp.Font.Style);
			__main_form1.Controls.Add(__main_lhelp);
			htControls.Add("__main_lhelp", __main_lhelp);
			__main_label1 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label1.name = "__main_label1";
			__main_label1.Left = 10;
			__main_label1.Top = 10;
			__main_label1.Width = 280;
			__main_label1.Height = 35;
			__main_label1.Text = " Transmisja przez ActiveSync";
			__main_label1.BackColor = Color.FromArgb(-16776961);
			__main_label1.ForeColor = Color.FromArgb(-1);
			__main_label1.MyEnabled = true;
			__main_label1.Visible = true;
			__main_label1.Transparent = false;
			__main_label1.Font = new Font(__main_label1.Font.Name, 13, __main_label1.Font.Style);
			__main_form1.Controls.Add(__main_label1);
			htControls.Add("__main_label1", __main_label1);
			// The numbered main buttons match the digit keys handled in __main_trans1_keypress.
			__main_trans4 = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_trans4.name = "__main_trans4";
			__main_trans4.Left = 10;
			__main_trans4.Top = 215;
			__main_trans4.Width = 280;
			__main_trans4.Height = 50;
			__main_trans4.Text = "4. Wyślij  INKAS PC -> PDA ";
			__main_trans4.BackColor = Color.FromArgb(-8388544);
			__main_trans4.ForeColor = Color.FromArgb(-1);
			__main_trans4.Enabled = true;
			__main_trans4.Visible = true;
			__main_trans4.Font = new Font(__main_trans4.Font.Name, 14, __main_trans4.Font.Style);
			__main_trans4.AddEvents();
			__main_form1.Controls.Add(__main_trans4);
			htControls.Add("__main_trans4", __main_trans4);
			__main_trans3 = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_trans3.name = "__main_trans3";
			__main_trans3.Left = 10;
			__main_trans3.Top = 160;
			__main_trans3.Width = 280;
			__main_trans3.Height = 50;
			__main_trans3.Text = "3. Wyślij cennik  PC -> PDA";
			__main_trans3.BackColor = Color.FromArgb(-8388544);
			__main_trans3.ForeColor = Color.FromArgb(-1);
			__main_trans3.Enabled = true;
			__main_trans3.Visible = true;
			__main_trans3.Font = new Font(__main_trans3.Font.Name, 14, __main_trans3.Font.Style);
			__main_trans3.AddEvents();
			__main_form1.Controls.Add(__main_trans3);
			htControls.Add("__main_trans3", __main_trans3);
			__main_trans2 = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_trans2.name = "__main_trans2";
			__main_trans2.Left = 10;
			__main_trans2.Top = 105;
			__main_trans2.Width = 280;
			__main_trans2.Height = 50;
			__main_trans2.Text = " 2. Wyślij dane     PC -> PDA";
			__main_trans2.BackColor = Color.FromArgb(-8388544);
			__main_trans2.ForeColor = Color.FromArgb(-1);
			__main_trans2.Enabled = true;
			__main_trans2.Visible = true;
			__main_trans2.Font = new Font(__main_trans2.Font.Name, 14, __main_trans2.Font.Style);
			__main_trans2.AddEvents();
			__main_form1.Controls.Add(__main_trans2);
			htControls.Add("__main_trans2", __main_trans2);
			__main_trans1 = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_trans1.name = "__main_trans1";
			__main_trans1.Left = 10;
			__main_trans1.Top = 50;
			__main_trans1.Width = 280;
			__main_trans1.Height = 50;
			__main_trans1.Text = "1. Odbierz dane PDA -> PC";
			__main_trans1.BackColor = Color.FromArgb(-8388544);
			__main_trans1.ForeColor = Color.FromArgb(-1);
			__main_trans1.Enabled = true;
			__main_trans1.Visible = true;
			__main_trans1.Font = new Font(__main_trans1.Font.Name, 14, __main_trans1.Font.Style);
			__main_trans1.AddEvents();
			__main_form1.Controls.Add(__main_trans1);
			htControls.Add("__main_trans1", __main_trans1);
			__main_label2 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label2.name = "__main_label2";
			__main_label2.Left = 5;
			__main_label2.Top = 375;
			__main_label2.Width = 180;
			__main_label2.Height = 65;
			__main_label2.Text = "Serwis Przykładowy tel./fax 00 000-00-00  ** www.vendor.example **";
			__main_label2.BackColor = Color.FromArgb(-16744384);
			__main_label2.ForeColor = Color.FromArgb(-1);
			__main_label2.MyEnabled = true;
			__main_label2.Visible = true;
			__main_label2.Transparent = false;
			__main_label2.Font = new Font(__main_label2.Font.Name, 13, __main_label2.Font.Style);
			__main_form1.Controls.Add(__main_label2);
			htControls.Add("__main_label2", __main_label2);
		}
	}
}
