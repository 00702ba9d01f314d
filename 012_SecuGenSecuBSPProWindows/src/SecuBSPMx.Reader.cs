namespace SecuGen.SecuBSPPro.Windows
{

// The reader's half of SecuBSPMx: the calls that go to the fingerprint reader's own library. Neither
// that library nor a reader is on these machines, and nothing here loads the library (m_hLib and
// m_hBSP stay 0), so each call answers ERROR_INVALID_HANDLE, as Verify does for a zero handle.
// The FIR comes either as text or, where text is null, in structure form.
public partial class SecuBSPMx
{
	private BSPError _Enroll(string payloaddata, bool textFIR, CFIRStructure storedGCFIR, string storedFIR, int format)
	{
		return BSPError.ERROR_INVALID_HANDLE;
	}

	private BSPError _Verify(CFIRStructure storedGCFIR, string storedFIR, int format)
	{
		return BSPError.ERROR_INVALID_HANDLE;
	}

	private BSPError _VerifyMatch(CFIRStructure capturedGCFIR, CFIRStructure storedGCFIR, string capturedFIR, string storedFIR, int format)
	{
		return BSPError.ERROR_INVALID_HANDLE;
	}

	private BSPError _CreateTemplate(CFIRStructure capturedGCFIR, CFIRStructure storedGCFIR, string capturedFIR, string storedFIR, string payloaddata, int format)
	{
		return BSPError.ERROR_INVALID_HANDLE;
	}
}

}
