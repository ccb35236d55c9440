/*
 * Runs scans through the real click handlers of a shown FGoScan, against sources whose feeder is a
 * folder of PNG sheets written by TestEnv.Source. The tests cover picking a scanner and its
 * defaults, dropping a camera source, delivering a batch as a master TIFF with receipt, the
 * scanner-settings dialog's OK, Cancel and Restore, the sheet-count check, the digits-only count
 * box, an empty feeder, the image directory setting and the evaluation limit. TestEnv.Scan answers
 * No to the cover-sheet question first and passes its extra answers to the dialogs after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GoScan.Tests
{
	public class ScanTests
	{
		[Fact]
		public void ChoosingScannerAppliesDefaultsAndProbesDevice()
		{
			TestEnv env = new TestEnv();
			env.Source("Flatbed", Pages.Sheet("A"));
			FGoScan f = TestEnv.ShowGoScan();
			AxVSTWAINLib.AxVintaSoftTwain tw = TestEnv.Get<AxVSTWAINLib.AxVintaSoftTwain>(f, "VSTwain1");
			// Index 0 is the "Select a scanner" prompt, so index 1 is the only source, chosen by
			// Load; choosing it must set black-and-white, disableAfterAcquire 1 and xferCount -1
			// on the TWAIN control.
			Assert.Equal(1, TestEnv.Get<ComboBox>(f, "cboScanners").SelectedIndex);
			Assert.Equal(VSTWAINLib.enumPixelType.ptBW, tw.pixelType);
			Assert.Equal(1, tw.disableAfterAcquire);
			Assert.Equal(-1, tw.xferCount);
			Assert.True(TestEnv.Get<MenuItem>(f, "miScannerSettings").Enabled);
			FDeviceSettings dev = TestEnv.Get<FDeviceSettings>(f, "devSet");
			Assert.True(dev.IsADFCap);
			Assert.True(dev.IsColorCap);
			Assert.True(dev.IsLandscapeCap);
			Assert.Equal(new[] { "A4LETTER", "USLEGAL", "USLETTER" },
				TestEnv.Get<ComboBox>(dev, "cboPaperSize").Items.Cast<string>().ToArray());
			Assert.Contains("Scanner ready.", TestEnv.Status(f));
			f.Dispose();
		}

		[Fact]
		public void CameraSourceIsRemoved()
		{
			TestEnv env = new TestEnv();
			// The camera source sits at index 1, right after the prompt.
			env.Source("Camera One", Pages.Sheet("A"));
			env.Source("Scanner Two", Pages.Sheet("A"));
			FGoScan f = TestEnv.ShowGoScan();
			ComboBox cbo = TestEnv.Get<ComboBox>(f, "cboScanners");
			// Selecting the camera source gets it refused, logged to the status list and removed,
			// which moves Scanner Two up to index 1.
			cbo.SelectedIndex = 1;
			Assert.Contains("Invalid TWAIN Device deleted - removing from list!", TestEnv.Status(f));
			Assert.Equal(new[] { "Select a scanner", "Scanner Two" }, cbo.Items.Cast<string>().ToArray());
			// The item after the removed one opens its own source.
			cbo.SelectedIndex = 1;
			AxVSTWAINLib.AxVintaSoftTwain tw = TestEnv.Get<AxVSTWAINLib.AxVintaSoftTwain>(f, "VSTwain1");
			Assert.Equal("Scanner Two", tw.GetSourceProductName(tw.sourceIndex));
			f.Dispose();
		}

		[Fact]
		public void BatchIsDeliveredAsMasterWithReceiptAndCounted()
		{
			TestEnv env = new TestEnv();
			env.Source("Scanner", Pages.Sheet("A"), Pages.Sheet("B"), Pages.Sheet("C"));
			FGoScan f = TestEnv.ShowGoScan();
			TestEnv.Scan(f);
			// The third part of the master's name matches the number of sheets scanned, 0003 here
			// for three; the receipt holds the file name and its length in bytes.
			string master = Path.Combine(env.ImageDir, "1001-0001-0003-MASTER.tif");
			Assert.True(File.Exists(master));
			using (new Dialogs())
				Assert.Equal(3, new VintaSoft.Tiff.VSTiff(master).numImages);
			Assert.Equal(new[] { "1001-0001-0003-MASTER.tif", new FileInfo(master).Length.ToString() },
				File.ReadAllLines(Path.Combine(env.ImageDir, "1001-0001-0003-MASTER.receipt")));
			// Each delivered page is counted against the evaluation limit: three sheets give 3.
			Assert.Equal(3, new CDsn().GetCrippledCount());
			Assert.True(TestEnv.Get<PictureBox>(f, "pbScan").Enabled);
			f.Dispose();
		}
	
		/// <summary>
		/// Clicks the named controls in order, found anywhere in the dialog's control tree; a
		/// missing name throws from First, which Dialogs catches, records and answers by closing
		/// the dialog.
		/// </summary>
		private static Action<Form> Click(params string[] names)
		{
			return dlg =>
			{
				foreach (string name in names)
				{
					Control c = Dialogs.All(dlg).First(x => x.Name == name);
					if (c is RadioButton) ((RadioButton)c).PerformClick(); else ((Button)c).PerformClick();
				}
			};
		}

		[Fact]
		public void ScannerSettingsOkAppliesCancelRestoresAndDefaultsReturn()
		{
			TestEnv env = new TestEnv();
			env.Source("Scanner", Pages.Sheet("A"));
			FGoScan f = TestEnv.ShowGoScan();
			AxVSTWAINLib.AxVintaSoftTwain tw = TestEnv.Get<AxVSTWAINLib.AxVintaSoftTwain>(f, "VSTwain1");
			FDeviceSettings dev = TestEnv.Get<FDeviceSettings>(f, "devSet");
			using (new Dialogs(dlg =>
			{
				// Brightness 70 with colour and low resolution, confirmed by OK, must reach the
				// TWAIN control as pixelFlavor 2, the saved settings and the brightness label.
				TestEnv.Get<GradientControls.ColorTrackBar>(dlg, "ctbBrightness").Value = 70;
				Click("rbColor", "rbLowRes", "cmdOK")(dlg);
			}))
				TestEnv.Call(f, "miScannerSettings_Click", f, EventArgs.Empty);
			Assert.Equal(2, tw.pixelFlavor);
			Assert.Equal(VSTWAINLib.enumPixelType.ptRGB, TestEnv.Get<CSettings>(f, "oSettings").ScannerColor);
			Assert.Equal(70, dev.ScannerBrightness);
			Assert.Equal("70", TestEnv.Get<Label>(dev, "lblBrightnessValue").Text);

			using (new Dialogs(dlg =>
			{
				TestEnv.Get<RadioButton>(dlg, "rbDoublePage").Checked = true;
				TestEnv.Get<CheckBox>(dlg, "chkDiscardBlankPage").Checked = true;
				// Changes followed by Cancel must leave the earlier state: colour still selected,
				// resolution 200, single page, portrait, blank pages kept.
				Click("rbBW", "rbHiRes", "rbLandscape", "cmdCancel")(dlg);
			}))
				TestEnv.Call(f, "miScannerSettings_Click", f, EventArgs.Empty);
			Assert.True(dev.IsColorSel);
			Assert.Equal(200, dev.Resolution);
			Assert.False(dev.IsDblPageSel);
			Assert.False(dev.IsLandscapeSel);
			Assert.True(TestEnv.Get<RadioButton>(dev, "rbPortrait").Checked);
			Assert.False(dev.DiscardBlankPages);
			Assert.False(TestEnv.Get<CheckBox>(dev, "chkDiscardBlankPage").Checked);

			// Restore then OK returns to black-and-white at 300 with pixelFlavor 0.
			using (new Dialogs(Click("cmdRestore", "cmdOK")))
				TestEnv.Call(f, "miScannerSettings_Click", f, EventArgs.Empty);
			Assert.False(dev.IsColorSel);
			Assert.Equal(300, dev.Resolution);
			Assert.Equal(0, tw.pixelFlavor);

			// A device with one page size: "Other" stands for it.
			dev.SetSupportedPageSizes(new System.Collections.SortedList { { 1, "A4LETTER" } });
			Assert.Equal("A4LETTER", dev.Page);
			f.Dispose();
		}

		[Fact]
		public void SheetCountMismatchDiscardsOrKeeps()
		{
			TestEnv env = new TestEnv();
			string src = env.Source("Scanner", Pages.Sheet("A"), Pages.Sheet("B"), Pages.Sheet("C"));
			FGoScan f = TestEnv.ShowGoScan();
			// A count of 2 for a three-sheet batch brings up FPageCount; after No to the
			// cover-sheet question, Discard aborts the batch, writes nothing, re-enables scanning
			// and leaves the TWAIN data source state non-zero.
			TestEnv.Get<TextBox>(f, "txtPageCount").Text = "2";
			using (Dialogs d = new Dialogs(Dialogs.Button("No"), Dialogs.Button("Discard")))
			{
				TestEnv.Call(f, "pbScan_Click", f, EventArgs.Empty);
				Assert.Contains("FPageCount", d.Forms);
			}
			Assert.Contains("Current scanned batch aborted.", TestEnv.Status(f));
			Assert.Empty(Directory.GetFiles(env.ImageDir));
			Assert.True(TestEnv.Get<PictureBox>(f, "pbScan").Enabled);
			Assert.NotEqual(0, TestEnv.Get<AxVSTWAINLib.AxVintaSoftTwain>(f, "VSTwain1").dataSourceState);

			env.Feed(f, Pages.Sheet("D"), Pages.Sheet("E"), Pages.Sheet("F"));
			// The same mismatch answered Keep delivers all three sheets as the master.
			TestEnv.Scan(f, Dialogs.Button("Keep"));
			Assert.True(File.Exists(Path.Combine(env.ImageDir, "1001-0001-0003-MASTER.tif")));
			f.Dispose();
		}

		[Fact]
		public void SheetCountBoxTakesDigitsOnly()
		{
			TestEnv env = new TestEnv();
			FGoScan f = TestEnv.StartGoScan();
			TextBox box = TestEnv.Get<TextBox>(f, "txtPageCount");
			// The letter must be swallowed, marked Handled with exactly one status message, while
			// the digit passes through.
			KeyPressEventArgs letter = new KeyPressEventArgs('O'), digit = new KeyPressEventArgs('1');
			// OnKeyPress is protected on TextBox, so it is called through reflection to raise
			// KeyPress as typing would.
			TestEnv.Call(box, "OnKeyPress", letter);
			TestEnv.Call(box, "OnKeyPress", digit);
			Assert.True(letter.Handled);
			Assert.False(digit.Handled);
			Assert.Equal(1, TestEnv.Status(f).Count(s => s == "Please enter numeric values only."));
			f.Dispose();
		}

		[Fact]
		public void EmptyFeederAsksForPaper()
		{
			TestEnv env = new TestEnv();
			// A source with no sheets gives an empty feeder.
			env.Source("Scanner");
			FGoScan f = TestEnv.ShowGoScan();
			TestEnv.Scan(f);
			Assert.Contains("Please load scanner with paper.", TestEnv.Status(f));
			Assert.Empty(Directory.GetFiles(env.ImageDir));
			f.Dispose();
		}

		[Fact]
		public void ImageDirectoryIsPersistedAndUsed()
		{
			TestEnv env = new TestEnv();
			env.Source("Scanner", Pages.Sheet("A"));
			FGoScan f = TestEnv.ShowGoScan();
			string other = Path.Combine(env.Root, "elsewhere");
			Directory.CreateDirectory(other);
			TestEnv.Get<FolderBrowserDialog>(f, "fbImageDir").SelectedPath = other;
			// OK on the folder dialog keeps the preset SelectedPath, which must reach GoScan.ini
			// and then be used as the scan target.
			using (new Dialogs(Dialogs.Button("OK")))
				TestEnv.Call(f, "miImageDir_Click", f, EventArgs.Empty);
			Assert.Equal(other, new CIni().ImageDir);
			TestEnv.Scan(f);
			Assert.True(File.Exists(Path.Combine(other, "1001-0001-0001-MASTER.tif")));
			f.Dispose();
		}

		[Fact]
		public void EvaluationLimitStopsScanningPastFiveHundred()
		{
			TestEnv env = new TestEnv();
			env.Source("Scanner", Pages.Sheet("A"));
			// Starting from 500 counted images, the first scan still goes through; the next click
			// is refused, with the expiry text as the second message recorded, and the form
			// closes.
			new CDsn().IncrementCrippledCount(500);
			FGoScan f = TestEnv.ShowGoScan();
			TestEnv.Scan(f);
			Assert.True(File.Exists(Path.Combine(env.ImageDir, "1001-0001-0001-MASTER.tif")));
			env.Feed(f, Pages.Sheet("B"));
			using (Dialogs d = new Dialogs(Dialogs.Button("No")))
			{
				TestEnv.Call(f, "pbScan_Click", f, EventArgs.Empty);
				Assert.StartsWith("Your demonstration copy of GoScan has expired", d.Messages[1]);
			}
			Application.DoEvents();
			Assert.False(f.Visible);

			using (Dialogs d = new Dialogs())
			{
				// A new GoScan past the limit shows the expiry message during Load and closes
				// itself.
				FGoScan again = TestEnv.StartGoScan();
				// Load closes the form while Mono shows it, and Mono's SetMenu then throws.
				Assert.Throws<NullReferenceException>(() => again.Show());
				Assert.StartsWith("Your demonstration copy of GoScan has expired", d.Messages[0]);
				Application.DoEvents();
				Assert.False(again.Visible);
			}
		}
	}
}
