/*
 * The static WorkstationID and EmployeeGroupID must be set before construction, because the
 * constructor picks the table and key column from them, and a positive WorkstationID takes
 * precedence. Stored rows are read once into a 12-by-12 grid. Selecting a screen first copies the
 * visible boxes back into the grid for the previous screen, then shows the new screen's rights.
 * Save copies the boxes once more and writes all twelve screens: it updates rows that were read or
 * already saved and inserts the rest.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Edits the twelve security levels of each screen, either for one workstation
	/// (WorkStationSecurity rows, when WorkstationID is set) or for one employee group
	/// (EmployeeSecurity rows of SecurityID EmployeeGroupID). Level one locks the screen, except on
	/// Check In where it is the guest check-in right; the other levels are the screen's rights in
	/// the order CSCurrentUser.Login reads them. A checked box is stored as 1.
	/// </summary>
	public class frmWorkstationSecurity : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are static, so a value set for one dialog remains for the next one until it is
		/// reset.
		/// </summary>
		public static int EmployeeGroupID = 0;
		public static int WorkstationID = 0;

		private const int SCREENS = 12;
		private const string LOCK = "Lock this screen";

		private static readonly string[] _ScreenNames = { "Check In", "Members", "Prospects", "Billing",
			"Memberships", "Sales", "Inventory", "Letters", "Reports", "Employees", "Sessions", "Club Info & Utilities" };

		/// <summary>
		/// Holds one array per entry of _ScreenNames, in the same order. Each array's length, from
		/// 1 to 12, is how many boxes that screen shows.
		/// </summary>
		private static readonly string[][] _Rights = {
			new string[] { "Check in guests", "Take pictures", "Add messages", "Sell guest passes", "Edit memberships", "Delete messages" },
			new string[] { LOCK, "Add / edit members", "Add messages", "Add / view notes", "Edit memberships", "View memberships",
				"Sell guest passes", "View emergency contacts", "Take pictures", "View billing", "Add / edit emergency contacts", "Sell memberships" },
			new string[] { LOCK },
			new string[] { LOCK, "Post credits", "Charge fees", "Accept payments", "Edit payments", "Post payments",
				"Create invoices", "Deliver invoices", "Edit billing settings" },
			new string[] { LOCK, "Add / edit plans", "Add / edit payment plans", "Add types" },
			new string[] { LOCK, "Change prices", "Do returns", "Apply discounts" },
			new string[] { LOCK, "Edit inventory", "Edit vendors", "Edit tax rates", "Edit colors", "Edit sizes", "Edit departments" },
			new string[] { LOCK, "Send letters", "Edit letters", "Create letters" },
			new string[] { LOCK, "General reports", "Sales reports", "Financial reports" },
			new string[] { LOCK, "Add / edit employees", "Set password and user ID", "Alter clock times", "View reports" },
			new string[] { LOCK },
			new string[] { LOCK, "Check in settings", "Printers and directories", "Club information" } };

		/// <summary>
		/// Level index 0 to 11 maps to these column names for both reading and writing.
		/// </summary>
		private static readonly string[] _LevelColumns = { "SecurityLevelOne", "SecurityLevelTwo", "SecurityLevelThree",
			"SecurityLevelFour", "SecurityLevelFive", "SecurityLevelSix", "SecurityLevelSeven", "SecurityLevelEight",
			"SecurityLevelNine", "SecurityLevelTen", "SecurityLevelEleven", "SecurityLevelTwelve" };

		private string _Table;
		private string _KeyColumn;
		private int _KeyValue;
		private string _Description = "";
		/// <summary>
		/// Indexed [screen, level], both zero based; the table's ScreenID is screen + 1. Levels
		/// beyond a screen's rights keep their loaded values and are written back unchanged.
		/// </summary>
		private int[,] _Levels = new int[SCREENS, SCREENS];
		private bool[] _RowExists = new bool[SCREENS];
		/// <summary>
		/// Stays -1 until the first selection, so the first SelectedIndexChanged stores nothing.
		/// </summary>
		private int _CurrentScreen = -1;

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ListBox lstScreens;
		private System.Windows.Forms.CheckBox[] chkLevels = new System.Windows.Forms.CheckBox[SCREENS];
		private CSButton btnSave;
		private CSButton btnCancel;

		public frmWorkstationSecurity()
		{
			InitializeComponent();
			if (WorkstationID > 0)
			{
				_Table = "WorkStationSecurity";
				_KeyColumn = "WorkstationID";
				_KeyValue = WorkstationID;
				lblTitle.Text = "Security for workstation " + WorkstationID.ToString();
			}
			else
			{
				_Table = "EmployeeSecurity";
				_KeyColumn = "SecurityID";
				_KeyValue = EmployeeGroupID;
				lblTitle.Text = "Security for employee group " + EmployeeGroupID.ToString();
			}
			LoadLevels();
			for (int i = 0; i < SCREENS; i++)
				lstScreens.Items.Add(_ScreenNames[i]);
			// Setting the index raises SelectedIndexChanged, which shows Check In's boxes. It
			// comes after LoadLevels so that the boxes reflect the stored values.
			lstScreens.SelectedIndex = 0;
		}

		private void LoadLevels()
		{
			DataSet ds = CSUtilities.GetDataSet("security", "SELECT * FROM " + _Table + " WHERE " + _KeyColumn + " = ?", _KeyValue);
			if (ds == null)
				return;
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				// ScreenID is 1-based; rows outside 1 to 12 are skipped.
				int screen = (int)row["ScreenID"] - 1;
				if (screen < 0 || screen >= SCREENS)
					continue;
				_RowExists[screen] = true;
				for (int level = 0; level < SCREENS; level++)
					_Levels[screen, level] = (int)row[_LevelColumns[level]];
				// Each row overwrites _Description, so the text kept is the last row's, and every
				// later insert reuses it.
				if (ds.Tables[0].Columns.Contains("Description"))
					_Description = row["Description"].ToString();
			}
		}

		private void StoreCheckBoxes()
		{
			if (_CurrentScreen < 0)
				return;
			// Only the boxes for the screen's rights are copied; hidden boxes never change the
			// grid.
			for (int level = 0; level < _Rights[_CurrentScreen].Length; level++)
				_Levels[_CurrentScreen, level] = chkLevels[level].Checked ? 1 : 0;
		}

		private void lstScreens_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StoreCheckBoxes();
			_CurrentScreen = lstScreens.SelectedIndex;
			string[] rights = _Rights[_CurrentScreen];
			for (int level = 0; level < SCREENS; level++)
			{
				chkLevels[level].Visible = level < rights.Length;
				chkLevels[level].Text = level < rights.Length ? rights[level] : "";
				chkLevels[level].Checked = _Levels[_CurrentScreen, level] != 0;
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			StoreCheckBoxes();
			for (int screen = 0; screen < SCREENS; screen++)
			{
				// Sized for twelve levels plus key and ScreenID. The UPDATE puts the levels first
				// and key and ScreenID last; the INSERT puts key and ScreenID first.
				object[] values = new object[SCREENS + 2];
				StringBuilder sql = new StringBuilder();
				if (_RowExists[screen])
				{
					sql.Append("UPDATE " + _Table + " SET ");
					for (int level = 0; level < SCREENS; level++)
					{
						sql.Append(level == 0 ? "" : ",");
						sql.Append(_LevelColumns[level] + " = ?");
						values[level] = _Levels[screen, level];
					}
					sql.Append(" WHERE " + _KeyColumn + " = ? AND ScreenID = ?");
					values[SCREENS] = _KeyValue;
					values[SCREENS + 1] = screen + 1;
				}
				else
				{
					sql.Append("INSERT INTO " + _Table + " (" + _KeyColumn + ",ScreenID," + string.Join(",", _LevelColumns));
					values[0] = _KeyValue;
					values[1] = screen + 1;
					for (int level = 0; level < SCREENS; level++)
						values[level + 2] = _Levels[screen, level];
					if (_Table == "EmployeeSecurity")
					{
						sql.Append(",Description");
						// Grows the array to 15 so that Description follows the twelve levels,
						// matching the column list.
						Array.Resize(ref values, SCREENS + 3);
						values[SCREENS + 2] = _Description;
					}
					// Builds one "?" plus values.Length - 1 copies of ",?". For example, 14 values
					// give 14 placeholders, and 15 when Description is included.
					sql.Append(") VALUES (?" + new StringBuilder().Insert(0, ",?", values.Length - 1).ToString() + ")");
				}
				// A negative result ends the loop: earlier screens are already written and marked,
				// later ones are not, and the dialog stays open.
				if (CSUtilities.IssueNonQuery(sql.ToString(), values) < 0)
					return;
				// Marks the row so that a second Save updates it instead of inserting it again.
				_RowExists[screen] = true;
			}
			MessageBox.Show(this, "Changes have been saved");
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lstScreens = new System.Windows.Forms.ListBox();
			this.btnSave = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(496, 28);
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstScreens
			// 
			this.lstScreens.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.lstScreens.IntegralHeight = false;
			this.lstScreens.Location = new System.Drawing.Point(12, 44);
			this.lstScreens.Name = "lstScreens";
			this.lstScreens.Size = new System.Drawing.Size(180, 336);
			this.lstScreens.TabIndex = 0;
			this.lstScreens.SelectedIndexChanged += new System.EventHandler(this.lstScreens_SelectedIndexChanged);
			// 
			// chkLevels
			// 
			for (int level = 0; level < SCREENS; level++)
			{
				this.chkLevels[level] = new System.Windows.Forms.CheckBox();
				this.chkLevels[level].Location = new System.Drawing.Point(208, 44 + level * 28);
				this.chkLevels[level].Name = "chkLevel" + (level + 1).ToString();
				this.chkLevels[level].Size = new System.Drawing.Size(300, 24);
				this.chkLevels[level].TabIndex = level + 1;
				this.Controls.Add(this.chkLevels[level]);
			}
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(140, 396);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(110, 38);
			this.btnSave.TabIndex = 13;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(270, 396);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(110, 38);
			this.btnCancel.TabIndex = 14;
			this.btnCancel.Text = "Cancel";
			// 
			// frmWorkstationSecurity
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 448);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lstScreens);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkstationSecurity";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Security";
			this.ResumeLayout(false);
		}
	}
}
