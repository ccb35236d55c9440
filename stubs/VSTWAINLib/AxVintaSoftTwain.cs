// Stand-in for AxVSTWAINLib.AxVintaSoftTwain, the VintaSoft TWAIN ActiveX control (a device
// driver host, not rebuilt). Own code, written from its callers in GoScan. A source is a
// sub-folder of the folder the environment variable VSTWAIN_SOURCES names; its image files (TIFF,
// PNG), in name order, are the sheets in its feeder. Register verifies no registration code and so
// refuses every one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VSTWAINLib;

namespace AxVSTWAINLib
{
	public class _IVintaSoftTwainEvents_PostScanEvent
	{
		public int flag;

		public _IVintaSoftTwainEvents_PostScanEvent(int flag)
		{
			this.flag = flag;
		}
	}

	public delegate void _IVintaSoftTwainEvents_PostScanEventHandler(object sender, _IVintaSoftTwainEvents_PostScanEvent e);

	public class AxVintaSoftTwain : Control, ISupportInitialize
	{
		private const int CAP_XFERCOUNT = 1;
		private const int ICAP_ORIENTATION = 4368;
		private const int ICAP_THRESHOLD = 4387;
		private const int TWOR_LANDSCAPE = 3;

		// Sheets already taken from a feeder, by file, for every control of the process.
		private static readonly HashSet<string> s_Taken = new HashSet<string>();

		private string[] m_Sources = new string[0];
		private readonly Queue<string> m_Feeder = new Queue<string>();
		private readonly List<Bitmap> m_Buffer = new List<Bitmap>();
		private readonly Dictionary<int, float> m_Caps = new Dictionary<int, float>();

		public event _IVintaSoftTwainEvents_PostScanEventHandler PostScan;

		public AxVintaSoftTwain()
		{
			xferCount = -1;
			maxImages = -1;
			// Each Acquire starts from an empty buffer unless a caller turns cleaning off.
			autoCleanBuffer = 1;
		}

		public AxHost.State OcxState { get; set; }
		public string appProductName { get; set; }
		public int sourceIndex { get; set; }
		public int dataSourceState { get; private set; }
		public int errorCode { get; private set; }
		public string errorString { get; private set; }
		public int capability { get; set; }
		public enumCapType capType { get; set; }
		public float capValue { get; set; }
		public int showUI { get; set; }
		public int disableAfterAcquire { get; set; }
		public int maxImages { get; set; }
		public enumUnitOfMeasure unitOfMeasure { get; set; }
		public int autoCleanBuffer { get; set; }
		public int tiffMultiPage { get; set; }
		public enumTiffCompression tiffCompression { get; set; }
		public enumPixelType pixelType { get; set; }
		public int pixelFlavor { get; set; }
		public int xferCount { get; set; }
		public int pageSize { get; set; }
		public enumTransferMode transferMode { get; set; }
		public int duplexEnabled { get; set; }
		public float brightness { get; set; }
		public int resolution { get; set; }
		public int autoFeed { get; set; }
		public int feederEnabled { get; set; }
		public float noiseLevelInBlankImage { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>
		/// Lists the sources: the sub-folders of VSTWAIN_SOURCES, in name order.
		/// </summary>
		public int StartDevice()
		{
			string root = Environment.GetEnvironmentVariable("VSTWAIN_SOURCES");
			m_Sources = (root != null && Directory.Exists(root)) ? Directory.GetDirectories(root) : new string[0];
			Array.Sort(m_Sources, StringComparer.Ordinal);
			return 1;
		}

		/// <summary>
		/// The stand-in can verify no registration code, so it refuses every one.
		/// </summary>
		public int Register(string user, string email, string code)
		{
			return 0;
		}

		public int sourcesCount
		{
			get { return m_Sources.Length; }
		}

		public string GetSourceProductName(int index)
		{
			return Path.GetFileName(m_Sources[index]);
		}

		/// <summary>
		/// Opens source sourceIndex and loads its feeder with the sheets not yet taken.
		/// </summary>
		public int OpenDataSource()
		{
			if (sourceIndex < 0 || sourceIndex >= m_Sources.Length)
				return 0;
			string[] files = Directory.GetFiles(m_Sources[sourceIndex]);
			Array.Sort(files, StringComparer.Ordinal);
			m_Feeder.Clear();
			foreach (string file in files)
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if ((ext == ".tif" || ext == ".tiff" || ext == ".png") && !s_Taken.Contains(file))
					m_Feeder.Enqueue(file);
			}
			dataSourceState = 4;
			return 1;
		}

		public int CloseDataSource()
		{
			dataSourceState = 0;
			return 1;
		}

		private bool IsOpen
		{
			get { return dataSourceState != 0; }
		}

		public int IsCapSupported()
		{
			return (IsOpen && (capability == CAP_XFERCOUNT || capability == ICAP_ORIENTATION || capability == ICAP_THRESHOLD)) ? 1 : 0;
		}

		/// <summary>
		/// Keeps capValue for the capability; a transfer count goes to xferCount.
		/// </summary>
		public int SetCap()
		{
			if (IsCapSupported() != 1 || capType != enumCapType.ctValue)
				return 0;
			m_Caps[capability] = capValue;
			if (capability == CAP_XFERCOUNT)
				xferCount = (int)capValue;
			return 1;
		}

		public object GetPixelTypes()
		{
			return new enumPixelType[] { enumPixelType.ptBW, enumPixelType.ptGRAY, enumPixelType.ptRGB };
		}

		public object GetPageSizes()
		{
			errorCode = 0;
			return new int[] { (int)ENUM_TWSS.TWSS_A4LETTER, (int)ENUM_TWSS.TWSS_USLETTER, (int)ENUM_TWSS.TWSS_USLEGAL };
		}

		public int feederPresent
		{
			get { return IsOpen ? 1 : 0; }
		}

		public int feederLoaded
		{
			get { return (IsOpen && m_Feeder.Count > 0) ? 1 : 0; }
		}

		public int duplex
		{
			get { return 0; }
		}

		public float brightnessMaxValue
		{
			get { return 100; }
		}

		public int numImages
		{
			get { return m_Buffer.Count; }
		}

		/// <summary>
		/// Takes the sheets in the feeder (all with xferCount -1, at most maxImages) into the
		/// buffer as pixelType and raises PostScan with flag 0 for each; the source closes before
		/// the last one when disableAfterAcquire is 1.
		/// </summary>
		public int Acquire()
		{
			errorCode = 0;
			errorString = "";
			if (!IsOpen)
			{
				errorCode = 1;
				errorString = "Data source is not open.";
				return 0;
			}
			if (m_Feeder.Count == 0)
			{
				errorCode = 2;
				errorString = "No paper in the feeder.";
				return 0;
			}
			if (autoCleanBuffer == 1)
				m_Buffer.Clear();
			int count = (xferCount == -1) ? m_Feeder.Count : Math.Min(xferCount, m_Feeder.Count);
			if (maxImages > 0)
				count = Math.Min(count, maxImages);
			for (int i = 0; i < count; i++)
			{
				string file = m_Feeder.Dequeue();
				s_Taken.Add(file);
				m_Buffer.Add(Scan(file));
				if (i == count - 1 && disableAfterAcquire == 1)
					CloseDataSource();
				if (PostScan != null)
					PostScan(this, new _IVintaSoftTwainEvents_PostScanEvent(0));
			}
			return 1;
		}

		// One sheet as the scanner gives it: turned to pixelType and the orientation set.
		private Bitmap Scan(string file)
		{
			Bitmap sheet;
			if (Path.GetExtension(file).ToLowerInvariant() == ".png")
				using (FileStream fs = File.OpenRead(file))
					sheet = new Bitmap(new Bitmap(fs));
			else
				sheet = VintaSoft.Tiff.PageFile.Load(file)[0];
			float threshold;
			if (!m_Caps.TryGetValue(ICAP_THRESHOLD, out threshold))
				threshold = 128;
			Bitmap page = new Bitmap(sheet.Width, sheet.Height);
			for (int y = 0; y < sheet.Height; y++)
			{
				for (int x = 0; x < sheet.Width; x++)
				{
					Color c = sheet.GetPixel(x, y);
					int lum = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
					if (pixelType == enumPixelType.ptBW)
						c = (lum < threshold) ? Color.Black : Color.White;
					else if (pixelType == enumPixelType.ptGRAY)
						c = Color.FromArgb(lum, lum, lum);
					page.SetPixel(x, y, c);
				}
			}
			float orientation;
			if (m_Caps.TryGetValue(ICAP_ORIENTATION, out orientation) && (int)orientation == TWOR_LANDSCAPE)
				page.RotateFlip(RotateFlipType.Rotate270FlipNone);
			return page;
		}

		/// <summary>
		/// Appends buffer image index to the TIFF at path: 1 on success, 0 on failure.
		/// </summary>
		public int SaveImage(int index, string path)
		{
			try
			{
				VintaSoft.Tiff.PageFile.Append(path, new Image[] { m_Buffer[index] });
				return 1;
			}
			catch (Exception e)
			{
				errorCode = 3;
				errorString = e.Message;
				return 0;
			}
		}

		/// <summary>
		/// 1 when at most noiseLevelInBlankImage percent of the pixels of buffer image index are
		/// dark.
		/// </summary>
		public int IsBlankImage(int index)
		{
			return VintaSoft.Tiff.PageFile.IsBlank(m_Buffer[index], noiseLevelInBlankImage) ? 1 : 0;
		}
	}
}
