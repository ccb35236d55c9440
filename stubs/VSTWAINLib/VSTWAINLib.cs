// Stand-in for VSTWAINLib, the type library of the VintaSoft TWAIN ActiveX control: the enums
// GoScan names. The files GoScan came from were written against different versions, so one value
// may carry several names (ptBW, TWPT_BW and vsTWPT_BW are one). Codes follow the TWAIN
// specification.
namespace VSTWAINLib
{
	public enum enumPixelType
	{
		TWPT_BW = 0, TWPT_GRAY = 1, TWPT_RGB = 2, TWPT_PALETTE = 3, TWPT_CMY = 4, TWPT_CMYK = 5,
		TWPT_YUV = 6, TWPT_YUVK = 7, TWPT_CIEXYZ = 8, TWPT_LAB = 9,
		ptBW = 0, ptGRAY = 1, ptRGB = 2,
		vsTWPT_BW = 0, vsTWPT_GRAY = 1, vsTWPT_RGB = 2
	}

	public enum ENUM_TWSS
	{
		TWSS_NONE = 0, TWSS_A4LETTER = 1, TWSS_B5LETTER = 2, TWSS_USLETTER = 3, TWSS_USLEGAL = 4,
		TWSS_A5 = 5, TWSS_B4 = 6, TWSS_B6 = 7, TWSS_USLEDGER = 9, TWSS_USEXECUTIVE = 10,
		TWSS_A3 = 11, TWSS_B3 = 12, TWSS_A6 = 13, TWSS_C4 = 14, TWSS_C5 = 15, TWSS_C6 = 16,
		TWSS_4A0 = 17, TWSS_2A0 = 18, TWSS_A0 = 19, TWSS_A1 = 20, TWSS_A2 = 21, TWSS_A7 = 22,
		TWSS_A8 = 23, TWSS_A9 = 24, TWSS_A10 = 25, TWSS_ISOB0 = 26, TWSS_ISOB1 = 27,
		TWSS_ISOB2 = 28, TWSS_ISOB5 = 29, TWSS_ISOB7 = 30, TWSS_ISOB8 = 31, TWSS_ISOB9 = 32,
		TWSS_ISOB10 = 33, TWSS_JISB0 = 34, TWSS_JISB1 = 35, TWSS_JISB2 = 36, TWSS_JISB3 = 37,
		TWSS_JISB4 = 38, TWSS_JISB6 = 39, TWSS_JISB7 = 40, TWSS_JISB8 = 41, TWSS_JISB9 = 42,
		TWSS_JISB10 = 43, TWSS_C0 = 44, TWSS_C1 = 45, TWSS_C2 = 46, TWSS_C3 = 47, TWSS_C7 = 48,
		TWSS_C8 = 49, TWSS_C9 = 50, TWSS_C10 = 51, TWSS_USSTATEMENT = 52, TWSS_BUSINESSCARD = 53
	}

	public enum ENUM_TWUN
	{
		TWUN_INCHES = 0, TWUN_CENTIMETERS = 1, TWUN_PICAS = 2, TWUN_POINTS = 3, TWUN_TWIPS = 4,
		TWUN_PIXELS = 5
	}

	public enum enumUnitOfMeasure { umInches = 0, umCentimeters = 1, umPixels = 5 }

	public enum enumCapType { ctArray = 3, ctEnum = 4, ctValue = 5, ctRange = 6 }

	public enum enumTiffCompression
	{
		tcNone = 1, tcTiffG3 = 3, tcTiffG4 = 4, tcLZW = 5,
		vsTWTF_NONE = 1, vsTWTF_ADOBE_DEFLATE = 8
	}

	public enum enumTransferMode { tmNative = 0, tmFile = 1, tmMemory = 2, vsTWSX_NATIVE = 0, vsTWSX_FILE = 1, vsTWSX_MEMORY = 2 }
}
