/*
 * Drives the hot-folder poller through reflection: each test writes TIFF or PDF files into the
 * watched folder, fires the private timer tick by hand through Poll, and checks what lands in the
 * image directory, what stays in the watched folder and what the evaluation counter reads. Dialogs
 * raised during a tick are answered in order by a Dialogs instance, which answers OK to any beyond
 * those given. Each test builds a fresh TestEnv first, since GoScan takes its folders and settings
 * from the GoScan.ini that TestEnv writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace GoScan.Tests
{
	public class HotFolderTests
	{
		/// <summary>
		/// Writes the bitmaps as pages of a new TIFF at path; Dialogs stays open while VSTiff runs
		/// because a second VSTiff brings up the license dialog, which would otherwise sit modal on
		/// the test thread.
		/// </summary>
		private static void Tiff(string path, params System.Drawing.Bitmap[] pages)
		{
			using (new Dialogs())
			{
				VintaSoft.Tiff.VSTiff doc = new VintaSoft.Tiff.VSTiff(path);
				foreach (System.Drawing.Bitmap p in pages) doc.AddImage(p);
				doc.Dispose();
			}
		}

		/// <summary>
		/// Runs one polling pass synchronously by invoking the tick handler, so no test waits for
		/// the real interval; the answers go to the dialogs that pass raises, in order.
		/// </summary>
		private static void Poll(FGoScan f, params Action<Form>[] answers)
		{
			using (new Dialogs(answers))
				TestEnv.Call(f, "tmrHotFolder_Tick", f, EventArgs.Empty);
		}

		/// <summary>
		/// Sorted so that assertions can compare against a fixed array whatever order GetFiles
		/// returns.
		/// </summary>
		private static string[] Delivered(TestEnv env)
		{
			return Directory.GetFiles(env.ImageDir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void OnOffKeepMenuAndStatusStripInStep()
		{
			// Constructed only for its side effects: it writes GoScan.ini and sets TEMP before the
			// form starts.
			new TestEnv();
			FGoScan f = TestEnv.StartGoScan();
			Timer tmr = TestEnv.Get<Timer>(f, "tmrHotFolder");
			// On must enable the timer, check the On entries in both the main menu and the
			// status-strip drop-down, and relabel the toggle; Off reverses them.
			TestEnv.Call(f, "tsmiHFOn_Click", f, EventArgs.Empty);
			Assert.True(tmr.Enabled);
			Assert.True(TestEnv.Get<MenuItem>(f, "miHFOn").Checked);
			Assert.True(TestEnv.Get<ToolStripMenuItem>(f, "tsmiHFOn").Checked);
			Assert.False(TestEnv.Get<MenuItem>(f, "miHFOff").Checked);
			Assert.Equal("On", TestEnv.Get<ToolStripDropDownButton>(f, "hfToggle").Text);
			TestEnv.Call(f, "tsmiHFOff_Click", f, EventArgs.Empty);
			Assert.False(tmr.Enabled);
			Assert.True(TestEnv.Get<ToolStripMenuItem>(f, "tsmiHFOff").Checked);
			Assert.Equal("Off", TestEnv.Get<ToolStripDropDownButton>(f, "hfToggle").Text);
			f.Dispose();
		}

		[Fact]
		public void DroppedTifWithoutCoverSheetIsChargedAndDelivered()
		{
			TestEnv env = new TestEnv();
			FGoScan f = TestEnv.StartGoScan();
			Tiff(Path.Combine(env.HotFolder, "drop.tif"), Pages.Text(), Pages.Text());
			// Cancel goes to the first dialog the pass brings up.
			Poll(f, Dialogs.Button("Cancel"));
			// Without a cover sheet the dropped file is moved under its own name with a receipt
			// beside it, emptying the watched folder, and its two pages raise the evaluation count
			// to 2.
			Assert.Equal(new[] { "drop.receipt", "drop.tif" }, Delivered(env));
			Assert.Empty(Directory.GetFiles(env.HotFolder));
			Assert.Equal(2, new CDsn().GetCrippledCount());
			f.Dispose();
		}

		[Fact]
		public void DirectoryAndSettingsDrivePolling()
		{
			// Writes ImageProcessingThreshold=2, so a poll with one file waiting delivers nothing
			// and the poll that finds the second file delivers both.
			TestEnv env = new TestEnv(threshold: 2);
			FGoScan f = TestEnv.StartGoScan();
			string other = Path.Combine(env.Root, "hot2");
			Directory.CreateDirectory(other);
			// Presetting SelectedPath and answering OK takes the place of the user picking a
			// folder; the choice must be persisted, as a fresh CIni reads it back.
			TestEnv.Get<FolderBrowserDialog>(f, "fbHotFolder").SelectedPath = other;
			using (new Dialogs(Dialogs.Button("OK")))
				TestEnv.Call(f, "miHFDir_Click", f, EventArgs.Empty);
			Assert.Equal(other, new CIni().HotFolder);
			Label threshold = null;
			using (new Dialogs(dlg =>
			{
				threshold = TestEnv.Get<Label>(dlg, "lblThreshold");
				// An interval of 7 in the dialog must become a timer Interval of 7000, so the
				// dialog's value is in seconds.
				TestEnv.Get<NumericUpDown>(dlg, "nudInterval").Value = 7;
				Dialogs.Button("OK")(dlg);
			}))
				TestEnv.Call(f, "miHFSettings_Click", f, EventArgs.Empty);
			Assert.Equal(7000, TestEnv.Get<Timer>(f, "tmrHotFolder").Interval);
			// The threshold label is wide enough for its text
			Assert.InRange(threshold.PreferredWidth, 1, threshold.Width);

			Tiff(Path.Combine(other, "one.tif"), Pages.Text());
			Poll(f);
			Assert.Empty(Delivered(env));
			Tiff(Path.Combine(other, "two.tif"), Pages.Text());
			Poll(f, Dialogs.Button("Cancel"));
			Assert.Equal(new[] { "one.receipt", "one.tif", "two.receipt", "two.tif" }, Delivered(env));
			f.Dispose();
		}

		[Fact]
		public void DroppedTifAndPdfAreSplitAtCoverSheet()
		{
			TestEnv env = new TestEnv();
			FGoScan f = SplitTests.WithCoverSheet(env);
			TestEnv.Get<FDeviceSettings>(f, "devSet").DiscardBlankPages = true;
			Tiff(Path.Combine(env.HotFolder, "batch.tif"), Pages.Text(), Pages.Sheet("STATIC1", "A1", "A2"),
				Pages.Text(), Pages.Sheet(), Pages.Text());
			// Held open and disposed by hand so its Forms list can be read after the tick; the
			// pass writes several TIFFs, so the license dialog must appear.
			Dialogs d = new Dialogs();
			TestEnv.Call(f, "tmrHotFolder_Tick", f, EventArgs.Empty);
			d.Dispose();
			Assert.Contains("LicenseDialog", d.Forms);
			// Pages are text, cover sheet, text, empty sheet, text: the split part starts at the
			// cover sheet, and of its four pages the empty one is dropped as blank, leaving 3,
			// while the original file is delivered too.
			Assert.Equal(new[] { "1001-0001-0004-batch-2.receipt", "1001-0001-0004-batch-2.tif", "1001-0001-0004-batch-2.xml",
				"batch.receipt", "batch.tif" }, Delivered(env));
			Assert.Equal(3, SplitTests.PagesOf(Path.Combine(env.ImageDir, "1001-0001-0004-batch-2.tif")));
			Assert.Equal("Field-1=STATIC1,Field-2=A1,Field-3=A2", SplitTests.Fields(Path.Combine(env.ImageDir, "1001-0001-0004-batch-2.xml")));
			Assert.Empty(Directory.GetFiles(env.HotFolder));

			// Builds a three-page PDF of PNG images at letter size in points (612 by 792), so a
			// PDF drop takes the same split path; its part holds the cover sheet and the text page
			// after it, 2 pages.
			PdfDocumentBuilder b = new PdfDocumentBuilder();
			foreach (System.Drawing.Bitmap page in new[] { Pages.Text(), Pages.Sheet("STATIC1", "C1", "C2"), Pages.Text() })
			{
				MemoryStream png = new MemoryStream();
				page.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				b.AddPage(612, 792).AddPng(png.ToArray(), new PdfRectangle(0, 0, 612, 792));
			}
			File.WriteAllBytes(Path.Combine(env.HotFolder, "scan.pdf"), b.Build());
			Poll(f);
			Assert.Contains("scan.pdf", Delivered(env));
			Assert.Equal(2, SplitTests.PagesOf(Path.Combine(env.ImageDir, "1001-0001-0002-scan-2.tif")));
			Assert.Equal("Field-1=STATIC1,Field-2=C1,Field-3=C2", SplitTests.Fields(Path.Combine(env.ImageDir, "1001-0001-0002-scan-2.xml")));
			Assert.Empty(Directory.GetFiles(env.HotFolder));
			f.Dispose();
		}
	}
}
