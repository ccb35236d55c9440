/*
 * Holds the program's status and error texts, plus the settings kept in GoScan.ini beside the
 * executable. Constructing the object loads the Server, Global and HotFolder sections into plain
 * string properties at once. Callers may change those properties and then call PersistINI, which
 * writes all of them back under the same section and key names. ReadINI and PersistINI share the
 * file path field and the section constants, so a key renamed in one method must be renamed in the
 * other, or its value will stop carrying over between runs.
 */
using System;
using System.Windows.Forms;
using conceiveTECH.IniLib;

namespace GoScan
{
	/// <summary>
	/// Derives from IniStructure, yet ReadINI and PersistINI each work on a separate IniStructure
	/// instance, so the values they move live only in the properties below.
	/// </summary>
	public class CIni : IniStructure
	{
        // Ini file const
        const string GLOBAL = "Global";
        /// <summary>
        /// Section names used by both ReadINI and PersistINI, so a change here moves both where a
        /// key is read and where it is written.
        /// </summary>
        const string SERVER = "Server";
        const string HOTFOLDER = "HotFolder";

        // public message strings
        public string sAppName = "GoScan";
        /// <summary>
        /// The message texts are public fields with default values, so any caller can replace a
        /// text before it is shown.
        /// </summary>
        public string sCriticalError = "GoScan Critical Error";
        public string sTwainRegErr = "Registration of Twain Driver failed.";
        /// <summary>
        /// {0:D} placeholders expect an integral argument such as a count or sequence number;
        /// String.Format throws a FormatException if the D specifier meets a non-integral value.
        /// </summary>
        public string sDevicesFound = "{0:D} scanning device(s) found.";
        public string sPageSizesAvail = "{0:D} page size(s) available to select from.";
        public string sMustSelect = "Please select a scanning device.";
        public string sDeviceSelected = "Scanning device selected.";
        public string sNoDevices = "No scanning devices detected - please call Helpdesk.";
        public string sDeviceErr = "Could not start device due to error.";
        public string sBadDevice = "Invalid TWAIN Device deleted - removing from list!";
        public string sScannerReady = "Scanner ready.";
        public string sScannerOffline="Scanner is offline or unplugged.";
        public string sNonSupportedDevice = "Removed unsupported scanning device.";
        public string sAbortScan = "Current scanned batch aborted.";
        public string sBlankImage = "Blank image scanned.";
        public string sScanComplete = "[Image scanned - Sequence #{0:D}]";
        public string sLoadPaper = "Please load scanner with paper.";
        /// <summary>
        /// Spans several lines through embedded newline characters, which a message box shows as
        /// line breaks.
        /// </summary>
        public string sNoDevicesExplicit = "GoScan could not find any scanning devices on your system.\n\n"
                                            + "After your click on the OK button GoScan will shut itself down so you may\n"
                                            + "either add a scanner to your system or contact your IT Support Group for assistance.";
        public string sFileMaintenance = "Performing file maintenance";
        /// <summary>
        /// Ends with a colon and a space so that a reason can be joined directly after it; the
        /// connection and transmission failure texts below follow the same pattern.
        /// </summary>
        public string sFileError = "File Not Saved due to: ";
        public string sXMITStart = "Commencing secure upload - please standby.";
        public string sXMITOK = "File uploaded successfully - {0:D} bytes.";
        public string sXMITReceiptOK = "Receipt file transmitted successfully!";
        public string sXMITNotEstablished = "Connection to transmission server failed: ";
        public string sXMITFailed = "Transmission failed: ";
        public string sXMITCleanUp = "Housekeeping performed on remote server.";
        public string sInvalidSession = "A session could not be established with the server.\nPlease contact customer support.";
        public string sWebServiceFailed = "Web Service Error";
        public string sWebServerError = "A critical error has occurred on the Web Server.\nPlease contact Helpdesk.";
        /// <summary>
        /// Takes an integral return code, e.g. 5 gives "Processing document failed: rc=5".
        /// </summary>
        public string sProcessDocFailed = "Processing document failed: rc={0:D}";
        public string sProcessDocOK = "Document {0:S} processed on server.";
        public string sDoMyWork = "Hello Mr. Miller, I will now do your work!";
        public string sCrippledMaxCount = "Your demonstration copy of GoScan has expired - please contact sales@vendor.example";
        /// <summary>
        /// Takes two arguments: an integral count for {0:D} and any value for {1}, e.g. 3 and "TIF"
        /// give "3 TIF file(s) to process in hot-folder".
        /// </summary>
        public string sHotFolderRcvd = "{0:D} {1} file(s) to process in hot-folder";
        public string sPostProc = "Post-processing data blocks";
        public string sCoverSheetRequired = "Do you plan on using cover pages for this sequence of work?  "
                                             + "If so please click on 'Yes' and define your static value to search for.";

        /// <summary>
        /// Full path of the settings file, built from the folder the executable started from;
        /// ReadINI and PersistINI both use it.
        /// </summary>
        private string m_sINI = Application.StartupPath+"\\GoScan.ini";

        // public var properties
        #region ini entities
        private string m_sHelpURL;
        /// <summary>
        /// Each setting is a plain string with no validation; numeric ones such as the threshold
        /// and the polling interval stay as text and have to be parsed wherever they are used.
        /// </summary>
        public string HelpURL
        {
            set { m_sHelpURL = value; }
            get { return m_sHelpURL; }
        }
        private string m_sImageDir;
        public string ImageDir
        {
            set { m_sImageDir = value; }
            get { return m_sImageDir; }
        }
        private string m_sHotFolderDir;
        public string HotFolder
        {
            set { m_sHotFolderDir = value; }
            get { return m_sHotFolderDir; }
        }
        private string m_sFTPServer;
        public string FTPServer
        {
            set { m_sFTPServer = value; }
            get { return m_sFTPServer; }
        }
        private string m_sFTPUser;
        public string FTPUser
        {
            set { m_sFTPUser = value; }
            get { return m_sFTPUser; }
        }
        private string m_sFTPPasswd;
        public string FTPPasswd
        {
            set { m_sFTPPasswd = value; }
            get { return m_sFTPPasswd; }
        }
        private string m_sFTPPath;
        public string FTPPath
        {
            set { m_sFTPPath = value; }
            get { return m_sFTPPath; }
        }
        private string m_sImageProcessingThreshold;
        public string ImageProcessingThreshold
        {
            set { m_sImageProcessingThreshold = value; }
            get { return m_sImageProcessingThreshold; }
        }
        private string m_sPollingInterval;
        public string PollingInterval
        {
            set { m_sPollingInterval = value; }
            get { return m_sPollingInterval; }
        }
        #endregion

        /// <summary>
        /// Loads the file at construction, so the properties hold file values, or null, as soon as
        /// the object exists.
        /// </summary>
        public CIni()
		{
            ReadINI();
		}

        /// <summary>
        /// Reads every setting into the properties: Server keys first, then Global, then HotFolder.
        /// If ReadIni returns null, nothing is assigned and the properties keep their current
        /// values.
        /// </summary>
        public void ReadINI()
        {
            IniStructure x = IniStructure.ReadIni(m_sINI);
            if (x != null)
            {
                string[] aCategories = x.GetCategories();
                string[] aKeys = x.GetKeys(GLOBAL);
                try
                {
                    HelpURL = x.GetValue(SERVER, "Help");
                    // Only FTPServer is turned from null into an empty string, so code testing it
                    // for emptiness need not check for null; the other properties keep whatever
                    // GetValue returns.
                    if ((FTPServer = x.GetValue(SERVER, "FTPServer")) == null)
                        FTPServer = "";
                    FTPUser = x.GetValue(SERVER, "FTPUser");
                    FTPPasswd = x.GetValue(SERVER, "FTPPasswd");
                    FTPPath = x.GetValue(SERVER, "FTPPath");
                    ImageDir = x.GetValue(GLOBAL, "ImageDir");
                    HotFolder = x.GetValue(GLOBAL, "HotFolderDir");
                    ImageProcessingThreshold = x.GetValue(HOTFOLDER, "ImageProcessingThreshold");
                    PollingInterval = x.GetValue(HOTFOLDER, "PollingInterval");
                }
                catch (Exception e)
                {
                    // An exception stops the reads at the failing key. Properties assigned before
                    // it hold new values, later ones keep their old values, and the user sees the
                    // exception message.
                    MessageBox.Show("Please check the INI file for a missing or misspelled variable [Ref: "+e.Message+"]");
                }
            }
        }

        /// <summary>
        /// Takes the in-memory user settings and flushes to the ini file
        /// </summary>
        public void PersistINI()
        {
            // Builds a new structure from the current property values, so only the keys listed
            // here are written. Each key name matches the one ReadINI looks up; for example,
            // HotFolder is stored as HotFolderDir in Global.
            IniStructure GoScan = new IniStructure();

            // global section first
            GoScan.AddCategory(GLOBAL);
            GoScan.AddValue(GLOBAL, "ImageDir", ImageDir);
            GoScan.AddValue(GLOBAL, "HotFolderDir", HotFolder);
            
            // server section now
            GoScan.AddCategory(SERVER);
            GoScan.AddValue(SERVER, "Help", HelpURL);
            GoScan.AddValue(SERVER, "FTPServer", FTPServer);
            GoScan.AddValue(SERVER, "FTPUser", FTPUser);
            GoScan.AddValue(SERVER, "FTPPasswd", FTPPasswd);
            GoScan.AddValue(SERVER, "FTPPath", FTPPath);
            GoScan.AddCategory(HOTFOLDER);
            GoScan.AddValue(HOTFOLDER, "ImageProcessingThreshold", ImageProcessingThreshold);
            GoScan.AddValue(HOTFOLDER, "PollingInterval", PollingInterval);
            // The header text carries the save time, formatted by DateTime.ToString under the
            // current culture.
            IniStructure.WriteIni(GoScan, m_sINI, "GoScan Initialization File "
                                                + "\nModified: " + System.DateTime.Now.ToString());
        }
	}
}
