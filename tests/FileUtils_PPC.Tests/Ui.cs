using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display and Mono's registry: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileUtils_PPC.Tests
{
	/// <summary>
	/// Drives the program as a user would: a timer on the test's own thread answers, in order, the
	/// windows that each click opens, and records the text of every message box.
	/// </summary>
	public sealed class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>An answer returns false while its window is not ready yet.</summary>
		readonly Queue<KeyValuePair<bool, Func<Form, bool>>> answers = new Queue<KeyValuePair<bool, Func<Form, bool>>>();
		public readonly List<string> Messages = new List<string>();
		Form handled;

		public static string Device;

		/// <summary>
		/// Runs body on a thread of its own, with a new empty folder as the device's root.
		/// </summary>
		public static void Run(Action<Ui> body)
		{
			Device = Path.Combine(Path.GetTempPath(), "fu_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Device);
			FileUtils_PPC.Device.root = Device;
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				Ui ui = new Ui();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 20;
				timer.Tick += ui.Tick;
				timer.Start();
				try { body(ui); }
				catch (Exception e) { error = e; }
				timer.Stop();
				foreach (Form f in new ArrayList(Application.OpenForms))
					f.Dispose();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			bool ended = thread.Join(TimeSpan.FromMinutes(2));
			Directory.Delete(Device, true);
			Assert.True(ended, "the program did not come back");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>Creates and shows Form1 as Main does; its start message is answered.</summary>
		public Form1 Start()
		{
			Form1 form = new Form1();
			Answer(Reply("OK"));
			form.Show();
			Application.DoEvents();
			Messages.Clear();
			return form;
		}

		public void Answer(params Func<Form, bool>[] steps)
		{
			foreach (Func<Form, bool> step in steps)
				answers.Enqueue(new KeyValuePair<bool, Func<Form, bool>>(true, step));
		}

		/// <summary>An answer for the main window, given once no dialog is open.</summary>
		public void AnswerMain(Func<Form, bool> step)
		{
			answers.Enqueue(new KeyValuePair<bool, Func<Form, bool>>(false, step));
		}

		void Tick(object sender, EventArgs e)
		{
			Form top = null;
			foreach (Form f in Application.OpenForms)
				if (f.Visible && !f.IsDisposed)
					top = f;
			if (top == null || top == handled)
				return;
			bool message = top.GetType().Name == "MessageBoxForm";
			if (message && top.Text == "DEMO" && Text(top).StartsWith("This is a demo version"))
			{
				// The reminder that every seventh action brings
				handled = top;
				Messages.Add(Text(top));
				Click(top, "OK");
				return;
			}
			if (answers.Count == 0)
			{
				if (top.Modal)
				{
					handled = top;
					Messages.Add("unexpected: " + (message ? Text(top) : top.Text));
					Close(top);
				}
				return;
			}
			KeyValuePair<bool, Func<Form, bool>> next = answers.Peek();
			if (next.Key != top.Modal)
				return;
			if (message)
				Messages.Add(Text(top));
			handled = top;
			if (next.Value(top))
				answers.Dequeue();
			else
				handled = null;
		}

		static string Text(Form box)
		{
			return (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
		}

		static void Click(Form box, string button)
		{
			foreach (Button b in (Button[])box.GetType().GetField("buttons", Any).GetValue(box))
				if (b != null && b.Text == button)
					b.PerformClick();
		}

		/// <summary>Presses a message box's button (OK, Yes or No).</summary>
		public static Func<Form, bool> Reply(string button)
		{
			return box => { Click(box, button); return true; };
		}

		/// <summary>Any other window: act on it, then close it.</summary>
		public static Func<Form, bool> Do(Action<Form> act)
		{
			return dialog =>
			{
				act(dialog);
				Close(dialog);
				return true;
			};
		}

		/// <summary>FileBrowser: opens folder (relative to the device's root) and selects the files.</summary>
		public static Func<Form, bool> Files(string folder, params string[] names)
		{
			return InFolder(folder, dialog =>
			{
				foreach (ListViewItem item in Get<ListView>(dialog, "fileList").Items)
					item.Selected = Array.IndexOf(names, item.Text) >= 0;
			});
		}

		/// <summary>DirBrowser: selects the folder and the sub-folder choice.</summary>
		public static Func<Form, bool> Folder(string folder, bool subs)
		{
			return InFolder(folder, dialog => Get<CheckBox>(dialog, "checkSubFolders").Checked = subs);
		}

		/// <summary>FileSaver: the folder and the file name.</summary>
		public static Func<Form, bool> SaveAs(string folder, string name)
		{
			return InFolder(folder, dialog => Get<TextBox>(dialog, "txtFileName").Text = name);
		}

		/// <summary>
		/// Any of the three browsers: once its tree is filled, selects the folder, acts on the
		/// dialog and closes it.
		/// </summary>
		static Func<Form, bool> InFolder(string folder, Action<Form> act)
		{
			return dialog =>
			{
				if (!Select(dialog, folder))
					return false;
				act(dialog);
				Close(dialog);
				return true;
			};
		}

		/// <summary>
		/// Closes the window once this tick is over, so that a message box its Closing handler
		/// shows is answered by the next tick.
		/// </summary>
		public static void Close(Form dialog)
		{
			dialog.BeginInvoke(new MethodInvoker(dialog.Close));
		}

		static bool Select(Form dialog, string folder)
		{
			TreeView tree = Get<TreeView>(dialog, "dirTree");
			if (tree.Nodes.Count == 0 || !dialog.Created)
				return false;
			TreeNode node = tree.Nodes[0];
			foreach (string part in folder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				TreeNode found = null;
				foreach (TreeNode child in node.Nodes)
					if (child.Text == part)
						found = child;
				if (found == null)
					return false;
				node = found;
			}
			tree.SelectedNode = node;
			return true;
		}

		/// <summary>Clicks a check box or radio button as the stylus does.</summary>
		public static void Toggle(Control box)
		{
			Call(box, "OnClick", EventArgs.Empty);
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, Any).GetValue(owner);
		}

		public static object Call(object owner, string method, params object[] args)
		{
			return owner.GetType().GetMethod(method, Any).Invoke(owner, args);
		}

		/// <summary>Clicks one of Form1's ButtonEx buttons.</summary>
		public static void Press(Form1 form, string button)
		{
			Get<OpenNETCF.Windows.Forms.ButtonEx>(form, button).PerformClick();
		}

		/// <summary>The texts of one column of a list, top to bottom.</summary>
		public static string[] Rows(ListView list, int column)
		{
			string[] rows = new string[list.Items.Count];
			for (int i = 0; i < rows.Length; i++)
				rows[i] = list.Items[i].SubItems[column].Text;
			return rows;
		}

		public static string Write(string name, params byte[] bytes)
		{
			string path = Path.Combine(Device, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, bytes);
			return path;
		}
	}
}
