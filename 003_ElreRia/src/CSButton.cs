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
    }
}
