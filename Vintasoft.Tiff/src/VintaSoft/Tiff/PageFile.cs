/*
 * Moves pages between files and in-memory bitmaps. Load reads the whole file, tells PDF from TIFF
 * by its first bytes and returns one Bitmap per usable PDF image or per TIFF directory, leaving
 * those bitmaps to the caller. Append opens or creates a TIFF and passes each page to WritePage,
 * which adds one RGB, deflate-compressed directory. IsBlank stands apart and only counts dark
 * pixels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace VintaSoft.Tiff
{
    /// <summary>
    /// Reads the pages of TIFF and scanned PDF files and appends pages to TIFF files, through
    /// streams (libgdiplus can write no multi-page TIFF and maps no paths).
    /// </summary>
    internal static class PageFile
    {
        /// <summary>
        /// The pages of the TIFF or PDF at path: for a PDF, the images its pages hold (those PdfPig
        /// turns into PNG, and JPEG ones).
        /// </summary>
        public static List<Bitmap> Load(string path)
        {
            List<Bitmap> pages = new List<Bitmap>();
            byte[] data = File.ReadAllBytes(path);
            // Only a file starting with the bytes %PDF is read as PDF; anything else, including a
            // file under four bytes, goes to LibTiff.
            if (data.Length >= 4 && data[0] == '%' && data[1] == 'P' && data[2] == 'D' && data[3] == 'F')
            {
                using (PdfDocument pdf = PdfDocument.Open(data))
                {
                    foreach (Page page in pdf.GetPages())
                    {
                        // A PDF page may add no image or several, so the count returned need not
                        // match the PDF's page count; images that are neither PNG-convertible nor
                        // JPEG are skipped.
                        foreach (IPdfImage img in page.GetImages())
                        {
                            byte[] png;
                            if (img.TryGetPng(out png))
                            {
                                // The MemoryStream stays open because a Bitmap made from a stream
                                // needs that stream for the bitmap's whole life.
                                pages.Add(new Bitmap(new MemoryStream(png)));
                            }
                            else if (img.RawBytes.Length > 1 && img.RawBytes[0] == 0xFF && img.RawBytes[1] == 0xD8)
                            {
                                // A JPEG (DCTDecode) image: its raw bytes are a JPEG file
                                pages.Add(new Bitmap(new MemoryStream(img.RawMemory.ToArray())));
                            }
                        }
                    }
                }
                return pages;
            }
            // LibTiff reads from a stream over the bytes already loaded; if it cannot open them it
            // returns null and an empty list comes back.
            using (BitMiracle.LibTiff.Classic.Tiff tif = BitMiracle.LibTiff.Classic.Tiff.ClientOpen(path, "r", new MemoryStream(data), new TiffStream()))
            {
                if (tif == null)
                {
                    return pages;
                }
                // The first directory is current after opening and ReadDirectory returns false
                // after the last one, so each directory gives one page.
                do
                {
                    int w = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                    int h = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                    int[] raster = new int[w * h];
                    // Top-left orientation puts row 0 at the top, as the bitmap stores it, and
                    // LibTiff turns the page into 8-bit RGBA whatever its own format.
                    tif.ReadRGBAImageOriented(w, h, raster, Orientation.TOPLEFT);
                    Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
                    BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    for (int i = 0; i < raster.Length; i++)
                    {
                        // ABGR from LibTiff to ARGB for the bitmap
                        int p = raster[i];
                        // Red stored as 0xFF0000FF keeps alpha and green, has red moved up to bits
                        // 16-23 and blue moved down, and becomes 0xFFFF0000; the mask after >> 16
                        // drops sign bits.
                        raster[i] = (p & unchecked((int)0xFF00FF00)) | ((p & 0xFF) << 16) | ((p >> 16) & 0xFF);
                    }
                    for (int y = 0; y < h; y++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(raster, y * w, bd.Scan0 + y * bd.Stride, w);
                    }
                    bmp.UnlockBits(bd);
                    pages.Add(bmp);
                }
                while (tif.ReadDirectory());
            }
            return pages;
        }

        /// <summary>
        /// Appends the pages to the TIFF at path, making it when missing.
        /// </summary>
        public static void Append(string path, IEnumerable<Image> pages)
        {
            using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            using (BitMiracle.LibTiff.Classic.Tiff tif = BitMiracle.LibTiff.Classic.Tiff.ClientOpen(path, fs.Length > 0 ? "a" : "w", fs, new TiffStream()))
            {
                foreach (Image page in pages)
                {
                    // WritePage works on a copy, disposed after each page, so the caller's images
                    // are neither changed nor locked.
                    using (Bitmap bmp = new Bitmap(page))
                    {
                        WritePage(tif, bmp);
                    }
                }
            }
        }

        private static void WritePage(BitMiracle.LibTiff.Classic.Tiff tif, Bitmap bmp)
        {
            int w = bmp.Width, h = bmp.Height;
            tif.SetField(TiffTag.IMAGEWIDTH, w);
            tif.SetField(TiffTag.IMAGELENGTH, h);
            tif.SetField(TiffTag.SAMPLESPERPIXEL, 3);
            tif.SetField(TiffTag.BITSPERSAMPLE, 8);
            tif.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
            tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tif.SetField(TiffTag.COMPRESSION, Compression.DEFLATE);
            // One strip holds all rows, and the resolution tags copy the bitmap's DPI, for example
            // 300 by 300 per inch.
            tif.SetField(TiffTag.ROWSPERSTRIP, h);
            tif.SetField(TiffTag.XRESOLUTION, (double)bmp.HorizontalResolution);
            tif.SetField(TiffTag.YRESOLUTION, (double)bmp.VerticalResolution);
            tif.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            tif.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
            // Locking as 24bppRgb converts any source format to three bytes per pixel in BGR order
            // and drops alpha.
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            // The buffer is w * 3 bytes rather than Stride, because Stride may pad rows to four
            // bytes, for example 16 for a 5-pixel row.
            byte[] row = new byte[w * 3];
            for (int y = 0; y < h; y++)
            {
                System.Runtime.InteropServices.Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, row.Length);
                for (int x = 0; x < row.Length; x += 3)
                {
                    // BGR in the bitmap, RGB in the file
                    byte b = row[x];
                    row[x] = row[x + 2];
                    row[x + 2] = b;
                }
                // Rows go out in order from y = 0, as LibTiff needs for compressed scanlines.
                tif.WriteScanline(row, y);
            }
            bmp.UnlockBits(bd);
            tif.WriteDirectory();
        }

        /// <summary>
        /// True when at most noiseLevel percent of the image's pixels are dark.
        /// </summary>
        public static bool IsBlank(Image image, float noiseLevel)
        {
            using (Bitmap bmp = new Bitmap(image))
            {
                BitmapData bd = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[bmp.Width * 3];
                long dark = 0;
                for (int y = 0; y < bmp.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, row.Length);
                    for (int x = 0; x < row.Length; x += 3)
                    {
                        // A pixel is dark when its channels sum below 384, a mean under 128: (100,
                        // 120, 150) sums to 370 and counts, while (128, 128, 128) does not.
                        if (row[x] + row[x + 1] + row[x + 2] < 384)
                        {
                            dark++;
                        }
                    }
                }
                bmp.UnlockBits(bd);
                // Doubles avoid integer division: for 1000 by 1000 pixels and a noiseLevel of 0.5,
                // up to 5000 dark pixels still count as blank.
                return dark * 100.0 <= noiseLevel * (double)bmp.Width * bmp.Height;
            }
        }
    }
}
