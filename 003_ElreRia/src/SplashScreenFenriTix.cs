/*
 * Borderless, topmost splash form that shows the program version and a progress line while startup
 * work runs, with Spanish text when the club region is Spanish.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElreRia
{
	public class SplashScreenFenriTix : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pbxLogo;
		private System.Windows.Forms.Label labelUpdate;
		private System.Windows.Forms.Label labelProgress;
		private System.ComponentModel.IContainer components = null;

		public SplashScreenFenriTix()
		{
			InitializeComponent();
			// Only the Spanish branch replaces the progress text; other regions keep the English
			// default set in InitializeComponent.
			if (CSGlobals.ClubRegion == CSConstants.SPANISH)
			{
				labelProgress.Text = "Obteniendo información de miembros";
				labelUpdate.Text = "Versión "+CSConstants.VERSION_ID;
			}
			else
			{
				labelUpdate.Text = "Version "+CSConstants.VERSION_ID;
			}
		}

		public void UpdateText(string text)
		{
			labelProgress.Text = text;
			// Refresh repaints the label at once, so new text shows even while the UI thread is
			// busy and not handling paint messages.
			labelProgress.Refresh();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenFenriTix));
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            this.labelUpdate = new System.Windows.Forms.Label();
            this.labelProgress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxLogo
            // 
            this.pbxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbxLogo.Image")));
            this.pbxLogo.InitialImage = null;
            this.pbxLogo.Location = new System.Drawing.Point(0, 0);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Size = new System.Drawing.Size(450, 203);
            this.pbxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxLogo.TabIndex = 0;
            this.pbxLogo.TabStop = false;
            // 
            // labelUpdate
            // 
            this.labelUpdate.BackColor = System.Drawing.Color.White;
            this.labelUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpdate.Location = new System.Drawing.Point(328, 9);
            this.labelUpdate.Name = "labelUpdate";
            this.labelUpdate.Size = new System.Drawing.Size(96, 16);
            this.labelUpdate.TabIndex = 2;
            this.labelUpdate.Text = "Version 3.3.3";
            this.labelUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelProgress
            // 
            this.labelProgress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.labelProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProgress.Location = new System.Drawing.Point(53, 170);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(344, 24);
            this.labelProgress.TabIndex = 3;
            this.labelProgress.Text = "Retrieving Member Information";
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SplashScreenFenriTix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 203);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.labelUpdate);
            this.Controls.Add(this.pbxLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreenFenriTix";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FenriTix";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
