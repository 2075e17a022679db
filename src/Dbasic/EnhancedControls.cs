using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic {
	/// <summary>
	/// A control that joins its own events to the program's subs.
	/// </summary>
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}
}

namespace Dbasic.EnhancedControls {
	/// <summary>
	/// Joins control events to the subs in htSubs; a sub gets the event's values as text.
	/// </summary>
	internal static class RunTimeEvents {
		/// <summary>
		/// Joins each of the events that has a sub named &lt;control name&gt;_&lt;event&gt;.
		/// </summary>
		public static void AddEvents(b4p b, IEnhancedControl control, string name, params string[] eventNames) {
			foreach (string eventName in eventNames) {
				if (b.htSubs.ContainsKey(name + "_" + eventName)) control.AddRunTimeEvent(eventName, name + "_" + eventName);
			}
		}

		public static void Join(b4p b, Control control, string eventName, string subName) {
			switch (eventName.ToLower(b4p.cul)) {
				case "click":
					control.Click += delegate { Run(b, subName); };
					break;
				case "keypress":
					control.KeyPress += delegate(object sender, KeyPressEventArgs e) { Run(b, subName, e.KeyChar.ToString()); };
					break;
				case "selectionchanged":
					ComboBox combo = (ComboBox)control;
					combo.SelectedIndexChanged += delegate { Run(b, subName, combo.SelectedIndex.ToString(b4p.cul), Convert.ToString(combo.SelectedItem, b4p.cul)); };
					break;
				default:
					throw new ArgumentException("Unknown event " + eventName);
			}
		}

		public static void Run(b4p b, string subName, params object[] args) {
			((Delegate)b.htSubs[subName]).DynamicInvoke(args);
		}
	}

	/// <summary>
	/// Joins a named .NET event of any other object to a sub.
	/// </summary>
	public class CEnhancedObject {
		private b4p b;
		public Hashtable htShemotAzamim = new Hashtable();
		public CEnhancedObject(b4p b) { this.b = b; }

		public void AddRunTimeEvent(object obj, string name, string eventName, string subName) {
			EventInfo info = obj.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			info.AddEventHandler(obj, Delegate.CreateDelegate(info.EventHandlerType, new SubCall(b, subName), "Raise"));
		}

		private class SubCall {
			private b4p b;
			private string subName;
			public SubCall(b4p b, string subName) { this.b = b; this.subName = subName; }
			public void Raise(object sender, EventArgs e) { RunTimeEvents.Run(b, subName); }
		}
	}

	public class CEnhancedForm : Form, IEnhancedControl {
		private b4p b;
		private string showSub;
		public string name;
		/// <summary>
		/// Draws on the form's background.
		/// </summary>
		public Graphics graphics;

		public CEnhancedForm(b4p b) {
			this.b = b;
			ClientSize = new Size(b.screenX, b.screenY);
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
			FormClosing += delegate(object sender, FormClosingEventArgs e) {
				// Only the main form really closes; another form is hidden to be shown again.
				if (this != b.mainForm && !b.quitFlag) {
					e.Cancel = true;
					close();
				}
			};
			FormClosed += delegate {
				if (this == b.mainForm) b.CloseProgram();
			};
		}

		/// <summary>
		/// Shows the form in front of the main form and runs its show sub.
		/// </summary>
		public void show() {
			if (b.mainForm == null) b.mainForm = this;
			else if (this != b.mainForm) Owner = b.mainForm;
			Show();
			b.shownForm = this;
			if (showSub != null) RunTimeEvents.Run(b, showSub);
		}

		public void close() {
			Hide();
		}

		public void AddEvents() {
			RunTimeEvents.AddEvents(b, this, name, "show");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			if (eventName.ToLower(b4p.cul) == "show") showSub = subName;
			else RunTimeEvents.Join(b, this, eventName, subName);
		}
	}

	public class CEnhancedButton : Button, IEnhancedControl {
		private b4p b;
		public string name;
		public CEnhancedButton(b4p b) { this.b = b; }

		public void AddEvents() {
			RunTimeEvents.AddEvents(b, this, name, "click", "keypress");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			RunTimeEvents.Join(b, this, eventName, subName);
		}
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl {
		private b4p b;
		public string name;
		public CEnhancedTextBox(b4p b) { this.b = b; }

		public bool multiline { get { return Multiline; } set { Multiline = value; } }

		public void AddEvents() {
			RunTimeEvents.AddEvents(b, this, name, "keypress");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			RunTimeEvents.Join(b, this, eventName, subName);
		}
	}

	public class CEnhancedLabel : Label {
		public string name;
		public CEnhancedLabel(b4p b) { }

		public bool MyEnabled { get { return Enabled; } set { Enabled = value; } }

		/// <summary>
		/// A transparent label shows the form's background through it.
		/// </summary>
		public bool Transparent {
			get { return BackColor == Color.Transparent; }
			set { if (value) BackColor = Color.Transparent; }
		}
	}

	public class CEnhancedCombo : ComboBox, IEnhancedControl {
		private b4p b;
		public string name;
		public CEnhancedCombo(b4p b) { this.b = b; }

		public void AddEvents() {
			RunTimeEvents.AddEvents(b, this, name, "selectionchanged");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			RunTimeEvents.Join(b, this, eventName, subName);
		}
	}

	public class CEnhancedRadioBtn : RadioButton, IEnhancedControl {
		private b4p b;
		public string name;
		public CEnhancedRadioBtn(b4p b) { this.b = b; }

		public void AddEvents() {
			RunTimeEvents.AddEvents(b, this, name, "click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			RunTimeEvents.Join(b, this, eventName, subName);
		}
	}
}
