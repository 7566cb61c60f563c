/*
 * Runs Rename, Replace, LFConvert, Compare and ByteSwap end to end on small files under the
 * temporary device root. Each test opens its tool from Home, adds files or a folder through
 * browser answers, and sets the tool's options on the form. It then presses Action with the
 * confirmation and completion replies queued in the order the message boxes come. The asserts read
 * the files back and check the list columns the form fills and the messages Ui recorded.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace FileUtils_PPC.Tests
{
	public class ToolTests
	{
		static string Read(string name)
		{
			return File.ReadAllText(Path.Combine(Ui.Device, name));
		}

		static string WriteText(string name, string text)
		{
			// ASCII gives one byte per character, so the files hold exactly the text given.
			return Ui.Write(name, Encoding.ASCII.GetBytes(text));
		}

		[Fact]
		public void RenameShowsTheNewNamesAndRenamesAllButAnExistingName()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeRename");
				WriteText("r/a.txt", "a");
				WriteText("r/b.txt", "b");
				WriteText("r/c.txt", "c");
				// This file already has the second new name, so exactly one rename has to fail.
				WriteText("r/NOTE1.TXT", "taken");
				foreach (string name in new string[] { "a.txt", "b.txt", "c.txt" })
				{
					ui.Answer(Ui.Files("r", name));
					Ui.Press(form, "renAddFile");
				}
				ListView list = Ui.Get<ListView>(form, "renListView");
				Assert.Equal(new string[] { "a.txt", "b.txt", "c.txt" }, Ui.Rows(list, 1));

				// The rule dialog is answered with user text, then a serial number, then the
				// extension, with uppercase turned on.
				ui.Answer(Ui.Do(d =>
				{
					Ui.Get<ComboBox>(d, "comboBox1").SelectedItem = "User text";
					Ui.Get<ComboBox>(d, "comboBox2").SelectedItem = "Serial nb";
					Ui.Get<ComboBox>(d, "comboBox3").SelectedItem = "Extension";
					Ui.Get<ComboBox>(d, "comboBox4").SelectedIndex = 0;
					Ui.Get<TextBox>(d, "txtUserText").Text = "note";
					Ui.Toggle(Ui.Get<CheckBox>(d, "checkUppercase"));
				}));
				Ui.Press(form, "renRules");
				// Serial numbers start at 0, and uppercase covers the extension too.
				Assert.Equal(new string[] { "NOTE0.TXT", "NOTE1.TXT", "NOTE2.TXT" }, Ui.Rows(list, 1));

				// Yes answers the confirmation and OK the report, so the report is the second
				// message.
				ui.Answer(Ui.Reply("Yes"), Ui.Reply("OK"));
				Ui.Press(form, "renAction");
				// Only b.txt fails, because NOTE1.TXT already exists. a and c are renamed, while
				// b.txt and the existing file keep their contents.
				Assert.Equal("Action completed with these errors:\n'b.txt' -> 'NOTE1.TXT'\n", ui.Messages[1]);
				Assert.Equal("a", Read("r/NOTE0.TXT"));
				Assert.Equal("b", Read("r/b.txt"));
				Assert.Equal("taken", Read("r/NOTE1.TXT"));
				Assert.Equal("c", Read("r/NOTE2.TXT"));
				Assert.False(File.Exists(Path.Combine(Ui.Device, "r/a.txt")));
			});
		}

		[Fact]
		public void ReplaceRewritesEachLineWithOrWithoutCase()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeReplace");
				Ui.Get<TextBox>(form, "s1").Text = "hello";
				Ui.Get<TextBox>(form, "r1").Text = "bye";
				Ui.Get<TextBox>(form, "s2").Text = "World";
				Ui.Get<TextBox>(form, "r2").Text = "Earth";
				CheckBox caseSensitive = Ui.Get<CheckBox>(form, "checkCaseSensitive");
				// Code page 28591 is Latin-1, so é is a single byte that is not valid UTF-8.
				Encoding latin1 = Encoding.GetEncoding(28591);
				// The same files are run twice: first with case sensitivity, then without.
				foreach (bool sensitive in new bool[] { true, false })
				{
					WriteText("t/one.txt", "Hello World\nhello world, hello\n");
					WriteText("t/two.txt", "HELLO there\n");
					// Not UTF-8, dos line ends and no line end at the close: only the text changes.
					string three = Ui.Write("t/three.txt", latin1.GetBytes("\u00E9hello\r\nWorld"));
					// This adds the folder t without its sub-folders.
					ui.Answer(Ui.Folder("t", false));
					Ui.Press(form, "replAddDir");
					// The box is clicked only when it differs from the state this round needs.
					if (caseSensitive.Checked != sensitive)
						Ui.Toggle(caseSensitive);
					ui.Answer(Ui.Reply("Yes"), Ui.Reply("OK"));
					Ui.Press(form, "replAction");
					Assert.Equal(new string[] { "Replace text in all files now?", "Action completed" }, ui.Messages.ToArray());
					// With case sensitivity, only the exact spellings hello and World are
					// replaced, so Hello, world and HELLO stay. Without it, every spelling is
					// replaced.
					if (sensitive)
					{
						Assert.Equal("Hello Earth\nbye world, bye\n", Read("t/one.txt"));
						Assert.Equal("HELLO there\n", Read("t/two.txt"));
					}
					else
					{
						Assert.Equal("bye Earth\nbye Earth, bye\n", Read("t/one.txt"));
						Assert.Equal("bye there\n", Read("t/two.txt"));
					}
					// three.txt has the exact spellings, so it changes the same way in both
					// rounds.
					Assert.Equal("\u00E9bye\r\nEarth", latin1.GetString(File.ReadAllBytes(three)));
					ui.Answer(Ui.Reply("Yes"));
					// Clearing the list means the next round adds the folder afresh.
					Ui.Press(form, "replRemAllFile");
					// Cleared so the next round's messages are compared from the start.
					ui.Messages.Clear();
				}
			});
		}

		[Fact]
		public void LFConvertDetectsLineEndsAndWritesTheNewOnes()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeLFConvert");
				WriteText("lf/dos.txt", "a\r\nb\r\n");
				WriteText("lf/unix.txt", "a\nb\n");
				WriteText("lf/mac.txt", "a\rb\r");
				WriteText("lf/mixed.txt", "a\nb\r\n");
				string[] names = { "dos.txt", "unix.txt", "mac.txt", "mixed.txt" };
				foreach (string name in names)
				{
					ui.Answer(Ui.Files("lf", name));
					Ui.Press(form, "lfAddFile");
				}
				ListView list = Ui.Get<ListView>(form, "lfListView");
				// A question mark marks the file whose line ends are mixed.
				Assert.Equal(new string[] { "dos", "unix", "mac", "?" }, Ui.Rows(list, 1));

				// A known row, then one whose line ends are unknown, then the known row left: no choice.
				list.Items[0].Selected = true;
				list.Items[3].Selected = true;
				list.Items[0].Selected = false;
				Assert.Equal(-1, Ui.Get<ComboBox>(form, "comboLocFrom").SelectedIndex);
				list.Items[3].Selected = false;

				// The global target applies to every row, and the choice for the selected row
				// overrides it for unix.txt only.
				Ui.Get<ComboBox>(form, "comboGlobTo").SelectedItem = "unix";
				list.Items[1].Selected = true;
				Ui.Get<ComboBox>(form, "comboLocTo").SelectedItem = "mac";
				Assert.Equal(new string[] { "unix", "mac", "unix", "unix" }, Ui.Rows(list, 2));

				// Yes answers the warning about rows without rules, Yes answers the confirmation,
				// and OK answers the report.
				ui.Answer(Ui.Reply("Yes"), Ui.Reply("Yes"), Ui.Reply("OK"));
				Ui.Press(form, "lfAction");
				Assert.StartsWith("There are files without conversion rules", ui.Messages[0]);
				Assert.Equal("Action completed", ui.Messages[2]);
				Assert.Equal("a\nb\n", Read("lf/dos.txt"));
				Assert.Equal("a\rb\r", Read("lf/unix.txt"));
				Assert.Equal("a\nb\n", Read("lf/mac.txt"));
				// mixed.txt is left unchanged, since its source line ends are unknown.
				Assert.Equal("a\nb\r\n", Read("lf/mixed.txt"));
			});
		}

		[Fact]
		public void CompareReportsTheFirstDifferenceOrWhichFileEndedFirst()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeCompare");
				// The files first differ at index 2, 0xAB against 0x3C, and B is one byte longer.
				Ui.Write("c/a.bin", 1, 2, 0xAB, 4);
				Ui.Write("c/b.bin", 1, 2, 0x3C, 4, 5);
				WriteText("c/a.txt", "x\ny\nz\n");
				WriteText("c/b.txt", "x\nY\n");
				WriteText("c/short.txt", "x\n");
				// lblCmp1 to lblCmp4 hold the size line, the result, and the two differing values.
				Label[] lines = new Label[4];
				for (int i = 0; i < 4; i++)
					lines[i] = Ui.Get<Label>(form, "lblCmp" + (i + 1));
				// The seventh action brings the demo's reminder.
				string[][] runs =
				{
					new string[] { "a.bin", "b.bin", "File A is smaller than File B", "Files differ in position 2", "FileA: 0xAB", "FileB: 0x3C" },
					new string[] { "a.txt", "b.txt", "File B is smaller than File A", "Files differ in line 1", "FileA: y", "FileB: Y" },
					new string[] { "short.txt", "a.txt", "File A is smaller than File B", "End Of File (EOF) reached in FileA", "", "" },
					new string[] { "a.txt", "a.txt", "File sizes are equal", "Files are equal", "", "" },
				};
				foreach (string[] run in runs)
				{
					ui.Answer(Ui.Files("c", run[0]));
					Ui.Press(form, "cmpAddFileA");
					ui.Answer(Ui.Files("c", run[1]));
					Ui.Press(form, "cmpAddFileB");
					// A radio button's click only turns it on, so text mode holds from the second
					// run to the last.
					if (run[0] == "a.txt")
						Ui.Toggle(Ui.Get<RadioButton>(form, "radioText"));
					Ui.Press(form, "cmpAction");
					Assert.Equal(new string[] { run[2], run[3], run[4], run[5] }, System.Array.ConvertAll(lines, l => l.Text));
				}
				// The demo reminder is the only message: the compares themselves record none.
				Assert.Equal(new string[] { "This is a demo version of FileUtils PPC" }, ui.Messages.ToArray());

				ui.Answer(Ui.Reply("Yes"));
				Ui.Press(form, "cmpClear");
				Assert.Equal("< No file selected >", Ui.Get<Label>(form, "lblFileA").Text);
				// Clear also empties the result lines.
				Assert.Equal("", lines[1].Text);
				Assert.False(Ui.Get<Control>(form, "cmpAction").Enabled);
			});
		}

		[Fact]
		public void ByteSwapSwapsEachPairAndHandlesTheOddByte()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeByteSwap");
				string even = Ui.Write("b/even.bin", 1, 2, 3, 4);
				string odd = Ui.Write("b/odd.bin", 1, 2, 3, 4, 5);
				ui.Answer(Ui.Folder("b", false));
				Ui.Press(form, "bsAddDir");

				ui.Answer(Ui.Reply("OK"));
				// With neither skip option set, the odd-sized file brings a warning and is left as
				// it was. No confirmation comes before the warning.
				Ui.Press(form, "bsAction");
				Assert.StartsWith("There are files with an odd number of bytes", ui.Messages[0]);
				Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(odd));

				// With Skip first, the odd file keeps its first byte and swaps the pairs after it,
				// giving 1 | 3 2 | 5 4. The even file still swaps every pair.
				Ui.Toggle(Ui.Get<RadioButton>(form, "checkSkipFirst"));
				ui.Answer(Ui.Reply("Yes"), Ui.Reply("OK"));
				Ui.Press(form, "bsAction");
				Assert.Equal(new byte[] { 2, 1, 4, 3 }, File.ReadAllBytes(even));
				Assert.Equal(new byte[] { 1, 3, 2, 5, 4 }, File.ReadAllBytes(odd));

				// Skip last runs on the files already swapped. The even file 2 1 4 3 goes back to
				// 1 2 3 4. The odd file 1 3 2 5 4 swaps its first four bytes to 3 1 5 2 and keeps
				// the last byte, 4.
				Ui.Toggle(Ui.Get<RadioButton>(form, "checkSkipLast"));
				ui.Answer(Ui.Reply("Yes"), Ui.Reply("OK"));
				Ui.Press(form, "bsAction");
				Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(even));
				Assert.Equal(new byte[] { 3, 1, 5, 2, 4 }, File.ReadAllBytes(odd));
				Assert.Equal("Action completed", ui.Messages[ui.Messages.Count - 1]);
			});
		}
	}
}
