namespace ElreRia
{
    partial class frmMembershipDuration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMembershipDuration));
            this.cbxMultiplier = new System.Windows.Forms.ComboBox();
            this.cbxDuration = new System.Windows.Forms.ComboBox();
            this.btnContinue = new CSButton();
            this.btnBack = new CSButton();
            this.SuspendLayout();
            // 
            // cbxMultiplier
            // 
            this.cbxMultiplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMultiplier.FormattingEnabled = true;
            this.cbxMultiplier.Location = new System.Drawing.Point(37, 31);
            this.cbxMultiplier.Name = "cbxMultiplier";
            this.cbxMultiplier.Size = new System.Drawing.Size(71, 21);
            this.cbxMultiplier.TabIndex = 0;
            // 
            // cbxDuration
            // 
            this.cbxDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDuration.FormattingEnabled = true;
            this.cbxDuration.Items.AddRange(new object[] {
            "DAY(s)",
            "WEEK(s)",
            "MONTH(s)",
            "YEAR(s)",
            "Until Cancelled"});
            this.cbxDuration.Location = new System.Drawing.Point(134, 31);
            this.cbxDuration.Name = "cbxDuration";
            this.cbxDuration.Size = new System.Drawing.Size(146, 21);
            this.cbxDuration.TabIndex = 1;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(163, 71);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(134, 47);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "CONTINUE";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnBack
            // 
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBack.Location = new System.Drawing.Point(12, 71);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(134, 47);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "BACK";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // frmMembershipDuration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 154);
            this.ControlBox = false;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.cbxDuration);
            this.Controls.Add(this.cbxMultiplier);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMembershipDuration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Membership Duration";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbxMultiplier;
        private System.Windows.Forms.ComboBox cbxDuration;
        private CSButton btnContinue;
        private CSButton btnBack;
    }
}
