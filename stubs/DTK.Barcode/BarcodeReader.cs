// Stand-in for DTK.Barcode, the barcode reader library GoScan reads cover sheets with. Own code,
// written from its callers, handing the decoding on to the package ZXing.Net.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;

namespace DTK.Barcode
{
	public class Barcode
	{
		public string BarcodeString { get; internal set; }
		/// <summary>
		/// 1-based page the barcode was found on.
		/// </summary>
		public int Page { get; internal set; }
		// Mean height of the symbol on its page, for the order within a page.
		internal float Top;
	}

	public class BarcodeReader
	{
		private readonly List<string> m_Codes = new List<string>();

		public bool ReadCode39 { get; set; }
		public bool ReadCode128 { get; set; }
		public bool ReadDataMatrix { get; set; }
		public bool ReadPDF417 { get; set; }
		public bool ScanRight { get; set; }
		public bool ScanUp { get; set; }
		public bool ScanDown { get; set; }
		public int ThresholdLevel { get; set; }
		public int ScanInterval { get; set; }
		/// <summary>
		/// 1-based page to read; 0 reads every page.
		/// </summary>
		public int ScanPage { get; set; }

		public void SetRegistrationCode(string code)
		{
			m_Codes.Add(code);
		}

		/// <summary>
		/// The barcodes of the symbologies switched on, in page order, top to bottom within a
		/// page, on the pages of a TIFF or scanned PDF.
		/// </summary>
		public Barcode[] Read(string file)
		{
			List<BarcodeFormat> formats = new List<BarcodeFormat>();
			if (ReadCode39) formats.Add(BarcodeFormat.CODE_39);
			if (ReadCode128) formats.Add(BarcodeFormat.CODE_128);
			if (ReadDataMatrix) formats.Add(BarcodeFormat.DATA_MATRIX);
			if (ReadPDF417) formats.Add(BarcodeFormat.PDF_417);
			ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
			reader.Options.TryHarder = true;
			reader.Options.PossibleFormats = formats;

			List<Barcode> found = new List<Barcode>();
			List<Bitmap> pages = VintaSoft.Tiff.PageFile.Load(file);
			for (int p = 0; p < pages.Count; p++)
			{
				if (ScanPage > 0 && ScanPage != p + 1)
					continue;
				List<Barcode> onPage = new List<Barcode>();
				if (ScanRight || !(ScanUp || ScanDown))
					Decode(reader, pages[p], RotateFlipType.RotateNoneFlipNone, p + 1, onPage);
				if (ScanUp)
					Decode(reader, pages[p], RotateFlipType.Rotate90FlipNone, p + 1, onPage);
				if (ScanDown)
					Decode(reader, pages[p], RotateFlipType.Rotate270FlipNone, p + 1, onPage);
				found.AddRange(onPage.OrderBy(b => b.Top));
			}
			return found.ToArray();
		}

		// Decodes the page turned by rotation; a text already found on the page in another
		// orientation is not added again.
		private static void Decode(ZXing.BarcodeReader reader, Bitmap page, RotateFlipType rotation, int pageNo, List<Barcode> onPage)
		{
			Bitmap img = new Bitmap(page);
			img.RotateFlip(rotation);
			Result[] results = reader.DecodeMultiple(img);
			if (results == null)
				return;
			foreach (Result r in results)
			{
				if (onPage.Any(b => b.BarcodeString == r.Text))
					continue;
				float top = 0;
				if (r.ResultPoints != null && r.ResultPoints.Length > 0)
				{
					// the height on the unturned page
					if (rotation == RotateFlipType.Rotate90FlipNone)
						top = r.ResultPoints.Average(pt => img.Width - 1 - pt.X);
					else if (rotation == RotateFlipType.Rotate270FlipNone)
						top = r.ResultPoints.Average(pt => pt.X);
					else
						top = r.ResultPoints.Average(pt => pt.Y);
				}
				onPage.Add(new Barcode { BarcodeString = r.Text, Page = pageNo, Top = top });
			}
		}
	}
}
