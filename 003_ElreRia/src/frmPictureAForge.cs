using AForge.Video;
using AForge.Video.DirectShow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ElreRia
{
    /// <summary>
    /// Dialog that previews a camera, snaps a still into a temp file and on save moves it to the
    /// member's picture file; camera name and resolution are stored per station in Settings.
    /// </summary>
    public class frmPictureAForge : Form
    {
        FilterInfoCollection CaptureDevice;
        VideoCaptureDevice FinalFrame;
        private ComboBox cbxResolution;
        private Label lblResolution;
        private Label lblCurrentDevice;
        private Button btnCancel;
        private Button btnDone;
        private Button btnClick;
        private PictureBox picPreview;
        private ComboBox cbxCamera;
        private PictureBox picPicture;
        string PictureName = string.Empty;
        string DefaultPicture = string.Empty;
        string Camera = string.Empty;
        int ResolutionWidth = 0;
        int ResolutionHeight = 0;
        /// <summary>
        /// True while CaptureCamera fills the list (in the constructor and after a camera change),
        /// so selecting the saved camera writes nothing back to Settings and opens no camera again.
        /// </summary>
        bool Initializing = true;
        string TempPicture = string.Empty;
        private IContainer components = null;

        public frmPictureAForge(string picName)
        {
            InitializeComponent();
            PictureName = picName;
            CaptureCamera();

            SetPictureName();
            Initializing = false;
        }

        private void SetPictureName()
        {
            DefaultPicture = CSGlobals.PicturesDir + "ClubLogo.jpg";
            PictureName = CSGlobals.PicturesDir + PictureName + ".jpg";

            // Open the file to read from.
            if (File.Exists(PictureName))
            {
                try
                {
                    // The old image is disposed before replacing it; the stream is closed after
                    // FromStream, leaving the image detached from the file.
                    if (picPicture.Image != null) picPicture.Image.Dispose();
                    FileStream fs = new FileStream(PictureName, FileMode.Open, FileAccess.Read);
                    picPicture.Image = System.Drawing.Image.FromStream(fs);
                    fs.Close();
                }
                catch (Exception) { }
            }
            else
            {
                try
                {
                    if (picPicture.Image != null) picPicture.Image.Dispose();
                    FileStream fs = new FileStream(DefaultPicture, FileMode.Open, FileAccess.Read);
                    picPicture.Image = System.Drawing.Image.FromStream(fs);
                    fs.Close();
                }
                catch (Exception) { }
            }

            // The snapshot goes to the working directory, not the pictures folder, so cancelling
            // leaves the member's picture untouched.
            TempPicture = Directory.GetCurrentDirectory();
            if (!TempPicture.EndsWith("/")) TempPicture += "/";
            TempPicture += "tempPicture.jpg";

        }
        // Start capturing Camera //
        private void CaptureCamera()
        {
            cbxCamera.Items.Clear();

            string command = "Select Scanner1,PictureSize From Settings WHERE StationID = ";
            command += CSGlobals.StationID.ToString();
            try
            {
                DataSet ds = CSUtilities.GetDataSet("Scanner1", command);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Camera = ds.Tables[0].Rows[0]["Scanner1"].ToString();
                    string resolution = ds.Tables[0].Rows[0]["PictureSize"].ToString();
                    if (resolution != null && resolution.Length > 0)
                    {
                        ParsePictureSize(resolution);
                    }
                }
            }
            catch (Exception) { }

            CaptureDevice = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            // Add available Cameras to combo box
            int devices = CaptureDevice.Count;
            for (int i = 0; i < devices; i++)
            {
                FilterInfo filterinfo = CaptureDevice[i];
                cbxCamera.Items.Add(filterinfo.Name);
                // Exact ordinal match against the stored name; without a match the first camera is
                // taken below.
                if (filterinfo.Name.CompareTo(Camera) == 0) cbxCamera.SelectedIndex = i;
            }

            if (cbxCamera.Items.Count > 0)
            {
                if (cbxCamera.SelectedIndex < 0) cbxCamera.SelectedIndex = 0;
                FinalFrame = new VideoCaptureDevice(CaptureDevice[cbxCamera.SelectedIndex].MonikerString);

                FinalFrame.NewFrame += new NewFrameEventHandler(FinalFrame_NewFrame);
                int width = 0;
                int height = 0;
                if (ResolutionHeight != 0 && ResolutionWidth != 0)
                {
                    FinalFrame.DesiredFrameSize = new System.Drawing.Size(ResolutionWidth, ResolutionHeight);
                    height = ResolutionHeight;
                    width = ResolutionWidth;
                }

                cbxResolution.Items.Clear();
                for (int i = 0; i < FinalFrame.VideoCapabilities.Length; i++)
                {
                    string resolution = FinalFrame.VideoCapabilities[i].FrameSize.ToString();
                    cbxResolution.Items.Add(resolution);
                    // ParsePictureSize overwrites ResolutionWidth/Height with each capability, so
                    // after the loop they hold the last one; the saved size was copied into
                    // width/height first and is restored below.
                    ParsePictureSize(resolution);
                    // Compares the saved size against the capability just parsed; for "640 X 480"
                    // the fields become 640 and 480, and a saved 640,480 selects this index.
                    if (width == ResolutionWidth && height == ResolutionHeight) cbxResolution.SelectedIndex = i;
                }

                // Restores the saved size, or 0,0 when none was stored, undoing the overwrites
                // made inside the loop.
                ResolutionHeight = height;
                ResolutionWidth = width;
                FinalFrame.Start();
            }
            else
            {
                frmCSMessageBox cs = new frmCSMessageBox("There were no cameras detected", CSMsgBoxBtn.okOnly);
                cs.ShowDialog();
            }
        }

        void FinalFrame_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // The frame buffer belongs to the capture thread and is reused, so it is cloned before
            // the control keeps it; the control is set on its own thread.
            Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
            if (picPreview.IsHandleCreated) picPreview.BeginInvoke((MethodInvoker)delegate { picPreview.Image = frame; });
        }

        private void btnClick_Click(object sender, EventArgs e)
        {
            if (picPreview.Image != null)
            {
                try
                {
                    // Copies the preview twice so the bitmap saved is independent of the control,
                    // which the capture thread keeps replacing.
                    Bitmap originalPicture = new Bitmap(picPreview.Image);
                    Bitmap clonePicture = new Bitmap((Image)originalPicture);

                    // delete tempPicture
                    if (File.Exists(TempPicture)) File.Delete(TempPicture);

                    originalPicture.Dispose();
                    originalPicture = null; //do not delete
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (FileStream fs = new FileStream(TempPicture, FileMode.Create, FileAccess.ReadWrite))
                        {
                            clonePicture.Save(ms, ImageFormat.Jpeg);
                            byte[] data = ms.ToArray();
                            fs.Write(data, 0, data.Length);
                        }
                        ms.Dispose();
                    }

                    // The image is reloaded from the temp file, so what is shown is what SAVE will
                    // move.
                    if (picPicture.Image != null) picPicture.Image.Dispose();
                    FileStream fs1 = new FileStream(TempPicture, FileMode.Open, FileAccess.Read);
                    picPicture.Image = Image.FromStream(fs1);
                    fs1.Close();

                }
                catch (Exception ex)
                {
                    frmCSMessageBox cs = new frmCSMessageBox(ex.Message, CSMsgBoxBtn.okOnly);
                    cs.ShowDialog();
                }
            }
            else { if ((object)FinalFrame != null) { FinalFrame.SignalToStop(); FinalFrame.WaitForStop(); FinalFrame = null; } MessageBox.Show("null exception"); }

        }

        private void cbxResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            string resolution = cbxResolution.Text;
            ParsePictureSize(resolution);
            // The device must be stopped before DesiredFrameSize is changed and restarted for it
            // to take effect. Without a camera, or after the preview was stopped, only the size is
            // stored.
            if ((object)FinalFrame != null)
            {
                FinalFrame.SignalToStop();
                FinalFrame.WaitForStop();
                FinalFrame.DesiredFrameSize = new System.Drawing.Size(ResolutionWidth, ResolutionHeight);
                FinalFrame.Start();
            }

            //setting default resolution or table in club
            StringBuilder command = new StringBuilder();
            // Stored as "width,height", the text CaptureCamera later hands back to
            // ParsePictureSize.
            command.Append("Update Settings Set PictureSize = '");
            command.Append(ResolutionWidth);
            command.Append(",");
            command.Append(ResolutionHeight);
            command.Append("' Where StationID = ");
            command.Append(CSGlobals.StationID);
            CSUtilities.IssueNonQuery(command.ToString());
        }

        private void ParsePictureSize(string resolution)
        {
            string width = String.Empty;
            string height = String.Empty;
            bool isSecond = false;
            for (int i = 0; i < resolution.Length; i++)
            {
                if (char.IsNumber(resolution[i]))
                {
                    if (isSecond) height += resolution[i].ToString();
                    else width += resolution[i].ToString();
                }
                // The first non-digit after any digit switches to the height, so "1280, 720" gives
                // 1280 and 720; every later digit is appended to the height.
                if (width.Length > 0 && !char.IsNumber(resolution[i])) isSecond = true;
            }
            // Convert.ToInt32 turns an empty string into an exception, so the text must contain
            // two digit groups; a lone "640" throws on the height.
            ResolutionWidth = Convert.ToInt32(width);
            ResolutionHeight = Convert.ToInt32(height);
        }

        private void cbxCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing) return;

            string command = "Update Settings Set Scanner1 = '";
            // Single quotes are doubled so a camera name containing one stays inside the SQL
            // string literal.
            command += cbxCamera.Text.Replace("'", "''");
            command += "' WHERE StationID = ";
            command += CSGlobals.StationID.ToString();
            CSUtilities.IssueNonQuery(command);

            // The running device is stopped before CaptureCamera opens a new one and replaces
            // FinalFrame.
            if ((object)FinalFrame != null)
            {
                FinalFrame.SignalToStop();
                FinalFrame.WaitForStop();
            }
            Initializing = true;
            CaptureCamera();
            Initializing = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if ((object)FinalFrame != null)
            {
                FinalFrame.SignalToStop();
                FinalFrame.WaitForStop();
            }
            if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
            this.Hide();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            try
            {
                if ((object)FinalFrame != null)
                {
                    FinalFrame.SignalToStop();
                    FinalFrame.WaitForStop();
                }
                //Releasing Picture
                if (picPicture.Image != null) picPicture.Image.Dispose();
                picPicture.Image = null;

                // When no snapshot was taken there is no temp file: the old picture stays and the
                // move below fails into the catch.
                if (File.Exists(TempPicture) && File.Exists(PictureName)) File.Delete(PictureName);
                Thread.Sleep(1000); //for 1 sec.
                File.Move(TempPicture, PictureName);
                FileStream fs = new FileStream(PictureName, FileMode.Open, FileAccess.Read);
                picPicture.Image = Image.FromStream(fs);
                fs.Close();
                frmCSMessageBox cs = new frmCSMessageBox("Picture has been saved", CSMsgBoxBtn.okOnly);
                cs.ShowDialog();
            }
            catch (Exception ex)
            {
                frmCSMessageBox cs = new frmCSMessageBox(ex.Message, CSMsgBoxBtn.okOnly);
                cs.ShowDialog();
                // On failure the preview restarts and the dialog stays open for another try.
                if ((object)FinalFrame != null) FinalFrame.Start();
                return;
            }
            if (this.DialogResult == DialogResult.None) this.DialogResult = DialogResult.Cancel; // as Hide() answers a modal caller; Mono needs it said
            this.Hide();
        }

        private void frmPictureAForge_Load(object sender, EventArgs e)
        {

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
            this.cbxResolution = new ComboBox();
            this.lblResolution = new Label();
            this.lblCurrentDevice = new Label();
            this.btnCancel = new Button();
            this.btnDone = new Button();
            this.btnClick = new Button();
            this.picPreview = new PictureBox();
            this.cbxCamera = new ComboBox();
            this.picPicture = new PictureBox();
            ((ISupportInitialize)(this.picPreview)).BeginInit();
            ((ISupportInitialize)(this.picPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxResolution
            // 
            this.cbxResolution.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.cbxResolution.FormattingEnabled = true;
            this.cbxResolution.Items.AddRange(new object[] {
            "320 X 240",
            "640 X 480",
            "720 X 480"});
            this.cbxResolution.Location = new Point(311, 439);
            this.cbxResolution.Name = "cbxResolution";
            this.cbxResolution.Size = new Size(278, 24);
            this.cbxResolution.TabIndex = 17;
            this.cbxResolution.SelectedIndexChanged += new EventHandler(this.cbxResolution_SelectedIndexChanged);
            // 
            // lblResolution
            // 
            this.lblResolution.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution.Location = new Point(91, 443);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new Size(165, 20);
            this.lblResolution.TabIndex = 16;
            this.lblResolution.Text = "RESOLUTION";
            this.lblResolution.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblCurrentDevice
            // 
            this.lblCurrentDevice.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentDevice.Location = new Point(91, 360);
            this.lblCurrentDevice.Name = "lblCurrentDevice";
            this.lblCurrentDevice.Size = new Size(165, 20);
            this.lblCurrentDevice.TabIndex = 15;
            this.lblCurrentDevice.Text = "CURRENT DEVICE";
            this.lblCurrentDevice.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new Point(316, 251);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 67);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "CANCEL";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDone
            // 
            this.btnDone.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new Point(489, 251);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new Size(100, 67);
            this.btnDone.TabIndex = 14;
            this.btnDone.Text = "SAVE";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new EventHandler(this.btnDone_Click);
            // 
            // btnClick
            // 
            this.btnClick.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClick.Location = new Point(124, 251);
            this.btnClick.Name = "btnClick";
            this.btnClick.Size = new Size(100, 67);
            this.btnClick.TabIndex = 11;
            this.btnClick.Text = "CLICK";
            this.btnClick.UseVisualStyleBackColor = true;
            this.btnClick.Click += new EventHandler(this.btnClick_Click);
            // 
            // picPreview
            // 
            this.picPreview.Location = new Point(124, 12);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new Size(249, 200);
            this.picPreview.TabIndex = 12;
            this.picPreview.TabStop = false;
            // 
            // cbxCamera
            // 
            this.cbxCamera.FormattingEnabled = true;
            this.cbxCamera.Location = new Point(311, 361);
            this.cbxCamera.Name = "cbxCamera";
            this.cbxCamera.Size = new Size(278, 21);
            this.cbxCamera.TabIndex = 18;
            this.cbxCamera.SelectedIndexChanged += new EventHandler(this.cbxCamera_SelectedIndexChanged);
            // 
            // picPicture
            // 
            this.picPicture.Location = new Point(404, 12);
            this.picPicture.Name = "picPicture";
            this.picPicture.Size = new Size(249, 200);
            this.picPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picPicture.TabIndex = 19;
            this.picPicture.TabStop = false;
            // 
            // frmPictureAForge
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(744, 519);
            this.Controls.Add(this.picPicture);
            this.Controls.Add(this.cbxCamera);
            this.Controls.Add(this.cbxResolution);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblCurrentDevice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.btnClick);
            this.Controls.Add(this.picPreview);
            this.Name = "frmPictureAForge";
            this.Text = "frmPictureAForge";
            this.Load += new EventHandler(this.frmPictureAForge_Load);
            ((ISupportInitialize)(this.picPreview)).EndInit();
            ((ISupportInitialize)(this.picPicture)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
