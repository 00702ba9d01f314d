/*
 * Modal WinForms dialog for picking every age, one age, or a range of ages. Three radio buttons in
 * a group box decide which age lists and labels are visible. The two combo boxes hold the ages 0
 * to 99, and their SelectedIndexChanged handlers copy the selected index into m_FromAge and
 * m_ToAge. Callers read those values through FromAge and ToAge after the dialog closes. AllAges
 * and OneAge read the radio buttons directly, and OK and Cancel close the dialog through their
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
    /// <summary>
    /// Modal dialog that lets the user choose a range of ages (or a single age).
    /// Returns results via <see cref="FromAge"/> / <see cref="ToAge"/>
    /// and <see cref="AllAges"/> / <see cref="OneAge"/>.
    /// </summary>
    public class GetAgeRange : Form
    {
        private GroupBox groupBox1;
        private RadioButton radioButtonAllAges;
        private RadioButton radioButtonChooseAge;
        private RadioButton radioButtonAgeRange;
        private Button btnOK;
        private Button btnCancel;
        private Label lblMinimumAge;
        private ComboBox comboBoxMinimum;
        private Label lblMaximumAge;
        private ComboBox comboBoxMaxAge;

        /// <summary>
        /// Item i is the text of i, so a combo box's SelectedIndex is the age it shows.
        /// </summary>
        private string[] ages;
        private int m_FromAge;
        /// <summary>
        /// In "Choose An Age" mode the maximum list is hidden, so this keeps that list's last
        /// selection, which is 99 by default.
        /// </summary>
        private int m_ToAge;

        public int FromAge => m_FromAge;
        public int ToAge => m_ToAge;
        public bool AllAges => radioButtonAllAges.Checked;
        /// <summary>
        /// When true, only FromAge holds the chosen age.
        /// </summary>
        public bool OneAge => radioButtonChooseAge.Checked;

        private System.ComponentModel.Container components = null;

        public GetAgeRange()
        {
            InitializeComponent();

            ages = new string[100];
            for (int i = 0; i < 100; i++)
                ages[i] = i.ToString();

            comboBoxMaxAge.Items.AddRange(ages);
            comboBoxMinimum.Items.AddRange(ages);

            // Setting SelectedIndex fires the SelectedIndexChanged handlers wired in
            // InitializeComponent, which set ToAge to 99 and FromAge to 0.
            comboBoxMaxAge.SelectedIndex = 99;
            comboBoxMinimum.SelectedIndex = 0;

            comboBoxMinimum.Hide();
            comboBoxMaxAge.Hide();
            lblMinimumAge.Hide();
            lblMaximumAge.Hide();

            // Must come after the SelectedIndex assignments, which would otherwise overwrite these
            // values. ToAge matches the maximum shown in the list, which yields 0 to 99.
            m_FromAge = 0;
            m_ToAge = comboBoxMaxAge.SelectedIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            comboBoxMaxAge = new ComboBox();
            lblMaximumAge = new Label();
            comboBoxMinimum = new ComboBox();
            lblMinimumAge = new Label();
            radioButtonAgeRange = new RadioButton();
            radioButtonChooseAge = new RadioButton();
            radioButtonAllAges = new RadioButton();
            btnOK = new Button();
            btnCancel = new Button();

            groupBox1.SuspendLayout();
            SuspendLayout();

            groupBox1.Controls.Add(comboBoxMaxAge);
            groupBox1.Controls.Add(lblMaximumAge);
            groupBox1.Controls.Add(comboBoxMinimum);
            groupBox1.Controls.Add(lblMinimumAge);
            groupBox1.Controls.Add(radioButtonAgeRange);
            groupBox1.Controls.Add(radioButtonChooseAge);
            groupBox1.Controls.Add(radioButtonAllAges);
            groupBox1.Location = new Point(24, 32);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(328, 176);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Age Range";

            comboBoxMaxAge.Location = new Point(224, 120);
            comboBoxMaxAge.Name = "comboBoxMaxAge";
            comboBoxMaxAge.Size = new Size(80, 21);
            comboBoxMaxAge.TabIndex = 6;
            comboBoxMaxAge.SelectedIndexChanged += comboBoxMaxAge_SelectedIndexChanged;

            lblMaximumAge.Location = new Point(224, 96);
            lblMaximumAge.Name = "lblMaximumAge";
            lblMaximumAge.Size = new Size(80, 16);
            lblMaximumAge.TabIndex = 5;
            lblMaximumAge.Text = "Maximum Age";

            comboBoxMinimum.Location = new Point(224, 56);
            comboBoxMinimum.Name = "comboBoxMinimum";
            comboBoxMinimum.Size = new Size(80, 21);
            comboBoxMinimum.TabIndex = 4;
            comboBoxMinimum.SelectedIndexChanged += comboBoxMinimum_SelectedIndexChanged;

            lblMinimumAge.Location = new Point(224, 32);
            lblMinimumAge.Name = "lblMinimumAge";
            lblMinimumAge.Size = new Size(80, 16);
            lblMinimumAge.TabIndex = 3;
            lblMinimumAge.Text = "Minimum Age";

            radioButtonAgeRange.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            radioButtonAgeRange.Location = new Point(24, 116);
            radioButtonAgeRange.Name = "radioButtonAgeRange";
            radioButtonAgeRange.Size = new Size(160, 32);
            radioButtonAgeRange.TabIndex = 2;
            radioButtonAgeRange.Text = "Choose Age Range";
            radioButtonAgeRange.CheckedChanged += radioButtonAgeRange_CheckedChanged;

            radioButtonChooseAge.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            radioButtonChooseAge.Location = new Point(24, 72);
            radioButtonChooseAge.Name = "radioButtonChooseAge";
            radioButtonChooseAge.Size = new Size(128, 32);
            radioButtonChooseAge.TabIndex = 1;
            radioButtonChooseAge.Text = "Choose An Age";
            radioButtonChooseAge.CheckedChanged += radioButtonChooseAge_CheckedChanged;

            radioButtonAllAges.Checked = true;
            radioButtonAllAges.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            radioButtonAllAges.Location = new Point(24, 28);
            radioButtonAllAges.Name = "radioButtonAllAges";
            radioButtonAllAges.Size = new Size(128, 32);
            radioButtonAllAges.TabIndex = 0;
            radioButtonAllAges.TabStop = true;
            radioButtonAllAges.Text = "All Ages";
            radioButtonAllAges.CheckedChanged += radioButtonAllAges_CheckedChanged;

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(86, 224);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(88, 32);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(210, 224);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(88, 32);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";

            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(384, 278);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(groupBox1);
            Name = "GetAgeRange";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Get Age Range";

            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void radioButtonAllAges_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button that gets checked and the one that gets
            // unchecked, so each handler acts only when its own button becomes checked.
            if (radioButtonAllAges.Checked)
            {
                comboBoxMinimum.Hide();
                comboBoxMaxAge.Hide();
                lblMinimumAge.Hide();
                lblMaximumAge.Hide();
            }
        }

        private void radioButtonChooseAge_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonChooseAge.Checked)
            {
                comboBoxMinimum.Show();
                comboBoxMaxAge.Hide();
                // The minimum list and its label double as the single-age picker, and
                // radioButtonAgeRange_CheckedChanged puts back the "Minimum Age" text.
                lblMinimumAge.Text = "Choose Age";
                lblMinimumAge.Show();
                lblMaximumAge.Hide();
            }
        }

        private void radioButtonAgeRange_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAgeRange.Checked)
            {
                comboBoxMinimum.Show();
                comboBoxMaxAge.Show();
                lblMinimumAge.Text = "Minimum Age";
                lblMinimumAge.Show();
                lblMaximumAge.Show();
            }
        }

        private void comboBoxMinimum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, picking "42" gives index 42, so FromAge becomes 42.
            m_FromAge = comboBoxMinimum.SelectedIndex;
        }

        private void comboBoxMaxAge_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_ToAge = comboBoxMaxAge.SelectedIndex;
        }
    }
}
