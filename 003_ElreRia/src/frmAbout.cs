/*
 * About dialog that fills the version labels from the program's constants and globals. It switches
 * its texts to Spanish when the club region says so, and its link label opens the company website.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
	/// <summary>
	/// Summary description for frmAbout.
	/// </summary>
	public class frmAbout : Form
	{
		private LinkLabel linkLabelCS;
		private GroupBox groupBox1;
		private System.Windows.Forms.Label labelDBversion;
		private System.Windows.Forms.Label labelSWversion;
		private System.Windows.Forms.Label lblelreriasoftware;
		private System.Windows.Forms.Label lblcopyright;
		private System.Windows.Forms.Label lblvisitus;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			labelSWversion.Text = "Software version " + CSConstants.VERSION_ID;
			labelDBversion.Text = "Database version " + CSGlobals.DatabaseVersion;
			// The Spanish branch overwrites the version texts set just above, so both labels read
			// "Versión" followed by the number.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				lblelreriasoftware.Text	= "Desarrollos ElreRia";
				labelSWversion.Text			= "Versión " + CSConstants.VERSION_ID;
				labelDBversion.Text			= "Versión " + CSGlobals.DatabaseVersion;
				lblcopyright.Text			= "Derechos reservados Desarrollos ElreRia, L.P.";
				lblvisitus.Text				= "Visítenos en";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblelreriasoftware = new System.Windows.Forms.Label();
			this.labelSWversion = new System.Windows.Forms.Label();
			this.lblcopyright = new System.Windows.Forms.Label();
			this.linkLabelCS = new System.Windows.Forms.LinkLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelDBversion = new System.Windows.Forms.Label();
			this.lblvisitus = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblelreriasoftware
			// 
			this.lblelreriasoftware.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblelreriasoftware.Location = new System.Drawing.Point(52, 30);
			this.lblelreriasoftware.Name = "lblelreriasoftware";
			this.lblelreriasoftware.Size = new System.Drawing.Size(224, 24);
			this.lblelreriasoftware.TabIndex = 0;
			this.lblelreriasoftware.Text = "ElreRia Software";
			this.lblelreriasoftware.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblelreriasoftware.Click += new System.EventHandler(this.lblelreriasoftware_Click);
			// 
			// labelSWversion
			// 
			this.labelSWversion.Location = new System.Drawing.Point(52, 62);
			this.labelSWversion.Name = "labelSWversion";
			this.labelSWversion.Size = new System.Drawing.Size(224, 24);
			this.labelSWversion.TabIndex = 1;
			this.labelSWversion.Text = "Version 4.1.0";
			this.labelSWversion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblcopyright
			// 
			this.lblcopyright.Location = new System.Drawing.Point(8, 128);
			this.lblcopyright.Name = "lblcopyright";
			this.lblcopyright.Size = new System.Drawing.Size(312, 24);
			this.lblcopyright.TabIndex = 2;
			this.lblcopyright.Text = "Copyright ©  ElreRia Software";
			this.lblcopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkLabelCS
			// 
			this.linkLabelCS.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelCS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.linkLabelCS.Location = new System.Drawing.Point(69, 216);
			this.linkLabelCS.Name = "linkLabelCS";
			this.linkLabelCS.Size = new System.Drawing.Size(224, 32);
			this.linkLabelCS.TabIndex = 3;
			this.linkLabelCS.TabStop = true;
			this.linkLabelCS.Text = "www.ElreRia.com";
			this.linkLabelCS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkLabelCS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCS_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelDBversion);
			this.groupBox1.Controls.Add(this.lblelreriasoftware);
			this.groupBox1.Controls.Add(this.labelSWversion);
			this.groupBox1.Controls.Add(this.lblcopyright);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 168);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ElreRia ";
			// 
			// labelDBversion
			// 
			this.labelDBversion.Location = new System.Drawing.Point(52, 94);
			this.labelDBversion.Name = "labelDBversion";
			this.labelDBversion.Size = new System.Drawing.Size(224, 24);
			this.labelDBversion.TabIndex = 3;
			this.labelDBversion.Text = "Version";
			this.labelDBversion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblvisitus
			// 
			this.lblvisitus.Location = new System.Drawing.Point(85, 184);
			this.lblvisitus.Name = "lblvisitus";
			this.lblvisitus.Size = new System.Drawing.Size(192, 16);
			this.lblvisitus.TabIndex = 5;
			this.lblvisitus.Text = "Visit us at";
			this.lblvisitus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// frmAbout
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 270);
			this.Controls.Add(this.lblvisitus);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.linkLabelCS);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About ElreRia";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Passes a fixed URL to CSUtilities.OpenWithDesktop without reading the link label's text.
		/// </summary>
		private void linkLabelCS_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Any launch failure, including a missing browser, is shown as one generic message.
				CSUtilities.OpenWithDesktop("http://www.elreria.com");
			}
			catch (Exception)
			{
				MessageBox.Show("There was an error trying to open Internet Explorer");
			}		
		}

		private void lblelreriasoftware_Click(object sender, EventArgs e)
		{
		
		}
	}
}
