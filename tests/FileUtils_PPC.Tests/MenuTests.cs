/*
 * Drives Form1's main menu: the View item that switches two lists between file names and full
 * paths, the Action menu whose items follow the tab in view, and the two Help items. Each menu
 * click runs to its end before the asserts that follow it. Files come in through the same
 * FileBrowser answers the tab buttons use.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace FileUtils_PPC.Tests
{
	public class MenuTests
	{
		static MenuItem Menu(Form1 form, string item)
		{
			return Ui.Get<MenuItem>(form, item);
		}

		/// <summary>Opens the Action menu, as a tap on it does.</summary>
		static void OpenAction(Form1 form)
		{
			// OnPopup is protected, so Ui.Call reaches it by reflection to raise the menu's Popup
			// event.
			Ui.Call(Menu(form, "mnuMergeAction"), "OnPopup", EventArgs.Empty);
		}

		[Fact]
		public void ShowPathSwitchesMergeAndByteSwapBetweenNamesAndPaths()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				// The full path of the written file is what the path view is expected to show.
				string path = new System.IO.FileInfo(Ui.Write("p/one.bin", 1, 2)).FullName;
				// There is one answer for each Add button pressed below, in the order they are
				// pressed.
				ui.Answer(Ui.Files("p", "one.bin"), Ui.Files("p", "one.bin"));
				Ui.Press(form, "mergeAddFile");
				Ui.Press(form, "bsAddFile");
				ListView merge = Ui.Get<ListView>(form, "mergeListView");
				ListView swap = Ui.Get<ListView>(form, "bsListView");

				// The first click shows full paths in both lists, and the second click goes back
				// to names.
				Menu(form, "mnuViewPath").PerformClick();
				Assert.Equal(new string[] { path }, Ui.Rows(merge, 0));
				Assert.Equal(new string[] { path }, Ui.Rows(swap, 0));
				Menu(form, "mnuViewPath").PerformClick();
				Assert.Equal(new string[] { "one.bin" }, Ui.Rows(merge, 0));
				Assert.Equal(new string[] { "one.bin" }, Ui.Rows(swap, 0));
			});
		}

		[Fact]
		public void TheActionMenuActsOnTheTabInView()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Write("a/first.txt", 1);
				Ui.Write("a/second.txt", 2);
				OpenAction(form);
				// On the starting tab the Add item is off.
				Assert.False(Menu(form, "mnuAddFile").Enabled);

				Ui.Press(form, "homeCompare");
				OpenAction(form);
				Assert.Equal("Add file A...", Menu(form, "mnuAddFile").Text);
				// On Compare, the two add items become File A and File B. Execute stays off while
				// neither file is set.
				Assert.Equal("Add file B...", Menu(form, "mnuAddDir").Text);
				Assert.False(Menu(form, "mnuExecute").Enabled);
				ui.Answer(Ui.Files("a", "first.txt"), Ui.Files("a", "second.txt"));
				Menu(form, "mnuAddFile").PerformClick();
				Menu(form, "mnuAddDir").PerformClick();
				Assert.Equal("first.txt", Ui.Get<Label>(form, "lblFileA").Text);
				Assert.Equal("second.txt", Ui.Get<Label>(form, "lblFileB").Text);
				OpenAction(form);
				Assert.True(Menu(form, "mnuExecute").Enabled);
				Assert.True(Menu(form, "mnuClear").Enabled);
				Menu(form, "mnuExecute").PerformClick();
				Assert.Equal("Files differ in position 0", Ui.Get<Label>(form, "lblCmp2").Text);
				// Clear asks first, and Yes lets it go through.
				ui.Answer(Ui.Reply("Yes"));
				Menu(form, "mnuClear").PerformClick();
				Assert.Equal("< No file selected >", Ui.Get<Label>(form, "lblFileA").Text);

				Ui.Press(form, "homeSplit");
				Assert.Equal("Open file...", Menu(form, "mnuAddFile").Text);
				// On Split, the folder item and the remove item are both off.
				Assert.False(Menu(form, "mnuAddDir").Enabled);
				Assert.False(Menu(form, "mnuRemFile").Enabled);
				ui.Answer(Ui.Files("a", "first.txt"));
				Menu(form, "mnuAddFile").PerformClick();
				Assert.Equal("first.txt", Ui.Get<Label>(form, "lblSplitFileName").Text);
			});
		}

		[Fact]
		public void HelpOpensAboutAndDisclaimer()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				string opened = "";
				// Each step records the class name of the dialog it is given, then closes it, so
				// the result shows which forms opened and in what order.
				Func<Form, bool> note = Ui.Do(d => opened += d.GetType().Name + " ");
				ui.Answer(note, note);
				Menu(form, "mnuHelpAbout").PerformClick();
				Menu(form, "mnuHelpDisclaimer").PerformClick();
				Assert.Equal("AboutForm Disclaimer ", opened);
			});
		}
	}
}
