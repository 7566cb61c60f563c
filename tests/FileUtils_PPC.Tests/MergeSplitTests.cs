/*
 * Runs Merge and Split end to end on files under the temporary device root and checks the bytes
 * they write. Merge gets three files from repeated FileBrowser answers, has one moved up, is saved
 * through FileSaver, and is then trimmed and cleared. Split opens a ten-byte file and runs once by
 * segment size and once by segment count. Each Action press needs a FileSaver answer and then the
 * OK for the completion message, both queued before the press.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FileUtils_PPC.Tests
{
	public class MergeSplitTests
	{
		/// <summary>
		/// Reads a file back by its path under the device root.
		/// </summary>
		static byte[] Read(string name)
		{
			return File.ReadAllBytes(Path.Combine(Ui.Device, name));
		}

		[Fact]
		public void MergeWritesTheFilesInTheOrderShown()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeMerge");
				Ui.Write("m/a.bin", 1, 1);
				Ui.Write("m/b.bin", 2, 2, 2);
				Ui.Write("m/c.bin", 3);
				foreach (string name in new string[] { "a.bin", "b.bin", "c.bin" })
				{
					ui.Answer(Ui.Files("m", name));
					Ui.Press(form, "mergeAddFile");
				}
				ListView list = Ui.Get<ListView>(form, "mergeListView");
				// Selecting the last row and pressing up moves c.bin above b.bin.
				list.Items[2].Selected = true;
				Ui.Press(form, "mergeUp");
				Assert.Equal(new string[] { "a.bin", "c.bin", "b.bin" }, Ui.Rows(list, 0));

				ui.Answer(Ui.SaveAs("m", "all.bin"), Ui.Reply("OK"));
				Ui.Press(form, "mergeAction");
				// The files are written in the order shown: a gives 1 1, c gives 3, and b gives 2
				// 2 2.
				Assert.Equal(new byte[] { 1, 1, 3, 2, 2, 2 }, Read("m/all.bin"));
				Assert.Equal(new string[] { "Action completed" }, ui.Messages.ToArray());

				// The moved row is still selected: removing it removes c.bin.
				Ui.Press(form, "mergeRemFile");
				Assert.Equal(new string[] { "a.bin", "b.bin" }, Ui.Rows(list, 0));
				// a.bin shrinks after it was added: what is left of it is written.
				Ui.Write("m/a.bin", 1);
				ui.Answer(Ui.SaveAs("m", "two.bin"), Ui.Reply("OK"));
				Ui.Press(form, "mergeAction");
				// a.bin now holds one byte, so the output is 1 followed by b's 2 2 2.
				Assert.Equal(new byte[] { 1, 2, 2, 2 }, Read("m/two.bin"));

				// No on the confirmation keeps both rows. Yes then empties the list and turns
				// Action off.
				ui.Answer(Ui.Reply("No"));
				Ui.Press(form, "mergeRemAllFile");
				Assert.Equal(2, list.Items.Count);
				ui.Answer(Ui.Reply("Yes"));
				Ui.Press(form, "mergeRemAllFile");
				Assert.Equal(0, list.Items.Count);
				Assert.False(Ui.Get<Control>(form, "mergeAction").Enabled);
			});
		}

		[Fact]
		public void SplitWritesTheSegmentsThatPreviewLists()
		{
			Ui.Run(ui =>
			{
				Form1 form = ui.Start();
				Ui.Press(form, "homeSplit");
				byte[] data = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
				Ui.Write("s/f.bin", data);
				ui.Answer(Ui.Files("s", "f.bin"));
				Ui.Press(form, "splitOpen");
				Assert.Equal("f.bin", Ui.Get<Label>(form, "lblSplitFileName").Text);
				Assert.Equal("10 B", Ui.Get<Label>(form, "lblSplitFileSize").Text);
				ListView list = Ui.Get<ListView>(form, "splitListView");
				NumericUpDown udSize = Ui.Get<NumericUpDown>(form, "udSize");
				NumericUpDown udCount = Ui.Get<NumericUpDown>(form, "udCount");

				Ui.Toggle(Ui.Get<RadioButton>(form, "radioSize"));
				// A size of 4 over 10 bytes gives 4, 4 and then the 2 bytes left.
				udSize.Value = 4;
				Ui.Press(form, "splitPreview");
				Assert.Equal(new string[] { "4 B", "4 B", "2 B" }, Ui.Rows(list, 1));
				// The chosen name gets .seg_1, .seg_2 and so on appended, one file for each
				// segment.
				ui.Answer(Ui.SaveAs("s", "size"), Ui.Reply("OK"));
				Ui.Press(form, "splitAction");
				Assert.Equal(new byte[] { 0, 1, 2, 3 }, Read("s/size.seg_1"));
				Assert.Equal(new byte[] { 4, 5, 6, 7 }, Read("s/size.seg_2"));
				Assert.Equal(new byte[] { 8, 9 }, Read("s/size.seg_3"));

				Ui.Toggle(Ui.Get<RadioButton>(form, "radioCount"));
				// A count of 3 over 10 bytes is 3 with 1 left over. The extra byte goes to the
				// first segment, giving 4, 3 and 3.
				udCount.Value = 3;
				Ui.Press(form, "splitPreview");
				Assert.Equal(new string[] { "Segment # 1", "Segment # 2", "Segment # 3" }, Ui.Rows(list, 0));
				Assert.Equal(new string[] { "4 B", "3 B", "3 B" }, Ui.Rows(list, 1));
				ui.Answer(Ui.SaveAs("s", "count"), Ui.Reply("OK"));
				Ui.Press(form, "splitAction");
				Assert.Equal(new byte[] { 0, 1, 2, 3 }, Read("s/count.seg_1"));
				Assert.Equal(new byte[] { 4, 5, 6 }, Read("s/count.seg_2"));
				Assert.Equal(new byte[] { 7, 8, 9 }, Read("s/count.seg_3"));
				// A count of three writes exactly three files.
				Assert.False(File.Exists(Path.Combine(Ui.Device, "s/count.seg_4")));

				ui.Answer(Ui.Reply("Yes"));
				Ui.Press(form, "splitClear");
				Assert.Equal("< No file selected >", Ui.Get<Label>(form, "lblSplitFileName").Text);
				Assert.Equal(0, list.Items.Count);
				// Clearing turns off both numeric boxes and the Action button.
				Assert.False(udCount.Enabled);
				Assert.False(udSize.Enabled);
				Assert.False(Ui.Get<Control>(form, "splitAction").Enabled);
			});
		}
	}
}
