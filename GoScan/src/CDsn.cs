/*
 * Keeps the evaluation counter and builds the output file names. The count of images scanned so
 * far lives in GoScan.lic beside the executable; the maximum is fixed here.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GoScan
{
	public class CDsn
	{
		/// <summary>
		/// Images an evaluation copy may scan.
		/// </summary>
		private const int MAX_CRIPPLED_IMAGES = 500;
		private string m_sLicFile = Application.StartupPath + "\\GoScan.lic";
		private int m_iCrippledCount;

		public int MaxCrippledImages
		{
			get { return MAX_CRIPPLED_IMAGES; }
		}
		public int CurrentCrippledCount
		{
			get { return m_iCrippledCount; }
		}

		/// <summary>
		/// Loads the count of images scanned so far; 0 while there is no licence file.
		/// </summary>
		public int GetCrippledCount()
		{
			m_iCrippledCount = 0;
			if (File.Exists(m_sLicFile))
			{
				m_iCrippledCount = Convert.ToInt32(File.ReadAllText(m_sLicFile).Trim());
			}
			return m_iCrippledCount;
		}

		/// <summary>
		/// Adds iImages to the count and saves it.
		/// </summary>
		public void IncrementCrippledCount(int iImages)
		{
			m_iCrippledCount += iImages;
			File.WriteAllText(m_sLicFile, m_iCrippledCount.ToString());
		}

		/// <summary>
		/// Builds a TIFF file name from the batch, the sequence, the page count and a suffix, e.g.
		/// 1001, 1, 7 and "MASTER" give "1001-0001-0007-MASTER.tif".
		/// </summary>
		public string SerializeImageFileName(int iBatch, int iSequence, int iPageCount, string sSuffix)
		{
			return String.Format("{0:D}-{1:D4}-{2:D4}-{3}.tif", iBatch, iSequence, iPageCount, sSuffix);
		}
		public string SerializeImageFileName(int iBatch, int iSequence, int iPageCount, int iSuffix)
		{
			return SerializeImageFileName(iBatch, iSequence, iPageCount, iSuffix.ToString());
		}
	}
}
