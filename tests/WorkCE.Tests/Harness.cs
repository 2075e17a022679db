using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Timer = System.Windows.Forms.Timer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as Main does, with its settings naming temporary PC, card and device
/// folders, acts on it from a timer and answers its message boxes from another.
/// </summary>
sealed class Harness : IDisposable {
	public static readonly string ProgramDir = Application.StartupPath;
	public readonly string Root, Pc, Card, Device;
	/// <summary>The texts of the message boxes, in the order they were shown.</summary>
	public readonly List<string> Shown = new List<string>();
	/// <summary>Answers for the Yes/No boxes; Yes when none is left.</summary>
	public readonly Queue<string> Answers = new Queue<string>();
	public b4p Program;

	public Harness() {
		Root = Path.Combine(Path.GetTempPath(), "workce-" + Guid.NewGuid().ToString("N"));
		Pc = Path.Combine(Root, "pc");
		Card = Path.Combine(Root, "card");
		Device = Path.Combine(Root, "device");
		foreach (string dir in new[] { "pc/ZWR", "pc/WYD/ARCH", "card", "device" }) Directory.CreateDirectory(Path.Combine(Root, dir));
		File.Delete(Config);
	}

	public static string Config { get { return Path.Combine(ProgramDir, "workce.cfg"); } }

	public void Settings(string flags, string folders = "\\WODA  Main;\\SD-MMCard  Karta") {
		File.WriteAllLines(Config, new[] { folders, Card, flags, Pc });
	}

	/// <summary>Writes a file below one of the folders, creating its folder.</summary>
	public string Put(string folder, string name, string text = "data") {
		string path = Path.Combine(folder, name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	public static string[] Names(string folder) {
		return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
	}

	public T Control<T>(string name) { return (T)Program.htControls[name]; }

	public void Click(string name) {
		object control = Program.htControls[name];
		if (control is RadioButton) ((RadioButton)control).PerformClick();
		else ((Button)control).PerformClick();
	}

	public void Key(string name, char key) {
		typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control<Control>(name), new object[] { new KeyPressEventArgs(key) });
	}

	/// <summary>
	/// Runs the program until its main form closes; act runs once its message loop has started
	/// and then closes the main form, when it is still open.
	/// </summary>
	public void Start(Action act, bool connected = true) {
		Environment.SetEnvironmentVariable("RAPI_DEVICE", connected ? Device : null);
		Environment.CurrentDirectory = ProgramDir;
		ExceptionDispatchInfo failure = null;
		Timer answer = new Timer { Interval = 50 };
		answer.Tick += delegate { Answer(); };
		answer.Start();
		Timer acting = new Timer { Interval = 50 };
		acting.Tick += delegate {
			acting.Stop();
			Program = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
			try {
				act();
			} catch (Exception e) {
				failure = ExceptionDispatchInfo.Capture(e);
			}
			if (Program.mainForm != null && !Program.mainForm.IsDisposed) Program.mainForm.Close();
		};
		if (act != null) acting.Start();
		new b4p(new string[0]);
		// A program that closed before its message loop leaves its quit message behind.
		Application.DoEvents();
		Program = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
		answer.Dispose();
		acting.Dispose();
		if (failure != null) failure.Throw();
	}

	private void Answer() {
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (text == null || !form.Visible) continue;
			Shown.Add((string)text.GetValue(form));
			List<Button> buttons = form.Controls.OfType<Button>().ToList();
			string choice = buttons.Count == 1 ? buttons[0].Text : Answers.Count > 0 ? Answers.Dequeue() : "Yes";
			buttons.First(b => b.Text == choice).PerformClick();
		}
	}

	public void Dispose() {
		Environment.SetEnvironmentVariable("RAPI_DEVICE", null);
		File.Delete(Config);
		Directory.Delete(Root, true);
	}
}
