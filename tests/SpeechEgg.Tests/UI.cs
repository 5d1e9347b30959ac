using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace pelveRio.Tests
{
	/// <summary>
	/// Mono's Windows Forms belongs to the first thread that uses it, so every test runs its
	/// body on one STA thread, with the main window built as Program.Main builds it.
	/// </summary>
	internal static class UI
	{
		private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		static UI()
		{
			// The thread runs until the process ends; as a background thread it does not keep the
			// test host alive.
			Thread thread = new Thread(delegate()
			{
				Application.EnableVisualStyles();
				// This must come before any window is created, or Windows Forms throws.
				Application.SetCompatibleTextRenderingDefault(false);
				foreach (Action action in work.GetConsumingEnumerable())
				{
					action();
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
		}

		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEvent done = new ManualResetEvent(false))
			{
				work.Add(delegate()
				{
					// Errors are caught here so the loop survives a failing test; they are
					// rethrown on the test's thread below, with the original as the inner
					// exception.
					try { body(); }
					catch (Exception e) { error = e; }
					finally { done.Set(); }
				});
				// A body that never returns blocks this test and every later one.
				done.WaitOne();
			}
			if (error != null)
			{
				throw new Exception(error.Message, error);
			}
		}

		/// <summary>
		/// A new main window with an empty "New" canvas, shown as the program starts; the trial
		/// dialog it shows is closed and its texts kept in TrialDialog.
		/// </summary>
		public static mainForm NewForm(params string[] args)
		{
			mainForm form = new mainForm(args);
			// Show opens the trial dialog modally and only returns once it is closed.
			TrialDialog = ClosingDialogs(form.Show);
			return form;
		}

		public static List<string> TrialDialog;

		/// <summary>
		/// Runs an action that opens modal dialogs and closes each (with the button of that text,
		/// if there is one), returning their texts.
		/// </summary>
		public static List<string> ClosingDialogs(Action action, string button = null)
		{
			return ClosingDialogs(action, delegate(Form f)
			{
				Button b = findButton(f, button);
				if (b != null) b.PerformClick(); else f.Close();
			});
		}

		/// <summary>
		/// Runs an action that opens modal dialogs and lets answer close each, returning their texts.
		/// </summary>
		public static List<string> ClosingDialogs(Action action, Action<Form> answer)
		{
			List<string> seen = new List<string>();
			HashSet<Form> answered = new HashSet<Form>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			// Ticks still arrive while a modal dialog runs its own message loop on this thread.
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// the newest modal form is the one on top; answer it once the tick is over
				Form top = null;
				foreach (Form f in Application.OpenForms)
				{
					// The last modal form in OpenForms is taken as the one on top.
					if (f.Modal) top = f;
				}
				if (top != null && !answered.Contains(top))
				{
					// The form stays in the set until its answer runs, so later ticks don't answer
					// it twice; it is removed then, so a dialog shown again can be answered again.
					answered.Add(top);
					seen.Add(top.Text + ": " + string.Join(" ", collectTexts(top)));
					top.BeginInvoke((Action)delegate { answered.Remove(top); answer(top); });
				}
			};
			timer.Start();
			try
			{
				action();
				// This pumps answers still queued by BeginInvoke before the timer goes away.
				for (int i = 0; i < 5; i++)
				{
					Application.DoEvents();
				}
			}
			finally { timer.Dispose(); }
			return seen;
		}

		/// <summary>
		/// Answers Mono's file dialog with a file name.
		/// </summary>
		public static Action<Form> FileName(string path)
		{
			return delegate(Form f)
			{
				// The first editable combo box is taken as the file name field.
				ComboBox name = find<ComboBox>(f, delegate(ComboBox box) { return box.DropDownStyle == ComboBoxStyle.DropDown; });
				name.Text = path;
				findButton(f, f.Text.StartsWith("Save") ? "Save" : "Open").PerformClick();
			};
		}

		private static T find<T>(Control c, Predicate<T> match) where T : Control
		{
			foreach (Control child in c.Controls)
			{
				if (child is T && match((T)child)) return (T)child;
				T found = find<T>(child, match);
				if (found != null) return found;
			}
			return null;
		}

		public static Button findButton(Control c, string text)
		{
			// Ampersands are dropped so a mnemonic such as "&OK" matches "OK".
			return find<Button>(c, delegate(Button b) { return b.Text.Replace("&", "") == text; });
		}

		private static IEnumerable<string> collectTexts(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child.Text;
				foreach (string t in collectTexts(child)) yield return t;
			}
		}
	}
}
