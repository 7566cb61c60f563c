/*
 * Starts the program through Form1's private static Main and checks the demo trial, whose first
 * start is kept as ticks in the per-user key Software\Classes\.jbfu under the value Action.
 * WithTrial puts that key into a chosen state before each test and restores the previous value
 * afterwards, even if the body throws. The main window is driven by an AnswerMain step that closes
 * it at the end, after which Main returns and the asserts run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace FileUtils_PPC.Tests
{
	public class StartTests
	{
		const string Key = @"Software\Classes\.jbfu";

		/// <summary>
		/// Runs the program's Main with the trial's key holding the given start (none: a first
		/// start), then puts back what the key held before.
		/// </summary>
		static void WithTrial(DateTime? started, Action body)
		{
			// This keeps what the key held before, so the finally block can restore it.
			object before = null;
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
				if (key != null)
					before = key.GetValue("Action");
			// Passing false means no error is raised when the key is absent.
			Registry.CurrentUser.DeleteSubKeyTree(Key, false);
			if (started != null)
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
					key.SetValue("Action", started.Value.Ticks.ToString());
			try
			{
				body();
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree(Key, false);
				if (before != null)
					using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
						key.SetValue("Action", before);
			}
		}

		static void Main()
		{
			// Main is private, so it is found by reflection and invoked with no instance and no
			// arguments. An exception inside it reaches the test wrapped in a
			// TargetInvocationException.
			typeof(Form1).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		[Fact]
		public void FirstStartRecordsTheDateAndHomeOpensEachTab()
		{
			WithTrial(null, () => Ui.Run(ui =>
			{
				List<string> tabs = new List<string>();
				List<string> opened = new List<string>();
				// This OK answers the first-start message.
				ui.Answer(Ui.Reply("OK"));
				// Runs once no modal window is open. It lists the tabs, opens each one through its
				// Home button, then exits through the File menu.
				ui.AnswerMain(form =>
				{
					foreach (TabPage page in Ui.Get<TabControl>(form, "tabControl1").TabPages)
						tabs.Add(page.Text);
					foreach (string tab in new string[] { "Merge", "Split", "Rename", "Replace", "LFConvert", "Compare", "ByteSwap" })
					{
						Ui.Press((Form1)form, "home" + tab);
						opened.Add(Ui.Get<TabControl>(form, "tabControl1").SelectedTab.Text);
					}
					Ui.Get<MenuItem>(form, "mnuFileExit").PerformClick();
					return true;
				});
				Main();
				Assert.Equal(new string[] { "This demo version will expire in 7 days" }, ui.Messages.ToArray());
				// The tab order differs from the order of the Home buttons: Replace comes last.
				Assert.Equal(new string[] { "Home", "Merge", "Split", "Rename", "LFConvert", "Compare", "ByteSwap", "Replace" }, tabs.ToArray());
				Assert.Equal(new string[] { "Merge", "Split", "Rename", "Replace", "LFConvert", "Compare", "ByteSwap" }, opened.ToArray());
				// The stored start must lie within the last minute.
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
					Assert.InRange(new DateTime(long.Parse((string)key.GetValue("Action"))), DateTime.Now.AddMinutes(-1), DateTime.Now);

				// The next start reads that date back.
				ui.Messages.Clear();
				ui.Answer(Ui.Reply("OK"));
				ui.AnswerMain(form => { form.Close(); return true; });
				Main();
				// The stored start is only moments old, so the days and hours read 6 and 23 and
				// only the minutes can vary.
				Assert.StartsWith("This demo version will expire in 6 days, 23 hours and ", ui.Messages[0]);
			}));
		}

		[Fact]
		public void AStartOverSevenDaysAfterTheFirstSaysExpiredAndExits()
		{
			// Seven days and one minute ago, just past the limit.
			WithTrial(DateTime.Now.AddDays(-7).AddMinutes(-1), () => Ui.Run(ui =>
			{
				ui.Answer(Ui.Reply("OK"));
				Main();
				Assert.Equal(new string[] { "This demo version has expired" }, ui.Messages.ToArray());
				// After the expired message, every form that is still listed has been disposed.
				foreach (Form form in Application.OpenForms)
					Assert.True(form.IsDisposed);
			}));
		}
	}
}
