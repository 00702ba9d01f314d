using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
    /// <summary>
    /// Asks how a new plan's dates work and opens the matching setup dialog for that plan.
    /// </summary>
    public class frmPlanStartQuestion : Form
    {
        private string _PlanID;
        private Button btnDayOfSale;
        private Button btnSpecificDates;
        private IContainer components = null;

        public frmPlanStartQuestion(string planID)
        {
            this.InitializeComponent();
            _PlanID = planID;
        }

        private void btnDayOfSale_Click(object sender, EventArgs e)
        {
            
            frmMembershipDuration fd = new frmMembershipDuration(_PlanID);
            // DialogResult is set before the follow-up dialog opens; this form is hidden while it
            // runs and disposed once it closes.
            DialogResult = DialogResult.OK;
            this.Hide();
            fd.ShowDialog();
            base.Dispose();

        }

        private void btnSpecificDates_Click(object sender, EventArgs e)
        {
            // Opens the fixed-start-and-end-dates setup instead of the day-of-sale duration.
            frmMembershipStartAndEndDates psd = new frmMembershipStartAndEndDates(_PlanID);
            DialogResult = DialogResult.OK;
            this.Hide();
            psd.ShowDialog();
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPlanStartQuestion));
            this.btnDayOfSale = new Button();
            this.btnSpecificDates = new Button();
            this.SuspendLayout();
            // 
            // btnDayOfSale
            // 
            this.btnDayOfSale.BackColor = SystemColors.ActiveCaption;
            this.btnDayOfSale.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            this.btnDayOfSale.FlatAppearance.BorderSize = 2;
            this.btnDayOfSale.FlatStyle = FlatStyle.Popup;
            this.btnDayOfSale.Location = new Point(46, 12);
            this.btnDayOfSale.Name = "btnDayOfSale";
            this.btnDayOfSale.Size = new Size(331, 72);
            this.btnDayOfSale.TabIndex = 0;
            this.btnDayOfSale.Text = "If this membership starts on the day that it is sold, click here";
            this.btnDayOfSale.UseVisualStyleBackColor = false;
            this.btnDayOfSale.Click += new EventHandler(this.btnDayOfSale_Click);
            // 
            // btnSpecificDates
            // 
            this.btnSpecificDates.BackColor = SystemColors.ActiveCaption;
            this.btnSpecificDates.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            this.btnSpecificDates.FlatAppearance.BorderSize = 2;
            this.btnSpecificDates.FlatStyle = FlatStyle.Popup;
            this.btnSpecificDates.Location = new Point(46, 104);
            this.btnSpecificDates.Name = "btnSpecificDates";
            this.btnSpecificDates.Size = new Size(331, 72);
            this.btnSpecificDates.TabIndex = 1;
            this.btnSpecificDates.Text = "If this membership starts and ends on specific calendar dates (for example: memorial day through labor day) click here";
            this.btnSpecificDates.UseVisualStyleBackColor = false;
            this.btnSpecificDates.Click += new EventHandler(this.btnSpecificDates_Click);
            // 
            // frmPlanStartQuestion
            // 
            this.AutoScaleDimensions = new SizeF(9F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(416, 199);
            this.ControlBox = false;
            this.Controls.Add(this.btnSpecificDates);
            this.Controls.Add(this.btnDayOfSale);
            this.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.Name = "frmPlanStartQuestion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "When Does Membership Plan Start?";
            this.ResumeLayout(false);
        }
    }
}
