namespace ElreRia
{
    partial class frmMembershipExpirationWarning
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMembershipExpirationWarning));
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.gbxWarningDuration = new System.Windows.Forms.GroupBox();
            this.cbxDuration = new System.Windows.Forms.ComboBox();
            this.cbxMultiplier = new System.Windows.Forms.ComboBox();
            this.btnContinue = new CSButton();
            this.gbxWarningDuration.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(30, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(370, 67);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Enter the amount of time remaining on this membership to warn the member when they" +
                " check in";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblExample
            // 
            this.lblExample.Location = new System.Drawing.Point(30, 76);
            this.lblExample.Name = "lblExample";
            this.lblExample.Size = new System.Drawing.Size(370, 67);
            this.lblExample.TabIndex = 1;
            this.lblExample.Text = "Example: If the membership is for one month, you may want to warn the member when" +
                " there is one week until the membership expires.";
            this.lblExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbxWarningDuration
            // 
            this.gbxWarningDuration.Controls.Add(this.cbxDuration);
            this.gbxWarningDuration.Controls.Add(this.cbxMultiplier);
            this.gbxWarningDuration.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbxWarningDuration.Location = new System.Drawing.Point(33, 146);
            this.gbxWarningDuration.Name = "gbxWarningDuration";
            this.gbxWarningDuration.Size = new System.Drawing.Size(358, 110);
            this.gbxWarningDuration.TabIndex = 2;
            this.gbxWarningDuration.TabStop = false;
            this.gbxWarningDuration.Text = "Expiration Warning";
            // 
            // cbxDuration
            // 
            this.cbxDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDuration.FormattingEnabled = true;
            this.cbxDuration.Items.AddRange(new object[] {
            "Day(s)",
            "Week(s)",
            "Month(s)",
            "Year(s)",
            "NEVER"});
            this.cbxDuration.Location = new System.Drawing.Point(167, 46);
            this.cbxDuration.Name = "cbxDuration";
            this.cbxDuration.Size = new System.Drawing.Size(145, 24);
            this.cbxDuration.TabIndex = 1;
            // 
            // cbxMultiplier
            // 
            this.cbxMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMultiplier.FormattingEnabled = true;
            this.cbxMultiplier.Location = new System.Drawing.Point(39, 46);
            this.cbxMultiplier.Name = "cbxMultiplier";
            this.cbxMultiplier.Size = new System.Drawing.Size(62, 24);
            this.cbxMultiplier.TabIndex = 0;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(135, 281);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(134, 44);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "CONTINUE";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // frmMembershipExpirationWarning
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(437, 384);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.gbxWarningDuration);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.lblDescription);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMembershipExpirationWarning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Membership Expiration Warning";
            this.gbxWarningDuration.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblExample;
        private System.Windows.Forms.GroupBox gbxWarningDuration;
        private System.Windows.Forms.ComboBox cbxDuration;
        private System.Windows.Forms.ComboBox cbxMultiplier;
        private CSButton btnContinue;
    }
}
