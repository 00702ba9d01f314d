/*
 * Edits a pair of date-times held as packed integers: the caller sets DateOne, TimeOne, DateTwo
 * and TimeTwo, calls SetDates to unpack them into the two pickers, shows the form, and after an OK
 * result reads the properties back. OK packs the picker values through CSUtilities and refuses a
 * second value earlier than the first. A checkbox lets the second pair be stored as zero, which
 * SetDates treats as unset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
    public class frmAddEditClockTime : Form
    {
        /// <summary>
        /// Zero in either half of a pair means no value, and SetDates shows the current time for
        /// that pair.
        /// </summary>
        int _DateOne;
        int _TimeOne;
        int _DateTwo;
        int _TimeTwo;

        public int DateOne { get { return _DateOne; } set { _DateOne = value; } }
        public int TimeOne { get { return _TimeOne; } set { _TimeOne = value; } }
        public int DateTwo { get { return _DateTwo; } set { _DateTwo = value; } }
        public int TimeTwo { get { return _TimeTwo; } set { _TimeTwo = value; } }

        private System.Windows.Forms.DateTimePicker dtpDateAntTimeOne;
        private System.Windows.Forms.DateTimePicker dtpDateAndTimeTwo;
        private System.Windows.Forms.Label lblDateOne;
        private System.Windows.Forms.Label lblClockOutDateAndTime;
        private CSButton btnCancel;
        private CSButton btnOK;

        private System.ComponentModel.IContainer components = null;

        CheckBox cbxSetDateTwoToNone;

        public frmAddEditClockTime()
        {
            InitializeComponent();

            _DateOne = _TimeOne = _DateTwo = _TimeTwo = 0;
        }

        /// <summary>
        /// Must run after the properties are set and before the form is shown, or the pickers will
        /// not reflect them.
        /// </summary>
        public void SetDates()
        {
            int date, time = 0;
            int year, month, day, hour, minute, second = 0;

            // The date is split as year times 10000 plus month times 100 plus day: dividing by
            // 10000 yields the year, and the last four digits split into month and day.
            date = _DateOne / 10000;
            time = _DateOne % 10000;
            month = time / 100;
            day = time % 100;

            // The time splits the same way: 143005 gives hour 14, remainder 3005, minute 30,
            // second 5.
            hour = _TimeOne / 10000;
            time = _TimeOne % 10000;
            minute = time / 100;
            second = time % 100;

            if (_DateOne == 0 || _TimeOne == 0)
                dtpDateAntTimeOne.Value = DateTime.Now;
            else
            {
                // The DateTime constructor throws for out-of-range parts such as month 13 or hour
                // 25, and the catch shows the current time instead.
                try
                {
                    dtpDateAntTimeOne.Value = new DateTime(date, month, day, hour, minute, second);
                }
                catch (Exception)
                {
                    dtpDateAntTimeOne.Value = DateTime.Now;
                }
            }

            date = _DateTwo / 10000;
            time = _DateTwo % 10000;
            month = time / 100;
            day = time % 100;

            hour = _TimeTwo / 10000;
            time = _TimeTwo % 10000;
            minute = time / 100;
            second = time % 100;

            if (_DateTwo == 0 || _TimeTwo == 0)
                dtpDateAndTimeTwo.Value = DateTime.Now;
            else
            {
                try
                {
                    dtpDateAndTimeTwo.Value = new DateTime(date, month, day, hour, minute, second);
                }
                catch (Exception)
                {
                    dtpDateAndTimeTwo.Value = DateTime.Now;
                }
            }


        }

        /// <summary>
        /// The first pair is written before validation, so a rejected second value still leaves
        /// DateOne and TimeOne updated. The early return keeps DialogResult unchanged and the
        /// dialog open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            _DateOne = CSUtilities.GetDate(dtpDateAntTimeOne.Value);
            _TimeOne = CSUtilities.GetTime(dtpDateAntTimeOne.Value);

            if (cbxSetDateTwoToNone.Checked)
            {
                _DateTwo = 0;
                _TimeTwo = 0;
            }  
            else
            {
                if (dtpDateAndTimeTwo.Value < dtpDateAntTimeOne.Value)
                {
                    MessageBox.Show("Second date can not be earlier than the first date");
                    return;
                }

                _DateTwo = CSUtilities.GetDate(dtpDateAndTimeTwo.Value);
                _TimeTwo = CSUtilities.GetTime(dtpDateAndTimeTwo.Value);
            }
               
            DialogResult = DialogResult.OK;
            // Hide keeps the form undisposed so the caller can still read the properties.
            this.Hide();
        }

        private void cbxSetDateTwoToNone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbxSetDateTwoToNone.Checked)
                dtpDateAndTimeTwo.Visible = false;
            else
                dtpDateAndTimeTwo.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dtpDateAntTimeOne = new System.Windows.Forms.DateTimePicker();
            dtpDateAndTimeTwo = new System.Windows.Forms.DateTimePicker();
            lblDateOne = new System.Windows.Forms.Label();
            lblClockOutDateAndTime = new System.Windows.Forms.Label();
            btnCancel = new CSButton();
            btnOK = new CSButton();
            cbxSetDateTwoToNone = new CheckBox();
            SuspendLayout();
            // 
            // dtpDateAntTimeOne
            // 
            dtpDateAntTimeOne.CustomFormat = "MM/dd/yyyy  hh:mm:ss  tt";
            dtpDateAntTimeOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dtpDateAntTimeOne.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpDateAntTimeOne.Location = new System.Drawing.Point(95, 47);
            dtpDateAntTimeOne.Name = "dtpDateAntTimeOne";
            dtpDateAntTimeOne.Size = new System.Drawing.Size(252, 26);
            dtpDateAntTimeOne.TabIndex = 0;
            // 
            // dtpDateAndTimeTwo
            // 
            dtpDateAndTimeTwo.CustomFormat = "MM/dd/yyyy  hh:mm:ss  tt";
            dtpDateAndTimeTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dtpDateAndTimeTwo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpDateAndTimeTwo.Location = new System.Drawing.Point(95, 131);
            dtpDateAndTimeTwo.Name = "dtpDateAndTimeTwo";
            dtpDateAndTimeTwo.Size = new System.Drawing.Size(252, 26);
            dtpDateAndTimeTwo.TabIndex = 1;
            // 
            // lblDateOne
            // 
            lblDateOne.AutoSize = true;
            lblDateOne.Location = new System.Drawing.Point(132, 27);
            lblDateOne.Name = "lblDateOne";
            lblDateOne.Size = new System.Drawing.Size(166, 16);
            lblDateOne.TabIndex = 2;
            lblDateOne.Text = "Clockin Date And Time";
            // 
            // lblClockOutDateAndTime
            // 
            lblClockOutDateAndTime.AutoSize = true;
            lblClockOutDateAndTime.Location = new System.Drawing.Point(136, 112);
            lblClockOutDateAndTime.Name = "lblClockOutDateAndTime";
            lblClockOutDateAndTime.Size = new System.Drawing.Size(175, 16);
            lblClockOutDateAndTime.TabIndex = 3;
            lblClockOutDateAndTime.Text = "Clockout Date And Time";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(242, 217);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(130, 41);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(84, 217);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(124, 44);
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // cbxSetDateTwoToNone
            // 
            cbxSetDateTwoToNone.AutoSize = true;
            cbxSetDateTwoToNone.Location = new System.Drawing.Point(135, 163);
            cbxSetDateTwoToNone.Name = "cbxSetDateTwoToNone";
            cbxSetDateTwoToNone.Size = new System.Drawing.Size(184, 20);
            cbxSetDateTwoToNone.TabIndex = 6;
            cbxSetDateTwoToNone.Text = "Set Date Out To NONE";
            cbxSetDateTwoToNone.UseVisualStyleBackColor = true;
            cbxSetDateTwoToNone.CheckedChanged += new System.EventHandler(cbxSetDateTwoToNone_CheckedChanged);
            // 
            // frmAddEditClockTime
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(438, 301);
            ControlBox = false;
            Controls.Add(cbxSetDateTwoToNone);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(lblClockOutDateAndTime);
            Controls.Add(lblDateOne);
            Controls.Add(dtpDateAndTimeTwo);
            Controls.Add(dtpDateAntTimeOne);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Margin = new System.Windows.Forms.Padding(4);
            Name = "frmAddEditClockTime";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Add Edit Date And Time";
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
