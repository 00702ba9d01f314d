namespace ElreRia
{
    public partial class GetMailingLabelInfo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox grpMemberProspect;
        private System.Windows.Forms.RadioButton optStatusBoth;
        private System.Windows.Forms.RadioButton optStatusMembers;
        private System.Windows.Forms.RadioButton optStatusProspects;
        private System.Windows.Forms.GroupBox grpAddress;
        private System.Windows.Forms.RadioButton optMailMember;
        private System.Windows.Forms.RadioButton optMailResponsible;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpMemberProspect = new System.Windows.Forms.GroupBox();
            this.optStatusProspects = new System.Windows.Forms.RadioButton();
            this.optStatusMembers = new System.Windows.Forms.RadioButton();
            this.optStatusBoth = new System.Windows.Forms.RadioButton();
            this.grpAddress = new System.Windows.Forms.GroupBox();
            this.optMailResponsible = new System.Windows.Forms.RadioButton();
            this.optMailMember = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpMemberProspect.SuspendLayout();
            this.grpAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpMemberProspect
            // 
            this.grpMemberProspect.Controls.Add(this.optStatusProspects);
            this.grpMemberProspect.Controls.Add(this.optStatusMembers);
            this.grpMemberProspect.Controls.Add(this.optStatusBoth);
            this.grpMemberProspect.Location = new System.Drawing.Point(24, 32);
            this.grpMemberProspect.Name = "grpMemberProspect";
            this.grpMemberProspect.Size = new System.Drawing.Size(192, 112);
            this.grpMemberProspect.TabIndex = 2;
            this.grpMemberProspect.TabStop = false;
            this.grpMemberProspect.Text = "Member Status";
            // 
            // optStatusProspects
            // 
            this.optStatusProspects.Location = new System.Drawing.Point(16, 88);
            this.optStatusProspects.Name = "optStatusProspects";
            this.optStatusProspects.Size = new System.Drawing.Size(104, 16);
            this.optStatusProspects.TabIndex = 2;
            this.optStatusProspects.Text = "Prospects Only";
            // 
            // optStatusMembers
            // 
            this.optStatusMembers.Location = new System.Drawing.Point(16, 56);
            this.optStatusMembers.Name = "optStatusMembers";
            this.optStatusMembers.Size = new System.Drawing.Size(104, 16);
            this.optStatusMembers.TabIndex = 1;
            this.optStatusMembers.Text = "Members Only";
            // 
            // optStatusBoth
            // 
            this.optStatusBoth.Checked = true;
            this.optStatusBoth.Location = new System.Drawing.Point(16, 24);
            this.optStatusBoth.Name = "optStatusBoth";
            this.optStatusBoth.Size = new System.Drawing.Size(104, 16);
            this.optStatusBoth.TabIndex = 0;
            this.optStatusBoth.TabStop = true;
            this.optStatusBoth.Text = "Both";
            // 
            // grpAddress
            // 
            this.grpAddress.Controls.Add(this.optMailResponsible);
            this.grpAddress.Controls.Add(this.optMailMember);
            this.grpAddress.Location = new System.Drawing.Point(24, 152);
            this.grpAddress.Name = "grpAddress";
            this.grpAddress.Size = new System.Drawing.Size(192, 112);
            this.grpAddress.TabIndex = 3;
            this.grpAddress.TabStop = false;
            this.grpAddress.Text = "Who Receives Mailing";
            // 
            // optMailResponsible
            // 
            this.optMailResponsible.Location = new System.Drawing.Point(16, 80);
            this.optMailResponsible.Name = "optMailResponsible";
            this.optMailResponsible.Size = new System.Drawing.Size(168, 16);
            this.optMailResponsible.TabIndex = 1;
            this.optMailResponsible.Text = "Member\'s Responsible Party";
            // 
            // optMailMember
            // 
            this.optMailMember.Checked = true;
            this.optMailMember.Location = new System.Drawing.Point(16, 24);
            this.optMailMember.Name = "optMailMember";
            this.optMailMember.Size = new System.Drawing.Size(128, 16);
            this.optMailMember.TabIndex = 0;
            this.optMailMember.TabStop = true;
            this.optMailMember.Text = "Member";
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(40, 288);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(64, 32);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "&OK";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(136, 288);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(64, 32);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "C&ancel";
            // 
            // GetMailingLabelInfo
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(242, 335);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.grpAddress);
            this.Controls.Add(this.grpMemberProspect);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetMailingLabelInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mailing Label Info";
            this.grpMemberProspect.ResumeLayout(false);
            this.grpAddress.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
