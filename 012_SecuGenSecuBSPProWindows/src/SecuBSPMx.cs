/*
 * Declares the managed side of a fingerprint biometric service wrapper: numeric enums for error
 * codes, device models, FIR kinds and settings, plus plain data classes for FIR records, init
 * defaults, device info and exported samples. SecuBSPMx keeps its results in private fields and
 * exposes them as properties. Its public Enroll, Verify, VerifyMatch and CreateTemplate calls
 * forward to underscore-prefixed methods and pass the ANSI378 format. Device ids are shorts that
 * pack the model in the low byte and the instance number in the high byte. Module exposes kernel32
 * library loading and procedure lookup with handles held as int.
 */
#pragma warning disable 1591

namespace SecuGen.SecuBSPPro.Windows
{
using System;
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;
using System.Windows.Forms;

#region Enums
/// <summary>
/// Codes are grouped by range: device errors from 257, capture and user outcomes from 513, data and
/// template errors below 24. ERROR_NONE (0) is the success value, for example from SetFIRFormat.
/// </summary>
public enum BSPError : int
{
	ERROR_CAPTURE_TIMEOUT		= 515,
	ERROR_USER_BACK				= 514,
	ERROR_USER_CANCEL			= 513,

	ERROR_DEVICE_INFO_FAILED	= 265,
	ERROR_DEVICE_GAIN			= 264,
	ERROR_DEVICE_CONTRAST		= 263,
	ERROR_DEVICE_BRIGHTNESS		= 262,
	ERROR_DEVICE_NOT_OPENED		= 261,
	ERROR_DEVICE_ALREADY_OPENED	= 260,
	ERROR_WRONG_DEVICE_ID		= 259,
	ERROR_INVALID_DEVICE_ID		= 258,
	ERROR_DEVICE_OPEN_FAIL		= 257,

	ERROR_INVALID_TEMPLATE		= 23,
	ERROR_INVALID_MINSIZE		= 22,
	ERROR_INIT_SECURITYLEVEL	= 21,
	ERROR_INIT_IDENTIFYQUALITY	= 20,
	ERROR_INIT_VERIFYQUALITY	= 19,
	ERROR_INIT_ENROLLQUALITY	= 18,
	ERROR_INIT_SAMPLESPERFINGER	= 17,
	ERROR_INIT_MAXFINGER		= 16,
	ERROR_VALIDITY_FAIL			= 15,
	ERROR_UNKNOWN_VERSION		= 14,
	ERROR_UNKNOWN_FORMAT		= 13,
	ERROR_ENCRYPTED_DATA_ERROR	= 12,
	ERROR_INTERNAL_CHECKSUM_FAIL= 11,

	ERROR_MUST_BE_PROCESSED_DATA= 10,
	ERROR_DATA_PROCESS_FAIL		= 9,
	ERROR_VERIFICATION_OPEN_FAIL= 8,
	ERROR_EXTRACTION_OPEN_FAIL	= 7,
	ERROR_ALREADY_PROCESSED		= 6,

	ERROR_STRUCTTYPE_NOT_MATCHED= 5,
	ERROR_FUNCTION_FAIL			= 4,
	ERROR_INVALID_TYPE			= 3,
	ERROR_INVALID_POINTER		= 2,
	ERROR_INVALID_HANDLE		= 1,
	ERROR_NONE					= 0
}

public enum DeviceEvent : int
{
	FINGER_ON   = 1,
	FINGER_OFF  = 0
};

public enum FDxMinType : int
{
	MIN_TYPE_OLD_FDX		= 12,
	MIN_TYPE_SG400			= 11,
	MIN_TYPE_PLAIN			= 10
}

public enum DriverMessage : int
{
	/// <summary>
	/// 0x8100 lies above 0x8000, the start of the Windows WM_APP range kept for application-defined
	/// messages.
	/// </summary>
	WM_DEVICE_EVENT		= 0x8100
}

public enum FIRDataType : int
{
	ENCRYPTED				= 0x10,
	PROCESSED				= 0x02,
	INTERMEDIATE			= 0x01,
	RAW						= 0x00
}

public enum FIRPurpose : int
{
	UPDATE					= 0x10,
	AUDIT					= 0x06,		
	ENROLL_FOR_IDENTIFICATION_ONLY = 0x05,
	ENROLL_FOR_VERIFICATION_ONLY   = 0x04,
	ENROLL					= 0x03,
	IDENTIFY				= 0x02,
	VERIFY					= 0x01
}

/// <summary>
/// SetFIRFormat stores only ANSI378 or STANDARDPRO. The public enroll and match calls in SecuBSPMx
/// pass ANSI378 as a constant.
/// </summary>
public enum FIRFormat : int
{
	ANSI378					= 0x4,
	STANDARDPRO				= 0x3,
	SECUIBAS				= 0x2,		
	STANDARD				= 0x1
}

public enum FingerID : int
{
	LEFT_LITTLE				= 10,
	LEFT_RING				= 9,
	LEFT_MIDDLE				= 8,
	LEFT_INDEX				= 7,
	LEFT_THUMB				= 6,
	RIGHT_LITTLE			= 5,
	RIGHT_RING				= 4,
	RIGHT_MIDDLE			= 3,
	RIGHT_INDEX				= 2,
	RIGHT_THUMB				= 1,
	UNKNOWN					= 0x00
}

public enum SecurityLevel : int
{
	HIGHEST					= 9,
	HIGHER					= 8,
	HIGH					= 7,
	ABOVE_NORMAL			= 6,
	NORMAL					= 5,
	BELOW_NORMAL			= 4,
	LOW						= 3,
	LOWER					= 2,
	LOWEST					= 1
}

// Devices Supported
public enum DeviceName : int
{
	FDU04					= 4,
	FDU03					= 3,
	FDU02					= 2,
	FDP02					= 1,
	UNKNOWN					= 0
}

/// <summary>
/// Only the low byte of a device id names the model, so these values match DeviceName minus
/// nothing: low byte 3 maps to FDU03 in GetDeviceName. AUTO (0xFF) maps to no model there.
/// </summary>
public enum DeviceID : int
{
	AUTO					= 0xFF,
	FDU04_0					= 4,
	FDU03_0					= 3,
	FDU02_0					= 2,
	PARALLEL_0				= 1,
	UNKNOWN					= 0
}

// Window Style
public enum WindowStyle : int
{
	INVISIBLE				= 1,
	POPUP					= 0		
}

#endregion
#region Structure
// gc_secuapi_fir_header: the header of a FIR in structure form. No code here reads its fields,
// so none is declared.
[Serializable]
public struct gc_secuapi_fir_header
{
}

// CFIRStructure
[Serializable]
public class CFIRStructure 
{
	public int Format;
	public gc_secuapi_fir_header Header;
	public byte[] Data;

	public CFIRStructure()
	{			
	}
}

public class FIRInformation
{
	/// <summary>
	/// Version, DataType, Purpose and Quality are shorts, while Format is an int, so FIRFormat
	/// values must be cast when compared.
	/// </summary>
	public int	    Format;
	public short	Version;
	public short	DataType;
	public short	Purpose;
	public short	Quality;

	public FIRInformation()
	{
		Format	 = 0;
		Version	 = 0;
		DataType = (short)FIRDataType.RAW;
		Purpose  = 0;
		Quality  = 0;
	}
}

public class BSPInitInfo
{
	// default
	public int  MaxFingersForEnroll = 10;	// maximum number of fingers in enroll data.
	public int  SamplesPerFinger	= 2;	// number of samples fingerprint images in enroll data.

	/// <summary>
	/// With the 5 to 30 second range noted, the default of 10000 reads as milliseconds, which is 10
	/// seconds.
	/// </summary>
	public int  DefaultTimeout		= 10000;// selectable 5 ~ 30 sec.
	public int  EnrollImageQuality	= 50;   // recommended quality is 50, selectable from 30 to 80, if possible
	public int  VerifyImageQuality	= 30;	// recommended quality is 30, selectable from 20 to 50, if possible
	public int  IdentifyImageQuality= 50;	// recommended quality is 50, selectable from 30 to 80, if possible
	public int  SecurityLevel		= (int)Windows.SecurityLevel.NORMAL;// recommended is normal / secure
}

public class DeviceInfo
{
	public int ImageWidth;
	public int ImageHeight;
	public int Brightness;
	public int Contrast;
	public int Gain;
	public int ImageDPI;
	public int FWVersion;
	/// <summary>
	/// The constructor's loop clears exactly 16 bytes, so any change to this array length must also
	/// change that loop bound.
	/// </summary>
	public byte[] DeviceSN = new byte[16];
	public DeviceInfo()
	{
		ImageWidth  = 0;
		ImageHeight = 0;
		Brightness	= 0;
		Contrast	= 0;
		Gain		= 0;
		ImageDPI	= 0;
		FWVersion	= 0;
		for(int i=0; i<16; i++)
			DeviceSN[i] = 0;
	}
}

public struct FINGER_DATA_STRUCT
{
	public FingerID FingerPos;
	public byte[] Sample1;
	public byte[] Sample2;
}

public class ExportMinutiaeDataStruct
{
	public byte		NumOfFingers;
	public byte		SamplesPerFinger;
	public FINGER_DATA_STRUCT[] MinutiaeData;

	public ExportMinutiaeDataStruct()
	{
		NumOfFingers	= 0;
		SamplesPerFinger = 0;
	}

	/// <summary>
	/// Replaces MinutiaeData with nFingers entries, and MinutiaeData stays null until this runs.
	/// Each sample gets a fixed 400-byte buffer. Sample2 is allocated only when nSamples is exactly
	/// 2; any other count leaves it null. With nFingers of 0 the array is empty.
	/// </summary>
	public void Init(byte nFingers, byte nSamples)
	{
		NumOfFingers		= nFingers;
		SamplesPerFinger	= nSamples;
		MinutiaeData		= new FINGER_DATA_STRUCT[NumOfFingers];

		for(int ind=0; ind<NumOfFingers; ind++)
		{
			if(SamplesPerFinger == (byte)2)
			{
				MinutiaeData[ind].Sample1 = new byte[400];
				MinutiaeData[ind].Sample2 = new byte[400];
			}
			else
			{
				MinutiaeData[ind].Sample1 = new byte[400];
			}
		}
	}
}

public class ExportImageDataStruct
{
	public byte		NumOfFingers;
	public byte		SamplesPerFinger;
	public int		ImageWidth;
	public int		ImageHeight;
	public FINGER_DATA_STRUCT[] ImageData;

	public ExportImageDataStruct()
	{
		NumOfFingers	 = 0;
		SamplesPerFinger = 0;
		ImageWidth		 = 0;
		ImageHeight		 = 0;
	}

	/// <summary>
	/// Each sample buffer holds width times height bytes, one per pixel. For example, width 260 and
	/// height 300 give 78000 bytes. Two fingers with two samples then allocate four such buffers. A
	/// zero width or height yields empty buffers, and Sample2 is set only when nSamples is 2.
	/// </summary>
	public void Init(byte nFingers, byte nSamples, int width, int height)
	{
		NumOfFingers		= nFingers;
		SamplesPerFinger	= nSamples;
		ImageData = new FINGER_DATA_STRUCT[NumOfFingers];
		ImageWidth = width;
		ImageHeight = height;

		for(int ind=0; ind<NumOfFingers; ind++)
		{
			int nImageSize = ImageHeight * ImageWidth;
			if(SamplesPerFinger == (byte)2)
			{
				ImageData[ind].Sample1 = new byte[nImageSize];
				ImageData[ind].Sample2 = new byte[nImageSize];
			}
			else
			{
				ImageData[ind].Sample1 = new byte[nImageSize];
			}
		}
	}
}


#endregion Structure

#region DeviceList
/// <summary>
/// Describes one device through its id, name and instance number.
/// </summary>
public class DeviceList
{
	public int DeviceID;
	public string DeviceName;
	public int DeviceInstance;
}
#endregion DeviceList


public partial class SecuBSPMx
{
	// DoModal window option structure
	public class WindowOption
	{
		/// <summary>
		/// Defaults are a popup style, the welcome page shown, the finger image shown, and both
		/// window handles 0.
		/// </summary>
		private int  m_WindowStyle;		// hide or show progress bar
		private int  m_FingerWindow;	// Finger image window handle for displaying image
		private int  m_ParentWindow;	// for attaching finger image window
		private bool m_ShowFPImage;		// limitation of finger image window
		private bool m_WelcomePage;		// show/hide welcome page(only for enrollment)

		public WindowOption()
		{
			m_WelcomePage	= true;
			m_WindowStyle	= (int)Windows.WindowStyle.POPUP;
			m_ShowFPImage	= true;
			m_FingerWindow	= (int)0;
			m_ParentWindow	= (int)0;
		}

		/// <summary>
		/// The setter takes any int with no range check. The meaningful values are
		/// WindowStyle.POPUP (0) and INVISIBLE (1).
		/// </summary>
		public int WindowStyle
		{
			get
			{
				return m_WindowStyle;
			}
			set
			{
				m_WindowStyle = (int)value;
			}
		}
		public int FingerWindow
		{
			get
			{
				return m_FingerWindow;
			}
			set
			{
				m_FingerWindow = (int)value;
			}
		}
		public int ParentWindow
		{
			get
			{
				return m_ParentWindow;
			}
			set
			{
				m_ParentWindow = (int)value;
			}
		}
		public bool WelcomePage
		{
			// U1 marshals the bool as a single byte when it crosses to native code, rather than
			// the default four-byte BOOL.
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_WelcomePage;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_WelcomePage = (bool)value;
			}
		}
		public bool ShowFPImage
		{
			[return : MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_ShowFPImage;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_ShowFPImage = (bool)value;
			}
		}
	}

	// BSP properties
	// Read Only Properties
	public string BSPVersion
	{
		get
		{
			return m_BSPVersion;
		}
	}
	public int DeviceNum
	{
		get
		{
			return m_DeviceNum;
		}
	}

	// Read Write Properties
	public short DeviceID
	{
		get
		{
			return (short)m_DeviceID;
		}
		set
		{
			m_DeviceID = (short)value;
		}
	}

	// Enroll properties
	// Read Only Properties
	public string FIRTextData
	{
		get
		{
			return m_FIRText;
		}
	}
	public CFIRStructure FIRStructure
	{
		get
		{
			return m_GCFIR;
		}
	}
	public FIRInformation FIRInfo
	{
		get
		{
			return m_FIRInfo;
		}
	}
	/// <summary>
	/// Reports m_IsMatched, which is false until some method assigns it.
	/// </summary>
	public bool IsMatched
	{
		[return : MarshalAs(UnmanagedType.U1)]
		get
		{
			return (bool)m_IsMatched;
		}
	}

	public bool IsWideChar
	{
		[return : MarshalAs(UnmanagedType.U1)]
		get
		{
			return (bool)m_IsWideChar;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			m_IsWideChar = (bool)value;
		}
	}

	public bool IsPayload
	{
		[return : MarshalAs(UnmanagedType.U1)]
		get
		{
			return (bool)m_IsPayload;
		}
	}
	public string PayloadData
	{
		get
		{
			return m_Payload;
		}
	}
	/// <summary>
	/// Write-only; it sets m_UseAuditData and has no getter.
	/// </summary>
	public bool EnableAuditData
	{
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			m_UseAuditData = value;
		}
	}
	public string AuditFIRTextData
	{
		get
		{
			return m_AuditFIRText;
		}
	}
	public CFIRStructure AuditFIRStructure
	{
		get
		{
			return m_AuditGCFIR;
		}
	}
	public FIRInformation AuditFIRInfo
	{
		get
		{
			return m_AuditFIRInfo;
		}
	}
	public ExportMinutiaeDataStruct FIRMinutiaeData
	{
		get
		{
			return m_ExportFIRData;
		}
	}
	/// <summary>
	/// Exported images come from m_ExportAuditData, while FIRMinutiaeData returns m_ExportFIRData.
	/// </summary>
	public ExportImageDataStruct FIRImageData
	{
		get
		{
			return m_ExportAuditData;
		}
	}

	// Windows Options
	public WindowOption EnrollWindowOption = new WindowOption();
	public WindowOption CaptureWindowOption = new WindowOption();
	// ---------- Private Methods ----------
	[return : MarshalAs(UnmanagedType.U1)]
	private bool IsValidModule()
	{
		return false;
	}

	// ---------- Windows Implementation of interoperability ----------
	public short GetDeviceID(int index)
	{
		// An index at or above m_DeviceNum returns UNKNOWN (0). Entries come from m_EnDeviceID,
		// which holds at most c_MAX_DEVICES (30).
		if(index >= m_DeviceNum) return (short)Windows.DeviceID.UNKNOWN;
		return (short)m_EnDeviceID[index];
	}
	/// <summary>
	/// Unlike Verify, VerifyMatch and CreateTemplate, this does not test m_hBSP before forwarding.
	/// It also passes ANSI378 whatever m_FIRFormat holds.
	/// </summary>
	public BSPError Enroll(string payloaddata,
						   string storedFIR)
	{
		return _Enroll(payloaddata, true, null, storedFIR, (int)FIRFormat.ANSI378);
	}

	public BSPError Verify(string textfir)
	{
		// A zero m_hBSP returns ERROR_INVALID_HANDLE (1) without reaching _Verify.
		if(m_hBSP == 0)
			return BSPError.ERROR_INVALID_HANDLE;

		return _Verify(null, textfir, (int)FIRFormat.ANSI378);
	}

	public BSPError VerifyMatch(string capturedFIRText, string storedFIRText)
	{
		if(m_hBSP == 0)
			return BSPError.ERROR_INVALID_HANDLE;

		return _VerifyMatch(null, null, capturedFIRText, storedFIRText, (int)FIRFormat.ANSI378);
	}

	public BSPError CreateTemplate(string capturedFIRText, string storedFIRText, string payloaddata)
	{
		if(m_hBSP == 0)
			return BSPError.ERROR_INVALID_HANDLE;

		return _CreateTemplate(null, null, capturedFIRText, storedFIRText, payloaddata, (int)FIRFormat.ANSI378);
	}

	public DeviceName GetDeviceName(short DeviceID)
	{
		DeviceName deviceName = DeviceName.UNKNOWN;
 
		// Masking keeps the low byte, and subtracting 1 maps it onto the cases. Example: id 0x0203
		// gives 3 - 1 = 2, which is FDU03. AUTO (0xFF) gives 254 and an id of 0 gives -1; both
		// fall through to UNKNOWN.
		switch ((DeviceID & 0xFF) - 1)
		{
		case 0:
			deviceName = DeviceName.FDP02;
			break;
		case 1:
			deviceName = DeviceName.FDU02;
			break;
		case 2:
			deviceName = DeviceName.FDU03;
			break;
		case 3:
			deviceName = DeviceName.FDU04;
			break;
		}
		return deviceName;
	}

	public byte GetDeviceInstanceNum(short DeviceID)
	{
		// Keeps the high byte, so 0x0203 gives instance 2. The byte cast keeps only the low 8 bits
		// of the shifted value.
		return (byte)(DeviceID>>8);
	}

	/// <summary>
	/// SECUIBAS, STANDARD or any other value returns ERROR_UNKNOWN_FORMAT and leaves m_FIRFormat
	/// unchanged.
	/// </summary>
	public BSPError SetFIRFormat(FIRFormat format)
	{
		BSPError retVal = BSPError.ERROR_NONE;
		switch(format)
		{
		case FIRFormat.ANSI378:
		case FIRFormat.STANDARDPRO:
			m_FIRFormat = (int)format;
			break;
		default:
			retVal = BSPError.ERROR_UNKNOWN_FORMAT;
			break;
		}

		return retVal;
	}

	// ---------- Private Parameters ----------
	private int m_hLib;
	private uint m_hBSP;

	private uint m_dErrorNum;
	private int  m_LastError;

	// Version Infomation
	private string m_BSPVersion;
	private string m_Version;
	
	// Device 
	private short  m_DeviceID;		// Current setting of DeviceID
	private int m_DeviceNum;
	private DeviceList m_DeviceList;
	/// <summary>
	/// Sizes three parallel arrays, where one index across m_EnDeviceID, m_EnDeviceName and
	/// m_EnDeviceInstance describes one device.
	/// </summary>
	private const int c_MAX_DEVICES = 30;
	private int[] m_EnDeviceID = new int[c_MAX_DEVICES];
	private string[] m_EnDeviceName = new string[c_MAX_DEVICES];
	private int[] m_EnDeviceInstance = new int[c_MAX_DEVICES];

	// Prompt Window
	private int  m_WSEnroll;
	private int  m_WSCapture;
	private int  m_ParentWnd;

	private int  m_FingerWnd;

	// Contents
	private int  m_FIRLength;
	private string m_FIRText;
	private CFIRStructure m_GCFIR;
	private FIRInformation	m_FIRInfo;
	private string	m_Payload;
	private bool m_IsPayload;
	private bool m_IsMatched;
	private bool m_IsWideChar;
	private ExportMinutiaeDataStruct m_ExportFIRData;
	private ExportImageDataStruct m_ExportAuditData;

	private bool m_UseAuditData;
	private string	m_AuditFIRText;
	private CFIRStructure m_AuditGCFIR;
	private FIRInformation	m_AuditFIRInfo;

	/// <summary>
	/// Starts at 0, which is no FIRFormat member, until SetFIRFormat stores ANSI378 or STANDARDPRO.
	/// </summary>
	private int m_FIRFormat;
}

}

#region Module
/// <summary>
/// These kernel32 imports load a DLL, look up an exported procedure by name, and free the library.
/// Module handles and procedure addresses are carried as int values.
/// </summary>
class Module 
{
[System.Runtime.InteropServices.DllImport("kernel32.dll")]
public static  extern int FreeLibrary(
  int hModule 
);
[System.Runtime.InteropServices.DllImport("kernel32.dll")] 
public static extern int GetProcAddress(
  int hModule, 
  string procName
);
[System.Runtime.InteropServices.DllImport("kernel32.dll")] 
public static extern int LoadLibrary(
  string lpLibFileName
);
}
#endregion Module
#pragma warning restore 1591
