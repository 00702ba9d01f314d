/*
 * Timed dialog that collects an ID number. The number is either typed into the text box or, when
 * CSUtilities._CheckinDevice is 5, captured from number-pad keys through a global keyboard hook.
 * The constructor starts a timer that cancels the dialog after the display time. Enter from the
 * hook, the Continue button or the Cancel button can end it sooner. Every way out stops the timer
 * and releases the hook, and the caller reads NumberEntered once the dialog has finished.
 */
using System;
using System.Windows.Forms;

namespace FenreTor
{
    public partial class frmEnterIdNumber : Form
    {
        private string _NumberEntered;
        private Timer _DisplayTimer;
        private int _DisplayTime;
        private Utilities.globalKeyboardHook gkh;

        public string NumberEntered { get { return _NumberEntered; } }

        public frmEnterIdNumber(int displayTime)
        {
            InitializeComponent();
            _NumberEntered = "";
            txtIdNumber.Focus();
            if (CSUtilities._CheckinDevice == 5) // external reader
            {
                // gkh is an instance field of a new form, so it is null here and a hook is created
                // on this branch.
                if (gkh == null)
                {
                    gkh = new Utilities.globalKeyboardHook();
                }
                gkh.hook();
                // Only number-pad digits and Enter are hooked, so top-row digit keys do not reach
                // gkh_KeyDown.
                gkh.HookedKeys.Add(Keys.NumPad0);
                gkh.HookedKeys.Add(Keys.NumPad1);
                gkh.HookedKeys.Add(Keys.NumPad2);
                gkh.HookedKeys.Add(Keys.NumPad3);
                gkh.HookedKeys.Add(Keys.NumPad4);
                gkh.HookedKeys.Add(Keys.NumPad5);
                gkh.HookedKeys.Add(Keys.NumPad6);
                gkh.HookedKeys.Add(Keys.NumPad7);
                gkh.HookedKeys.Add(Keys.NumPad8);
                gkh.HookedKeys.Add(Keys.NumPad9);
                gkh.HookedKeys.Add(Keys.Enter); 
                gkh.KeyDown+=new KeyEventHandler(gkh_KeyDown);
            }
            else if (gkh != null)
            {
                gkh.unhook();
            }
            _DisplayTimer = new Timer();
            _DisplayTimer.Tick += new EventHandler(_DisplayTimer_Tick);
            _DisplayTime = displayTime;
            // Values under 5 seconds are raised to 5. For example, 2 becomes a 5000 ms interval
            // and 10 becomes 10000 ms.
            if (_DisplayTime < 5)
            {
                _DisplayTime = 5;
            }
            _DisplayTimer.Interval = _DisplayTime * 1000;
            _DisplayTimer.Start();
        }

        /// <summary>
        /// A timeout discards any partial number and closes with Cancel, so the caller sees an
        /// empty NumberEntered.
        /// </summary>
        private void _DisplayTimer_Tick(object sender, EventArgs e)
        {
            _DisplayTimer.Stop();
            _NumberEntered = "";
            if (gkh != null)
            {
                gkh.unhook();
            }
            gkh = null;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        public void gkh_KeyDown(object sender, KeyEventArgs e)
        {
            // Every way out sets gkh to null, so events that arrive after the hook is released are
            // ignored here.
            if (gkh == null)
            {
                return;
            }
            int eKey = e.KeyValue;
            if ((e.KeyValue == 13 || e.KeyValue == 10) && _NumberEntered.Length <= 0)
            {
                return; // ignore Enter when nothing has been entered
            }
            // Number-pad codes 96 to 105 map to digits by modulo 48, e.g. 96 % 48 = 0 and 105 % 48
            // = 9. The text box mirrors the accumulated digits.
            if (eKey > 95 && eKey < 106)
            {
                eKey = eKey % 48;
                e.Handled = true;
                _NumberEntered = _NumberEntered + eKey.ToString();
                txtIdNumber.Text = _NumberEntered;
            }
            // Enter with at least one digit finishes the entry. The hook is dropped before the
            // form hides, so no further keys are captured, and the dialog result is OK.
            if (e.KeyValue == 13 || e.KeyValue == 10)
            { // EXTERNAL READER START CHECKIN
                gkh.unhook();
                gkh = null;
                e.Handled = true;
                _DisplayTimer.Stop();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Hide();
                return;
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            // Takes the text box contents, whether typed by hand or mirrored from the hook. The
            // button's designer-set DialogResult of OK supplies the result.
            _NumberEntered = txtIdNumber.Text;
            _DisplayTimer.Stop();
            if (gkh != null)
            {
                gkh.unhook();
            }
            gkh = null;
            this.Hide();
        }

        /// <summary>
        /// Manual cancel. The button's DialogResult of Cancel closes the prompt; the timer and the
        /// hook are released here as on the other ways out.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _DisplayTimer.Stop();
            if (gkh != null)
            {
                gkh.unhook();
            }
            gkh = null;
        }
    }
}
