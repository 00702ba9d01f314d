namespace ElreRia
{
    partial class frmAddEditClass
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddEditClass));
            this.lblClassName = new System.Windows.Forms.Label();
            this.txtClassName = new System.Windows.Forms.TextBox();
            this.cbxLocation = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.btnAddLocation = new System.Windows.Forms.Button();
            this.lblMaximumMembers = new System.Windows.Forms.Label();
            this.txtMaxMembers = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnAddEditDates = new System.Windows.Forms.Button();
            this.btnDeleteClass = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblClassName
            // 
            this.lblClassName.AutoSize = true;
            this.lblClassName.Location = new System.Drawing.Point(234, 8);
            this.lblClassName.Name = "lblClassName";
            this.lblClassName.Size = new System.Drawing.Size(92, 16);
            this.lblClassName.TabIndex = 0;
            this.lblClassName.Text = "Class Name";
            // 
            // txtClassName
            // 
            this.txtClassName.BackColor = System.Drawing.Color.White;
            this.txtClassName.Location = new System.Drawing.Point(114, 25);
            this.txtClassName.Name = "txtClassName";
            this.txtClassName.Size = new System.Drawing.Size(332, 22);
            this.txtClassName.TabIndex = 0;
            this.txtClassName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbxLocation
            // 
            this.cbxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLocation.FormattingEnabled = true;
            this.cbxLocation.Location = new System.Drawing.Point(114, 75);
            this.cbxLocation.Name = "cbxLocation";
            this.cbxLocation.Size = new System.Drawing.Size(333, 24);
            this.cbxLocation.TabIndex = 1;
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(247, 56);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(67, 16);
            this.lblLocation.TabIndex = 3;
            this.lblLocation.Text = "Location";
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.Location = new System.Drawing.Point(200, 105);
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.Size = new System.Drawing.Size(161, 33);
            this.btnAddLocation.TabIndex = 2;
            this.btnAddLocation.Text = "Add Location";
            this.btnAddLocation.UseVisualStyleBackColor = true;
            this.btnAddLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
            // 
            // lblMaximumMembers
            // 
            this.lblMaximumMembers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMaximumMembers.Location = new System.Drawing.Point(168, 144);
            this.lblMaximumMembers.Name = "lblMaximumMembers";
            this.lblMaximumMembers.Size = new System.Drawing.Size(225, 40);
            this.lblMaximumMembers.TabIndex = 3;
            this.lblMaximumMembers.Text = "Maximum Members Allowed";
            this.lblMaximumMembers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMaxMembers
            // 
            this.txtMaxMembers.Location = new System.Drawing.Point(253, 191);
            this.txtMaxMembers.Name = "txtMaxMembers";
            this.txtMaxMembers.Size = new System.Drawing.Size(55, 22);
            this.txtMaxMembers.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(315, 227);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(161, 33);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save Class";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Location = new System.Drawing.Point(315, 281);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(161, 33);
            this.btnDone.TabIndex = 8;
            this.btnDone.Text = "Cancel / Done";
            this.btnDone.UseVisualStyleBackColor = true;
            // 
            // btnAddEditDates
            // 
            this.btnAddEditDates.Location = new System.Drawing.Point(84, 227);
            this.btnAddEditDates.Name = "btnAddEditDates";
            this.btnAddEditDates.Size = new System.Drawing.Size(161, 33);
            this.btnAddEditDates.TabIndex = 5;
            this.btnAddEditDates.Text = "Add / Edit Dates";
            this.btnAddEditDates.UseVisualStyleBackColor = true;
            this.btnAddEditDates.Click += new System.EventHandler(this.btnAddEditDates_Click);
            // 
            // btnDeleteClass
            // 
            this.btnDeleteClass.Location = new System.Drawing.Point(84, 281);
            this.btnDeleteClass.Name = "btnDeleteClass";
            this.btnDeleteClass.Size = new System.Drawing.Size(161, 33);
            this.btnDeleteClass.TabIndex = 7;
            this.btnDeleteClass.Text = "Delete this Class";
            this.btnDeleteClass.UseVisualStyleBackColor = true;
            this.btnDeleteClass.Click += new System.EventHandler(this.btnDeleteClass_Click);
            // 
            // frmAddEditClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 326);
            this.ControlBox = false;
            this.Controls.Add(this.btnDeleteClass);
            this.Controls.Add(this.btnAddEditDates);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtMaxMembers);
            this.Controls.Add(this.lblMaximumMembers);
            this.Controls.Add(this.btnAddLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.cbxLocation);
            this.Controls.Add(this.txtClassName);
            this.Controls.Add(this.lblClassName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmAddEditClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add / Edit Class";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblClassName;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.ComboBox cbxLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Button btnAddLocation;
        private System.Windows.Forms.Label lblMaximumMembers;
        private System.Windows.Forms.TextBox txtMaxMembers;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Button btnAddEditDates;
        private System.Windows.Forms.Button btnDeleteClass;
    }
}
