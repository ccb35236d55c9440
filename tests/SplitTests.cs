/*
 * Tests splitting a scanned batch at cover sheets. WithCoverSheet configures one cover sheet
 * through the cover-sheet dialog and is shared with the hot-folder tests; the batch is then fed
 * and scanned, and the output is checked by page count and by the field XML written beside each
 * part. The master TIFF of the whole batch is delivered alongside the parts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace GoScan.Tests
{
	public class SplitTests
	{
		/// <summary>
		/// GoScan with the cover sheet of static value STATIC1 and three fields chosen through
		/// the cover-sheet dialog's Auto Analyze and OK.
		/// </summary>
		internal static FGoScan WithCoverSheet(TestEnv env)
		{
			// The source's one sheet is what the dialog analyzes: its three barcodes become
			// Field-1 to Field-3, with STATIC1 as the static value.
			env.Source("Scanner", Pages.Sheet("STATIC1", "V1", "V2"));
			CoverSheetTests.Seed("1:Sheet");
			FGoScan f = TestEnv.ShowGoScan();
			CoverSheetTests.Open(f, cs =>
			{
				TestEnv.Get<ComboBox>(cs, "cboScanners").SelectedIndex = 0;
				TestEnv.Get<TenTec.Windows.iGridLib.iGrid>(cs, "igSheets").SetCurCell(1, 1);
				TestEnv.Get<Button>(cs, "cmdAnalyze").PerformClick();
				TestEnv.Get<Button>(cs, "cmdOK").PerformClick();
			});
			return f;
		}

		internal static int PagesOf(string file)
		{
			using (new Dialogs())
				return new VintaSoft.Tiff.VSTiff(file).numImages;
		}

		internal static string Fields(string xml)
		{
			// Joins each child element of the XML root as name=value in document order, for
			// example Field-1=STATIC1,Field-2=A1,Field-3=A2.
			return string.Join(",", XElement.Load(xml).Elements().Select(e => e.Name + "=" + e.Value));
		}

		private static System.Drawing.Bitmap[] Batch()
		{
			// Seven pages: a cover sheet at 1, text at 2 and 3, a second cover sheet with the same
			// static value at 4, then text, an empty sheet and text; parts start at pages 1 and 4,
			// hence the names ending -1 and -4.
			return new[] { Pages.Sheet("STATIC1", "A1", "A2"), Pages.Text(), Pages.Text(),
				Pages.Sheet("STATIC1", "B1", "A2"), Pages.Text(), Pages.Sheet(), Pages.Text() };
		}

		[Fact]
		public void BatchIsSplitAtStaticValueWithFieldXml()
		{
			TestEnv env = new TestEnv();
			FGoScan f = WithCoverSheet(env);
			env.Feed(f, Batch());
			TestEnv.Scan(f);
			string[] files = Directory.GetFiles(env.ImageDir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
			Assert.Equal(new[] { "1001-0001-0003-1.receipt", "1001-0001-0003-1.tif", "1001-0001-0003-1.xml",
				"1001-0001-0004-4.receipt", "1001-0001-0004-4.tif", "1001-0001-0004-4.xml",
				"1001-0001-0007-MASTER.receipt", "1001-0001-0007-MASTER.tif" }, files);
			Assert.Equal(7, PagesOf(Path.Combine(env.ImageDir, "1001-0001-0007-MASTER.tif")));
			// The first part runs up to the page before the second cover sheet, 3 pages; the
			// second runs to the end, 4 pages including the empty sheet.
			Assert.Equal(3, PagesOf(Path.Combine(env.ImageDir, "1001-0001-0003-1.tif")));
			Assert.Equal(4, PagesOf(Path.Combine(env.ImageDir, "1001-0001-0004-4.tif")));
			Assert.Equal("Field-1=STATIC1,Field-2=A1,Field-3=A2", Fields(Path.Combine(env.ImageDir, "1001-0001-0003-1.xml")));
			Assert.Equal("Field-1=STATIC1,Field-2=B1,Field-3=A2", Fields(Path.Combine(env.ImageDir, "1001-0001-0004-4.xml")));
			f.Dispose();
		}

		[Fact]
		public void BlankPagesAreLeftOutWhenDiscarding()
		{
			TestEnv env = new TestEnv();
			FGoScan f = WithCoverSheet(env);
			TestEnv.Get<FDeviceSettings>(f, "devSet").DiscardBlankPages = true;
			env.Feed(f, Batch());
			TestEnv.Scan(f);
			// With blank pages discarded the master keeps all 7, while the second part drops the
			// empty sheet, 4 down to 3.
			Assert.Equal(7, PagesOf(Path.Combine(env.ImageDir, "1001-0001-0007-MASTER.tif")));
			Assert.Equal(3, PagesOf(Path.Combine(env.ImageDir, "1001-0001-0004-4.tif")));
			f.Dispose();
		}

		[Fact]
		public void BatchWithoutStaticValueIsDeliveredAsMaster()
		{
			TestEnv env = new TestEnv();
			FGoScan f = WithCoverSheet(env);
			// A first sheet without the static value starts no part, so only the master and its
			// receipt are delivered.
			env.Feed(f, Pages.Sheet("X1"), Pages.Text());
			TestEnv.Scan(f);
			Assert.Equal(new[] { "1001-0001-0002-MASTER.receipt", "1001-0001-0002-MASTER.tif" },
				Directory.GetFiles(env.ImageDir).Select(Path.GetFileName).OrderBy(n => n).ToArray());
			f.Dispose();
		}
	}
}
