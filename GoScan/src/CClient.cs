/*
 * Holds the values of the current client session: batch and sequence numbers for file names, the
 * sheet counts of a scan, the last files delivered and the user and session IDs.
 */
namespace GoScan
{
	/// <summary>
	/// Every property reads and writes its backing field with no checks, so the ints start at 0 and
	/// the strings at null until a caller sets them.
	/// </summary>
	public class CClient
	{
		private int m_iBatchID;
		public int BatchID
		{
			set { m_iBatchID = value; }
			get { return m_iBatchID; }
		}
		/// <summary>
		/// When given to CDsn.SerializeImageFileName, this is padded to four digits, so 12 becomes
		/// 0012, while a value above 9999 keeps all its digits and lengthens the name.
		/// </summary>
		private int m_iSequenceNumber;
		public int SequenceNumber
		{
			set { m_iSequenceNumber = value; }
			get { return m_iSequenceNumber; }
		}
		/// <summary>
		/// PagesToScan and ActualPagesScanned are stored apart and nothing here compares them, so
		/// the caller must set both before any comparison.
		/// </summary>
		private int m_iPagesToScan;
		public int PagesToScan
		{
			set { m_iPagesToScan = value; }
			get { return m_iPagesToScan; }
		}
		private int m_iActualPagesScanned;
		public int ActualPagesScanned
		{
			set { m_iActualPagesScanned = value; }
			get { return m_iActualPagesScanned; }
		}
		private string m_sTargetFile;
		public string TargetFile
		{
			set { m_sTargetFile = value; }
			get { return m_sTargetFile; }
		}
		private string m_sReceipt;
		public string Receipt
		{
			set { m_sReceipt = value; }
			get { return m_sReceipt; }
		}
		private string m_sUserID;
		public string UserID
		{
			set { m_sUserID = value; }
			get { return m_sUserID; }
		}
		private string m_sSessionID;
		public string SessionID
		{
			set { m_sSessionID = value; }
			get { return m_sSessionID; }
		}
		/// <summary>
		/// Plain, encrypted and reencrypted forms of each ID are held side by side; none is derived
		/// from another here, so each must be set on its own.
		/// </summary>
		private string m_sUserIDencrypted;
		public string UserIDencrypted
		{
			set { m_sUserIDencrypted = value; }
			get { return m_sUserIDencrypted; }
		}
		private string m_sSessionIDencrypted;
		public string SessionIDencrypted
		{
			set { m_sSessionIDencrypted = value; }
			get { return m_sSessionIDencrypted; }
		}
		private string m_sUserIDreencrypted;
		public string UserIDreencrypted
		{
			set { m_sUserIDreencrypted = value; }
			get { return m_sUserIDreencrypted; }
		}
		private string m_sSessionIDreencrypted;
		public string SessionIDreencrypted
		{
			set { m_sSessionIDreencrypted = value; }
			get { return m_sSessionIDreencrypted; }
		}
	}
}
