/*
 * Checks the image library layer GoScan relies on: license-key verification reached by reflection
 * into a non-public nested type, the license dialog raised by a second VSTiff, page counting,
 * copying and adding in TIFF and PDF files, and blank-page detection. Tests that create a VSTiff
 * keep a Dialogs instance open so that the license dialog is answered rather than left blocking
 * the test thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;
using VintaSoft.Tiff;
using Xunit;

namespace GoScan.Tests
{
	public class LicensingTests
	{
		/// <summary>
		/// Verification runs in two steps: FormatLicenseKeyValue turns the key string into a
		/// payload, then VerifyLicenseInfo on a new verifier instance checks it.
		/// </summary>
		private static bool Verify(string key)
		{
			Type verifier = typeof(VintaSoftLicenseProvider).GetNestedType("LicenseVerifier", BindingFlags.NonPublic);
			object payload = verifier.GetMethod("FormatLicenseKeyValue").Invoke(null, new object[] { key });
			return (bool)verifier.GetMethod("VerifyLicenseInfo").Invoke(Activator.CreateInstance(verifier), new object[] { payload });
		}

		[Fact]
		public void EmptyMalformedAndForgedKeysFailVerification()
		{
			// Every shape of input must be refused: an empty string, a key without separators, and
			// four-part keys whose last field either decodes as base64 or fails to.
			Assert.False(Verify(""));
			Assert.False(Verify("no separators"));
			Assert.False(Verify("code|value|elgnis|" + Convert.ToBase64String(new byte[128])));
			Assert.False(Verify("code|value|elgnis|not base64!"));
		}

		[Fact]
		public void SecondVSTiffBringsUpLicenseDialog()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tif");
			using (Dialogs d = new Dialogs())
			{
				// Two instances in a row are enough to raise the license dialog, which Dialogs
				// records by form type name.
				new VSTiff(path).Dispose();
				new VSTiff(path).Dispose();
				Assert.Contains("LicenseDialog", d.Forms);
			}
		}

		[Fact]
		public void PagesAreCountedCopiedAndAdded()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string master = Path.Combine(dir, "master.tif");
			using (new Dialogs())
			{
				VSTiff doc = new VSTiff(master);
				// Each page carries one barcode so that page order can be read back later through
				// Codes.
				foreach (string code in new[] { "P1", "P2", "P3" })
					Assert.True(doc.AddImage(Pages.Sheet(code)));
				doc.Dispose();

				VSTiff read = new VSTiff(master);
				Assert.Equal(3, read.numImages);
				string copy = Path.Combine(dir, "copy.tif");
				// SaveImage takes a zero-based index and adds to the target file: saving index 2
				// then 0 gives P3 followed by P1.
				read.SaveImage(2, copy);
				read.SaveImage(0, copy);
				VSTiff added = new VSTiff(Path.Combine(dir, "added.tif"));
				added.AddImage(read.GetImage(1));
				added.Dispose();

				Assert.Equal(new[] { "P3", "P1" }, Codes(copy));
				Assert.Equal(new[] { "P2" }, Codes(Path.Combine(dir, "added.tif")));
			}
		}

		/// <summary>
		/// Returns the Code 128 strings read from the file; the tests compare them in page order to
		/// tell which pages were written.
		/// </summary>
		private static string[] Codes(string file)
		{
			DTK.Barcode.BarcodeReader r = new DTK.Barcode.BarcodeReader { ReadCode128 = true, ScanRight = true };
			return r.Read(file).Select(b => b.BarcodeString).ToArray();
		}

		[Fact]
		public void ScannedPdfPagesAreCounted()
		{
			string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
			PdfDocumentBuilder b = new PdfDocumentBuilder();
			// Mixes a PNG page and a JPEG page so that both encodings are counted; the second
			// page's height must match its source bitmap, so GetImage(1) decodes it at its pixel
			// size.
			MemoryStream png = new MemoryStream(), jpeg = new MemoryStream();
			Pages.Sheet("A").Save(png, System.Drawing.Imaging.ImageFormat.Png);
			b.AddPage(612, 792).AddPng(png.ToArray(), new PdfRectangle(0, 0, 612, 792));
			// A JPEG (DCTDecode) page, as colour and grey scanners write them
			Pages.Sheet("B", "C").Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
			b.AddPage(612, 792).AddJpeg(jpeg.ToArray(), new PdfRectangle(0, 0, 612, 792));
			File.WriteAllBytes(pdf, b.Build());
			using (new Dialogs())
			{
				VSTiff doc = new VSTiff(pdf);
				Assert.Equal(2, doc.numImages);
				Assert.Equal(Pages.Sheet("B", "C").Height, doc.GetImage(1).Height);
			}
		}

		[Fact]
		public void BlankPageHasDarkPixelsUnderTheNoiseLevel()
		{
			// A 100 by 100 white page with one 5 by 5 black square, 25 dark pixels, which
			// IsBlankImage(3) must still call blank, while a barcode sheet must not be.
			Bitmap specks = new Bitmap(100, 100);
			using (Graphics g = Graphics.FromImage(specks))
			{
				g.Clear(Color.White);
				g.FillRectangle(Brushes.Black, 10, 10, 5, 5);
			}
			using (new Dialogs())
			{
				VSTiff doc = new VSTiff(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tif"));
				// IsBlankImage examines the image field, so the test assigns it directly instead
				// of loading a page.
				doc.image = specks;
				Assert.True(doc.IsBlankImage(3));
				doc.image = Pages.Sheet("TEXT");
				Assert.False(doc.IsBlankImage(3));
			}
		}
	}
}
