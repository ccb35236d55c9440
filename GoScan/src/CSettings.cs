/*
 * Holds the current scanner settings for a TWAIN device and turns TWAIN code values into readable
 * names. The settings are plain fields behind properties, and only ScannerLayout checks its input.
 * The class declares no constructor, so numeric settings start at zero and the pixel type starts
 * at its enum's zero value until InitSettings assigns the defaults. The three Get...String methods
 * are independent lookups that map a page size, unit or pixel type code to text, with fallback
 * text for unknown codes.
 */
using System.Windows.Forms;
using VSTWAINLib;

namespace GoScan
{
	public class CSettings
	{
        #region dataEntities
        /// <summary>
        /// Feed mode codes stored in ScannerCommunication: 0 for one-sided and 1 for two-sided
        /// scanning.
        /// </summary>
        public enum Protocols:int 
        {
            SIMPLEX=0,
            DUPLEX=1
        }
        // Private Vars
        private const byte TWOR_ROT0 = 0;
        /// <summary>
        /// Rotation codes named after their angle, from 0 for no turn up to 3 for 270 degrees.
        /// </summary>
        private const byte TWOR_ROT90 = 1;
        private const byte TWOR_ROT180 = 2;
		private const byte TWOR_ROT270 = 3;
        /// <summary>
        /// A public field rather than a constant, so ScannerLayout compares against its current
        /// value; it starts as rotation 0.
        /// </summary>
        public byte TWOR_PORTRAIT = TWOR_ROT0;
        private byte m_bLayout;
        private int m_iResolution;
        private int m_iCommunication;
        private int m_iBrightness;
        private float m_fMaxBrightness;
        /// <summary>
        /// Holds the enum's zero value until InitSettings sets black and white.
        /// </summary>
        private enumPixelType m_Color;
        /// <summary>
        /// Equals SIMPLEX, i.e. 0.
        /// </summary>
        public int SINGLE = (int) CSettings.Protocols.SIMPLEX;
        private int m_iScannerPageFeed;
        private int m_iPageSize;

        // public control vars
        public int MAX_PAGE_SIZES = 54;
        /// <summary>
        /// Like MAX_PAGE_SIZES above, a public limit kept as an ordinary field, so callers read it
        /// and could change it at run time.
        /// </summary>
        public int MAX_IMAGES = 999;
        /// <summary>
        /// Adds rotation codes 1 and 2, so landscape is stored as 3, one of only two values the
        /// ScannerLayout setter keeps.
        /// </summary>
        public byte TWOR_LANDSCAPE = TWOR_ROT90+TWOR_ROT180;        
        public int ICAP_ORIENTATION = 4368;
        /// <summary>
        /// TWAIN container type codes: one value is 1, array 2, range 3 and enumeration 4.
        /// </summary>
        public byte TWON_ARRAY = 2;
        public byte TWON_ENUMERATION = 4;
        public byte TWON_ONEVALUE = 1;
        public byte TWON_RANGE = 3;
        /// <summary>
        /// Feed value that InitSettings assigns to ScannerPageFeed.
        /// </summary>
        public int AUTO = 1;
        #endregion
        /// <summary>
        /// Keeps only portrait (0) or landscape (3), as the two fields currently hold them. Any
        /// other byte is stored as portrait, so a caller that sets 2 reads back 0.
        /// </summary>
        public byte ScannerLayout
        {
            set
            {
                if (value == TWOR_PORTRAIT || value == TWOR_LANDSCAPE)
                    m_bLayout = value;
                else
                    m_bLayout = TWOR_PORTRAIT;
		    }
            get { return m_bLayout; }
        }
        /// <summary>
        /// Stored as given with no range check; it stays zero until a caller sets it, since
        /// InitSettings leaves it alone.
        /// </summary>
        public int ScannerResolution
        {
            set { m_iResolution = value; }
            get { return m_iResolution; }
        }
        public int ScannerCommunication
        {
            set { m_iCommunication = value; }
            get { return m_iCommunication; }
        }
        /// <summary>
        /// Brightness is not checked against MaxBrightness; the two are kept apart, one as an int
        /// and one as a float, and neither is reset by InitSettings.
        /// </summary>
        public int ScannerBrightness
        {
            set { m_iBrightness = value; }
            get { return m_iBrightness; }
        }
        public float MaxBrightness
        {
            set { m_fMaxBrightness = value; }
            get { return m_fMaxBrightness; }
        }
        /// <summary>
        /// Typed as the TWAIN pixel type enum, while GetPixelTypeString takes the same value as an
        /// int.
        /// </summary>
        public enumPixelType ScannerColor
        {
            set { m_Color = value; }
            get { return m_Color; }
        }
        /// <summary>
        /// Holds the feed value; InitSettings sets it to AUTO, i.e. 1.
        /// </summary>
        public int ScannerPageFeed
        {
            set { m_iScannerPageFeed = value; }
            get { return m_iScannerPageFeed; }
        }
        /// <summary>
        /// Holds an ENUM_TWSS code as an int, which GetPageSizeString turns into a name.
        /// </summary>
        public int PageSize
        {
            set { m_iPageSize = value; }
            get { return m_iPageSize; }
        }

        #region methodDefs
        /// <summary>
        /// Resets communication to SIMPLEX, layout to portrait, colour to black and white, feed to
        /// AUTO and page size to US Letter. Resolution, brightness and MaxBrightness are left as
        /// they are. Any of the five reset values set before this call is overwritten.
        /// </summary>
        public void InitSettings()
        {
            m_iCommunication = (int)CSettings.Protocols.SIMPLEX;
            // Assigns the field directly instead of going through ScannerLayout; the value is the
            // one that setter falls back to anyway.
            m_bLayout = TWOR_PORTRAIT;
            m_Color = enumPixelType.TWPT_BW;
            m_iScannerPageFeed = AUTO;
            m_iPageSize = (int)ENUM_TWSS.TWSS_USLETTER;
        }

        /// <summary>
        /// Maps an ENUM_TWSS code to its name without the TWSS_ prefix, e.g. the code of
        /// TWSS_USLETTER gives "USLETTER". Each case compares against an enum member cast to int,
        /// so the mapping follows the library's numbering.
        /// </summary>
        public string GetPageSizeString(int iVal)
        {
            string rStr;

            switch (iVal)
            {
                case ((int)ENUM_TWSS.TWSS_NONE):
                    rStr = "None";
                    break;
                case ((int)ENUM_TWSS.TWSS_A4LETTER):
                    rStr = "A4LETTER";
                    break;
                case ((int)ENUM_TWSS.TWSS_B5LETTER):
                    rStr = "B5LETTER";
                    break;
                case ((int)ENUM_TWSS.TWSS_USLETTER):
                    rStr = "USLETTER";
                    break;
                case ((int)ENUM_TWSS.TWSS_USLEGAL):
                    rStr = "USLEGAL";
                    break;
                case ((int)ENUM_TWSS.TWSS_A5):
                    rStr = "A5";
                    break;
                case ((int)ENUM_TWSS.TWSS_B4):
                    rStr = "B4";
                    break;
                case ((int)ENUM_TWSS.TWSS_B6):
                    rStr = "B6";
                    break;
                case ((int)ENUM_TWSS.TWSS_USLEDGER):
                    rStr = "USLEDGER";
                    break;
                case ((int)ENUM_TWSS.TWSS_USEXECUTIVE):
                    rStr = "USEXECUTIVE";
                    break;
                case ((int)ENUM_TWSS.TWSS_A3):
                    rStr = "A3";
                    break;
                case ((int)ENUM_TWSS.TWSS_B3):
                    rStr = "B3";
                    break;
                case ((int)ENUM_TWSS.TWSS_A6):
                    rStr = "A6";
                    break;
                case ((int)ENUM_TWSS.TWSS_C4):
                    rStr = "C4";
                    break;
                case ((int)ENUM_TWSS.TWSS_C5):
                    rStr = "C5";
                    break;
                case ((int)ENUM_TWSS.TWSS_C6):
                    rStr = "C6";
                    break;
                case ((int)ENUM_TWSS.TWSS_4A0):
                    rStr = "4A0";
                    break;
                case ((int)ENUM_TWSS.TWSS_2A0):
                    rStr = "2A0";
                    break;
                case ((int)ENUM_TWSS.TWSS_A0):
                    rStr = "A0";
                    break;
                case ((int)ENUM_TWSS.TWSS_A1):
                    rStr = "A1";
                    break;
                case ((int)ENUM_TWSS.TWSS_A2):
                    rStr = "A2";
                    break;
                case ((int)ENUM_TWSS.TWSS_A7):
                    rStr = "A7";
                    break;
                case ((int)ENUM_TWSS.TWSS_A8):
                    rStr = "A8";
                    break;
                case ((int)ENUM_TWSS.TWSS_A9):
                    rStr = "A9";
                    break;
                case ((int)ENUM_TWSS.TWSS_A10):
                    rStr = "A10";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB0):
                    rStr = "ISOB0";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB1):
                    rStr = "ISOB1";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB2):
                    rStr = "ISOB2";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB5):
                    rStr = "ISOB5";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB7):
                    rStr = "ISOB7";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB8):
                    rStr = "ISOB8";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB9):
                    rStr = "ISOB9";
                    break;
                case ((int)ENUM_TWSS.TWSS_ISOB10):
                    rStr = "ISOB10";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB0):
                    rStr = "JISB0";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB1):
                    rStr = "JISB1";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB2):
                    rStr = "JISB2";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB3):
                    rStr = "JISB3";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB4):
                    rStr = "JISB4";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB6):
                    rStr = "JISB6";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB7):
                    rStr = "JISB7";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB8):
                    rStr = "JISB8";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB9):
                    rStr = "JISB9";
                    break;
                case ((int)ENUM_TWSS.TWSS_JISB10):
                    rStr = "JISB10";
                    break;
                case ((int)ENUM_TWSS.TWSS_C0):
                    rStr = "C0";
                    break;
                case ((int)ENUM_TWSS.TWSS_C1):
                    rStr = "C1";
                    break;
                case ((int)ENUM_TWSS.TWSS_C2):
                    rStr = "C2";
                    break;
                case ((int)ENUM_TWSS.TWSS_C3):
                    rStr = "C3";
                    break;
                case ((int)ENUM_TWSS.TWSS_C7):
                    rStr = "C7";
                    break;
                case ((int)ENUM_TWSS.TWSS_C8):
                    rStr = "C8";
                    break;
                case ((int)ENUM_TWSS.TWSS_C9):
                    rStr = "C9";
                    break;
                case ((int)ENUM_TWSS.TWSS_C10):
                    rStr = "C10";
                    break;
                case ((int)ENUM_TWSS.TWSS_USSTATEMENT):
                    rStr = "USSTATEMENT";
                    break;
                case ((int)ENUM_TWSS.TWSS_BUSINESSCARD):
                    rStr = "BUSINESSCARD";
                    break;
                // Any code not listed yields "Other" rather than an exception, so the result is
                // never null.
                default:
                    rStr = "Other";
                    break;
            }
            return rStr;
        }
        /// <summary>
        /// Maps an ENUM_TWUN unit code to a lower-case name, e.g. the code of TWUN_INCHES gives
        /// "inches".
        /// </summary>
        public string GetUnitOfMeasureString(int iVal)
        {
            switch (iVal)
            {
                case ((int)ENUM_TWUN.TWUN_INCHES):
                    return "inches";
                case ((int)ENUM_TWUN.TWUN_CENTIMETERS):
                    return "centimeters";
                case ((int)ENUM_TWUN.TWUN_PICAS):
                    return "picas";
                case ((int)ENUM_TWUN.TWUN_POINTS):
                    return "points";
                case ((int)ENUM_TWUN.TWUN_TWIPS):
                    return "twips";
                case ((int)ENUM_TWUN.TWUN_PIXELS):
                    return "pixels";
                // Unknown unit codes give "Not supported value" instead of throwing.
                default:
                    return "Not supported value";
            }
        }
        /// <summary>
        /// Maps a pixel type code to its name without the TWPT_ prefix. A caller holding
        /// ScannerColor casts it to int first, e.g. (int)enumPixelType.TWPT_GRAY gives "GRAY".
        /// </summary>
        public string GetPixelTypeString(int iVal)
        {
            switch (iVal)
            {
                case ((int)enumPixelType.TWPT_BW):
                    return "BW";
                case ((int)enumPixelType.TWPT_GRAY):
                    return "GRAY";
                case ((int)enumPixelType.TWPT_RGB):
                    return "RGB";
                case ((int)enumPixelType.TWPT_PALETTE):
                    return "PALETTE";
                case ((int)enumPixelType.TWPT_CMY):
                    return "CMY";
                case ((int)enumPixelType.TWPT_CMYK):
                    return "CMYK";
                case ((int)enumPixelType.TWPT_YUV):
                    return "YUV";
                case ((int)enumPixelType.TWPT_YUVK):
                    return "YUVK";
                case ((int)enumPixelType.TWPT_CIEXYZ):
                    return "CIEXYZ";
                case ((int)enumPixelType.TWPT_LAB):
                    return "LAB";
                // Unlisted codes return the same fallback text as GetUnitOfMeasureString, so a
                // caller cannot tell from the text alone which lookup failed.
                default:
                    return "Not supported value";
            }
        }
        #endregion
	}
}
