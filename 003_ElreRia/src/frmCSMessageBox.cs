/*
 * Builds the program's message dialog from a message and an integer style. Style 1 relabels the
 * two buttons YES/NO, style 2 relabels them CONTINUE/CANCEL, style 0 hides both, and any other
 * value leaves a single centred OK button. The first button always closes with DialogResult.OK and
 * the second with Cancel, so callers test for OK whatever the label says. The small constant
 * classes are other spellings of these same style numbers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Spellings callers pass for the button style of frmCSMessageBox:
	/// 1 = OK/Cancel question (OK means yes), 2 = continue?, 3 = OK only, 0 = no buttons.
	/// </summary>
	public static class CSMessageBoxButtons { public const int btnNONE = 0, RETRY = 2, OK = 3, btnOK = 3; }
	/// <summary>
	/// These three aliases all equal 3, so passing any of them gives the OK-only box.
	/// </summary>
	public static class CSMsgBoxBtn { public const int okOnly = 3; }
	public static class CSMessageBoxIcon { public const int Exclamation = 3; }
	public static class eMessageCode { public const int ERROR = 3; }

	/// <summary>
	/// The program's message box: a message and CSButtons; modeless with no buttons for progress text.
	/// </summary>
	public class frmCSMessageBox : Form
	{
		public const int MESSAGEBOX_NONE = 0;
		public const int MESSAGEBOX_YESNO = 1;
		public const int MESSAGEBOX_CONTINUE = 2;
		public const int MESSAGEBOX_OK = 3;

		/// <summary>
		/// Nested aliases: YesNo and MessageOptions.YesNo give style 1, and the others give style
		/// 3.
		/// </summary>
		public static class ButtonTypes { public const int YesNo = 1, OKOnly = 3; }
		public static class buttonStyles { public const int OK = 3; }
		public static class MessageOptions { public const int YesNo = 1; }
		public static class IconType { public const int Warning = 3; }

		private Label lblMessage;
		private CSButton btnOK;
		private CSButton btnCancel;

		public frmCSMessageBox(string message, int style)
		{
			InitializeComponent();
			lblMessage.Text = message;
			switch (style)
			{
				case MESSAGEBOX_YESNO:
					btnOK.Text = "YES";
					btnCancel.Text = "NO";
					break;
				case MESSAGEBOX_CONTINUE:
					btnOK.Text = "CONTINUE";
					btnCancel.Text = "CANCEL";
					break;
				case MESSAGEBOX_NONE:
					btnOK.Visible = false;
					btnCancel.Visible = false;
					break;
				default:
					btnCancel.Visible = false;
					// Centres the lone button: (440 - 100) / 2 puts its left edge at 170.
					btnOK.Left = (ClientSize.Width - btnOK.Width) / 2;
					// With btnCancel hidden, Escape presses the visible button instead, which
					// returns OK.
					CancelButton = btnOK;
					break;
			}
		}

		/// <summary>
		/// MessageBoxButtons.OK maps to the OK-only style, and every other value becomes the YES/NO
		/// style.
		/// </summary>
		public frmCSMessageBox(string message, MessageBoxButtons buttons)
			: this(message, buttons == MessageBoxButtons.OK ? MESSAGEBOX_OK : MESSAGEBOX_YESNO)
		{
		}

		/// <summary>modeless form without buttons; the caller shows, updates and closes it</summary>
		public frmCSMessageBox(string message, bool modal)
			: this(message, modal ? MESSAGEBOX_OK : MESSAGEBOX_NONE)
		{
		}

		public void SetText(string message)
		{
			lblMessage.Text = message;
			// Repaints at once, so the new text shows even while the caller keeps the UI thread
			// busy.
			lblMessage.Refresh();
		}

		private void InitializeComponent()
		{
			this.lblMessage = new Label();
			this.btnOK = new CSButton();
			this.btnCancel = new CSButton();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold);
			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new Size(416, 110);
			this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.btnOK.Location = new Point(110, 132);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(100, 36);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.btnCancel.Location = new Point(230, 132);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(100, 36);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "CANCEL";
			// 
			// frmCSMessageBox
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(440, 180);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCSMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ElreRia";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
