using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElreRia
{
    /// <summary>
    /// The club program's push button: a plain Button in the program's look.
    /// </summary>
    public class CSButton : Button
    {
        public CSButton()
        {
            this.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Lays the button out as the tab screens' ACTIONS buttons are: one a row, 60 pixels apart.
        /// </summary>
        public void SetUpActionButton(string text, int row, EventHandler click)
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Location = new System.Drawing.Point(16, 24 + row * 60);
            this.Size = new System.Drawing.Size(160, 50);
            this.TabIndex = row;
            this.Text = text;
            this.Click += click;
        }
    }
}
