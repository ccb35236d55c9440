using System.Drawing;
using ZXing;
using ZXing.Common;

namespace GoScan.Tests
{
	/// <summary>
	/// Test pages made with ZXing.Net's writer: white sheets with Code 128 barcodes stacked from
	/// the top.
	/// </summary>
	public static class Pages
	{
		public static Bitmap Sheet(params string[] codes)
		{
			Bitmap page = new Bitmap(500, 120 + 110 * codes.Length);
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				BarcodeWriter writer = new BarcodeWriter
				{
					Format = BarcodeFormat.CODE_128,
					Options = new EncodingOptions { Width = 400, Height = 80, Margin = 10 }
				};
				for (int i = 0; i < codes.Length; i++)
					g.DrawImage(writer.Write(codes[i]), 50, 60 + 110 * i);
			}
			return page;
		}

		/// <summary>
		/// A sheet of dark lines and no barcode.
		/// </summary>
		public static Bitmap Text()
		{
			Bitmap page = Sheet();
			using (Graphics g = Graphics.FromImage(page))
				for (int y = 10; y < page.Height; y += 12)
					g.FillRectangle(Brushes.Black, 20, y, 300, 4);
			return page;
		}
	}
}
