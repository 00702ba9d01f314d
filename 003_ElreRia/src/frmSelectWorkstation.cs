namespace ElreRia
{
	/// <summary>
	/// The workstation chooser under the name the sales screen uses: WorkstationID is the station
	/// picked in frmChooseWorkstation (0 when cancelled).
	/// </summary>
	public class frmSelectWorkstation : frmChooseWorkstation
	{
		public int WorkstationID { get { return StationID; } }
	}
}
