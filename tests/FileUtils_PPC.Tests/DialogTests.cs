/*
 * Checks the four dialogs on their own, each shown with ShowDialog while Ui's timer answers the
 * windows queued with Answer, in the order they open. A browser answer waits until the dialog's
 * folder tree is filled, selects a folder relative to Ui.Device, sets the dialog's fields and
 * closes it. Message boxes are answered with Reply, and their text is recorded in ui.Messages.
 * Each test checks the DialogResult, the fields the dialog leaves for its caller, and any message
 * that a refused choice brings.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FileUtils_PPC.Tests
{
	public class DialogTests
	{
		/// <summary>
		/// FileInfo.FullName gives the absolute form, so paths that are relative or use other
		/// separators still compare equal.
		/// </summary>
		static string Full(string path)
		{
			return new FileInfo(path).FullName;
		}

		[Fact]
		public void FileBrowserReturnsTheSelectedFilesOnlyOnceOneIsSelected()
		{
			Ui.Run(ui =>
			{
				Ui.Write("docs/a.txt", 1);
				Ui.Write("docs/b.txt", 2);
				Ui.Write("docs/c.txt", 3);
				FileBrowser fb = new FileBrowser(false);
				// The first answer closes the browser with nothing selected, and OK dismisses the
				// message that brings. The dialog then gets a second answer with two of the three
				// files selected.
				ui.Answer(Ui.Files("docs"), Ui.Reply("OK"), Ui.Files("docs", "a.txt", "c.txt"));
				Assert.Equal(DialogResult.OK, fb.ShowDialog());
				Assert.Equal(new string[] { "No file selected" }, ui.Messages.ToArray());
				string[] files = Array.ConvertAll(fb.files, Full);
				// The returned files are sorted before comparing, so the test does not depend on
				// the order the dialog gives them.
				Array.Sort(files);
				Assert.Equal(new string[] { Path.Combine(Ui.Device, "docs/a.txt"), Path.Combine(Ui.Device, "docs/c.txt") }, files);
			});
		}

		[Fact]
		public void DirBrowserReturnsTheFolderAndTheSubFolderChoice()
		{
			Ui.Run(ui =>
			{
				Directory.CreateDirectory(Path.Combine(Ui.Device, "top/inner"));
				DirBrowser db = new DirBrowser();
				ui.Answer(Ui.Folder("top/inner", true));
				Assert.Equal(DialogResult.OK, db.ShowDialog());
				// TrimEnd drops a trailing slash, so the folder matches whether or not dir ends in
				// one.
				Assert.Equal(Path.Combine(Ui.Device, "top/inner"), new DirectoryInfo(db.dir).FullName.TrimEnd('/'));
				Assert.True(db.subs);
			});
		}

		[Fact]
		public void FileSaverRefusesAnEmptyName()
		{
			Ui.Run(ui =>
			{
				Directory.CreateDirectory(Path.Combine(Ui.Device, "out"));
				FileSaver fs = new FileSaver();
				// The empty name is refused with a message that OK dismisses, and then the same
				// dialog is answered again with a real name.
				ui.Answer(Ui.SaveAs("out", ""), Ui.Reply("OK"), Ui.SaveAs("out", "joined.bin"));
				Assert.Equal(DialogResult.OK, fs.ShowDialog());
				Assert.Equal(new string[] { "No file name entered" }, ui.Messages.ToArray());
				Assert.Equal(Path.Combine(Ui.Device, "out/joined.bin"), Full(fs.filepath));
			});
		}

		[Fact]
		public void RenameRulesReturnsTheChosenParts()
		{
			Ui.Run(ui =>
			{
				RenameRules rr = new RenameRules(new ArrayList(), null, false, false, false, false, false, false, false);
				ui.Answer(Ui.Do(d =>
				{
					Ui.Get<ComboBox>(d, "comboBox1").SelectedItem = "User text";
					Ui.Get<ComboBox>(d, "comboBox2").SelectedItem = "Serial nb";
					Ui.Get<ComboBox>(d, "comboBox4").SelectedIndex = 0;
					Ui.Get<TextBox>(d, "txtUserText").Text = "trip";
					Ui.Toggle(Ui.Get<CheckBox>(d, "checkRemSpace"));
					Ui.Toggle(Ui.Get<CheckBox>(d, "checkReplSpacewUS"));
					Ui.Toggle(Ui.Get<CheckBox>(d, "checkLowercase"));
				}));
				Assert.Equal(DialogResult.OK, rr.ShowDialog());
				Assert.Equal(new object[] { "User text", "Serial nb", "Filename", "NIL", "NIL", "NIL" }, rr.buildArrayList.ToArray());
				Assert.Equal("trip", rr.userText);
				// Space to _ turns remove spaces off; lowercase stays.
				Assert.False(rr.removeSpaces);
				Assert.True(rr.replaceSpaceUS);
				Assert.True(rr.lowercase);
				Assert.False(rr.uppercase);
			});
		}

		[Fact]
		public void TheCancelButtonReturnsCancelWithNothingFilled()
		{
			Ui.Run(ui =>
			{
				Ui.Write("docs/a.txt", 1);
				Func<Form, bool> cancel = Ui.Do(d => Ui.Get<Button>(d, "button1").PerformClick());
				FileBrowser fb = new FileBrowser(true);
				FileSaver fs = new FileSaver();
				DirBrowser db = new DirBrowser();
				ArrayList rules = new ArrayList();
				RenameRules rr = new RenameRules(rules, "", false, false, false, false, false, false, false);
				// FileSaver: an empty name refused first
				ui.Answer(cancel, Ui.SaveAs("", ""), Ui.Reply("OK"), cancel, cancel, cancel);
				// The queue is used in the order the dialogs open. The file browser takes the
				// first cancel. The saver takes the empty name, its OK and a cancel. The folder
				// dialog and the rules dialog take one cancel each.
				Assert.Equal(DialogResult.Cancel, fb.ShowDialog());
				Assert.Equal(DialogResult.Cancel, fs.ShowDialog());
				Assert.Equal(DialogResult.Cancel, db.ShowDialog());
				Assert.Equal(DialogResult.Cancel, rr.ShowDialog());
				Assert.Null(fb.files);
				// A cancelled FileSaver leaves filepath as an empty string, while the browsers
				// leave their results null.
				Assert.Equal("", fs.filepath);
				Assert.Null(db.dir);
				// A cancelled RenameRules adds nothing to the list it was given.
				Assert.Empty(rules);
				Assert.Equal(new string[] { "No file name entered" }, ui.Messages.ToArray());
			});
		}
	}
}
