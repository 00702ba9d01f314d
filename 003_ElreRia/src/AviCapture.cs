/*
 * Shows a form that previews a webcam feed, takes a still, crops it to a stored width and height,
 * and saves it as a JPG named after a card number. The constructor reads this station's Settings
 * row for the camera name and crop size, picks a capture device and attaches it to the preview
 * box. When the picked device differs from the stored name, it writes the new name back. Take
 * Snapshot copies a frame into the second picture box. Save crops that frame, writes it to the
 * pictures folder, then detaches the device and closes. The crop size can also be edited and
 * stored from the form.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CSG = ElreRia.CSGlobals;
using AviCapture32;

namespace ElreRia
{
    public class AviCapture : System.Windows.Forms.Form
    {
        /// <summary>
        /// Camera name read from Settings.Scanner1; it stays null if the query fails or returns no
        /// row.
        /// </summary>
        private string _WebCamName;
        private CaptureDevice _Device;
        /// <summary>
        /// Crop width and height in pixels; GetPictureSize replaces a zero side with 150.
        /// </summary>
        private int _PictureWidth = 0;
        private int _PictureHeight = 0;
        /// <summary>
        /// Used as the file name of the saved picture.
        /// </summary>
        private string _CardNumber;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Button btnSnapShot;
        private System.Windows.Forms.PictureBox picSnapShot;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpbxSize;
        private System.Windows.Forms.Button btnSaveSize;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblWidth;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label lblHeight;
        private System.ComponentModel.IContainer components = null;

        public AviCapture(string cardNumber)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _CardNumber = cardNumber;

            // Order matters here: InitializeComponent must come first because GetPictureSize fills
            // the text boxes and ShowVideo attaches to picPreview, and GetParams must run before
            // InitializeDevices, which matches against the camera name it loads.
            GetParams();
            GetPictureSize();
            _Device = null;
            InitializeDevices();

            ShowVideo();
        }

        /// <summary>
        /// Any error is swallowed, so a missing or unreadable setting just leaves _WebCamName null
        /// and InitializeDevices falls back to the last device.
        /// </summary>
        private void GetParams()
        {
            // Grab scan preferences

            string query = "Select Scanner1,WebCamResolution From Settings ";
            query += "WHERE StationID = " + ElreRia.CSGlobals.StationID.ToString();

            try
            {
                DataSet data = CSUtilities.GetDataSet("Scanner1", query);
                if (data != null)
                {
                    if (data.Tables[0].Rows.Count > 0)
                    {
                        _WebCamName = data.Tables[0].Rows[0]["Scanner1"].ToString();
                    }
                }
            }
            catch (Exception) { /* don't make such a big deal about this */ }
        }

        /// <summary>
        /// Walks the devices, assigning each to _Device, and stops at the first whose name compares
        /// equal to _WebCamName. With no match the last device is kept, and with no devices _Device
        /// stays null. For example, devices A, B, C with stored name B select B, while stored name
        /// D selects C.
        /// </summary>
        private void InitializeDevices()
        {
            CaptureDevice[] devices = AviCapture32.CaptureDevice.GetDevices();
            foreach (CaptureDevice d in devices)
            {
                _Device = d;

                if (d.Name.CompareTo(_WebCamName) == 0)
                {
                    _Device = d;
                    break;
                }
            }
        }

        private void ShowVideo()
        {
            if (_Device != null)
            {
                _Device.Attach(picPreview);
            }

            // Storing the chosen name lets the next opening of this form match the same device.
            // Single quotes are doubled so a name like O'Cam stays inside the SQL literal.
            if (_Device != null && (_WebCamName == null || _WebCamName.CompareTo(_Device.Name) != 0))
            {
                // Update settings
                StringBuilder query = new StringBuilder("Update Settings Set Scanner1 = '");
                query.Append(_Device.Name == null ? null : _Device.Name.Replace("'", "''"));
                query.Append("' Where StationID = ");
                query.Append(CSGlobals.StationID);
                CSUtilities.IssueNonQuery(query.ToString());
            }
        }

        // ---------event handlers-----------
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The early returns leave the form open with the device still attached, so the
                // user can take a shot or create the folder and try again.
                if (picSnapShot.Image == null)
                {
                    frmCSMessageBox saveMsg = new frmCSMessageBox("You must take a snapshot before saving", CSMessageBoxButtons.OK);
                    saveMsg.ShowDialog();
                    return;
                }

                string picturesDir = CSGlobals.PicturesDir;

                // The trailing slash is added so the card number joins as a file name. For
                // example, a folder of C:\Pics and card 1234 gives C:/Pics/1234.jpg.
                if (!picturesDir.EndsWith("/")) picturesDir += "/";
                if (!Directory.Exists(picturesDir))
                {
                    frmCSMessageBox pMsg = new frmCSMessageBox("Picture directory  [ " + picturesDir + " ]  DOES NOT EXIST.", 
                                                                CSMessageBoxButtons.OK);
                    pMsg.ShowDialog();
                    return;
                }

                picturesDir += _CardNumber;
                picturesDir += ".jpg";

                // Any earlier picture for the same card is deleted first so the new one replaces
                // it.
                if (File.Exists(picturesDir))
                {
                    File.Delete(picturesDir);
                }

                Image image = (Image)picSnapShot.Image;
                // Have the cropping and resizing work out to the user specified parameters.
                Rectangle crop = new Rectangle(0, 0, _PictureWidth, _PictureHeight); // top, left, w, h
                Size size = new Size(_PictureWidth, _PictureHeight);

                CSResizeImage rs = new CSResizeImage();
                // The crop uses the current _PictureWidth and _PictureHeight, which
                // btnSaveSize_Click may have changed during this session.
                image = rs.Crop(image, _PictureWidth, _PictureHeight);

                image.Save(picturesDir);
            }
            catch (Exception ex)
            {
                // Errors while saving are only reported; the code below still detaches the device
                // and closes the form, so the snapshot is lost.
                System.Windows.Forms.MessageBox.Show(ex.Message); // a problem when saving. maybe network is down.
            }

            if (_Device != null)
            {
                _Device.Detach();
            }

            this.Close();
        }

        private void btnSnapShot_Click(object sender, System.EventArgs e)
        {
            try
            {
                // If no device was found, _Device is null and the resulting exception is shown in
                // the message box like any capture error.
                Image image = _Device.Capture();
                picSnapShot.Image = image;
            }
            catch (Exception ex1)
            {
                frmCSMessageBox msg1 = new frmCSMessageBox(ex1.Message, CSMessageBoxButtons.OK);
                msg1.ShowDialog();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without saving, detaching the device from the preview first, as the Save path
            // does.
            if (_Device != null)
            {
                _Device.Detach();
            }
            
            this.Close();
        }

        private void btnSaveSize_Click(object sender, EventArgs e)
        {
            // Save the settings from the newly entered height and width
            StringBuilder query = new StringBuilder();

            // Empty boxes are rejected one at a time, width first.
            if (txtWidth.Text.Length <= 0)
            {
                frmCSMessageBox msg = new frmCSMessageBox("You must enter a width for the picture size", CSMessageBoxButtons.OK);
                msg.ShowDialog();
                return;
            }
            else if (txtHeight.Text.Length <= 0)
            {
                frmCSMessageBox msgh = new frmCSMessageBox("You must enter a height for the picture size", CSMessageBoxButtons.OK);
                msgh.ShowDialog();
                return;
            }

            try
            {
                // The fields change as soon as the values parse, so a later Save in the same
                // session crops to the new size.
                _PictureHeight = Convert.ToInt32(txtHeight.Text);
                _PictureWidth = Convert.ToInt32(txtWidth.Text);
            }
            catch (Exception)
            {
                frmCSMessageBox msgh = new frmCSMessageBox("You must enter only numbers in the width and height of the picture size", 
                                                            CSMessageBoxButtons.OK);
                msgh.ShowDialog();
                return;
            }


            // Stored as "width,height", the same form GetPictureSize splits on the comma when the
            // form next opens.
            query.Append("Update Settings Set PictureSize = '");
            query.Append(txtWidth.Text);
            query.Append(",");
            query.Append(txtHeight.Text);
            query.Append("' Where StationID = ");
            query.Append(CSGlobals.StationID);
            CSUtilities.IssueNonQuery(query.ToString());
        }

        /// <summary>
        /// Loads the crop size from the station's PictureSize column; for example, "200,250" gives
        /// width 200 and height 250. A missing row, a value that doesn't split into exactly two
        /// parts, or a parse error leaves a side at 0, and each 0 side becomes 150. The result is
        /// echoed into the text boxes.
        /// </summary>
        private void GetPictureSize()
        {
            _PictureHeight = 0;
            _PictureWidth = 0;
            string pictureSize = "0,0";

            DataSet data = CSUtilities.GetDataSet("picture size", "Select * from Settings Where StationID = " + CSGlobals.StationID.ToString());
            if (data != null && data.Tables[0].Rows.Count > 0)
            {
                try
                {
                    pictureSize = data.Tables[0].Rows[0]["PictureSize"].ToString();
                    string[] ar = pictureSize.Split(new char[] { ',' });
                    if (ar.Length == 2)
                    {
                        _PictureWidth = Convert.ToInt32(ar[0]);
                        _PictureHeight = Convert.ToInt32(ar[1]);
                    }
                }
                catch (Exception) { }
            }

            if (_PictureHeight == 0) _PictureHeight = 150;
            if (_PictureWidth == 0) _PictureWidth = 150;
            txtHeight.Text = _PictureHeight.ToString();
            txtWidth.Text = _PictureWidth.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer components are disposed here; the device is detached by the button
            // handlers.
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
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnSnapShot = new System.Windows.Forms.Button();
            this.picSnapShot = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpbxSize = new System.Windows.Forms.GroupBox();
            this.btnSaveSize = new System.Windows.Forms.Button();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSnapShot)).BeginInit();
            this.grpbxSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.Location = new System.Drawing.Point(44, 55);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(155, 155);
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // btnDone
            // 
            this.btnDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(325, 245);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(120, 62);
            this.btnDone.TabIndex = 1;
            this.btnDone.Text = "SAVE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // btnSnapShot
            // 
            this.btnSnapShot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSnapShot.Location = new System.Drawing.Point(44, 245);
            this.btnSnapShot.Name = "btnSnapShot";
            this.btnSnapShot.Size = new System.Drawing.Size(120, 62);
            this.btnSnapShot.TabIndex = 2;
            this.btnSnapShot.Text = "Take Snapshot";
            this.btnSnapShot.UseVisualStyleBackColor = true;
            this.btnSnapShot.Click += new System.EventHandler(this.btnSnapShot_Click);
            // 
            // picSnapShot
            // 
            this.picSnapShot.Location = new System.Drawing.Point(290, 55);
            this.picSnapShot.Name = "picSnapShot";
            this.picSnapShot.Size = new System.Drawing.Size(155, 155);
            this.picSnapShot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSnapShot.TabIndex = 3;
            this.picSnapShot.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(184, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 62);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpbxSize
            // 
            this.grpbxSize.BackColor = System.Drawing.SystemColors.Control;
            this.grpbxSize.Controls.Add(this.btnSaveSize);
            this.grpbxSize.Controls.Add(this.txtHeight);
            this.grpbxSize.Controls.Add(this.txtWidth);
            this.grpbxSize.Controls.Add(this.lblWidth);
            this.grpbxSize.Controls.Add(this.lblHeight);
            this.grpbxSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpbxSize.Location = new System.Drawing.Point(18, 358);
            this.grpbxSize.Name = "grpbxSize";
            this.grpbxSize.Size = new System.Drawing.Size(462, 75);
            this.grpbxSize.TabIndex = 16;
            this.grpbxSize.TabStop = false;
            this.grpbxSize.Text = "Crop Picture by This Ratio";
            // 
            // btnSaveSize
            // 
            this.btnSaveSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveSize.Location = new System.Drawing.Point(356, 16);
            this.btnSaveSize.Name = "btnSaveSize";
            this.btnSaveSize.Size = new System.Drawing.Size(82, 49);
            this.btnSaveSize.TabIndex = 4;
            this.btnSaveSize.Text = "SAVE RATIO";
            this.btnSaveSize.UseVisualStyleBackColor = true;
            this.btnSaveSize.Click += new System.EventHandler(this.btnSaveSize_Click);
            // 
            // txtHeight
            // 
            this.txtHeight.Location = new System.Drawing.Point(247, 35);
            this.txtHeight.MaxLength = 4;
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(85, 21);
            this.txtHeight.TabIndex = 3;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(78, 32);
            this.txtWidth.MaxLength = 4;
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(85, 21);
            this.txtWidth.TabIndex = 1;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWidth.Location = new System.Drawing.Point(12, 32);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(47, 16);
            this.lblWidth.TabIndex = 0;
            this.lblWidth.Text = "Width";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeight.Location = new System.Drawing.Point(181, 35);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(53, 16);
            this.lblHeight.TabIndex = 2;
            this.lblHeight.Text = "Height";
            // 
            // AviCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 464);
            this.ControlBox = false;
            this.Controls.Add(this.grpbxSize);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.picSnapShot);
            this.Controls.Add(this.btnSnapShot);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.picPreview);
            this.Name = "AviCapture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TAKE PICTURE";
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSnapShot)).EndInit();
            this.grpbxSize.ResumeLayout(false);
            this.grpbxSize.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
    }
}
