using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace ElreRia
{
	/// <summary>
	/// Summary description for CSForm.
	/// </summary>
	public class CSForm : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			// 
			// CSForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Name = "CSForm";
		}

		#endregion

		/// <summary>
		/// The icon resource ElreRia16.ico is looked up under the namespace of the derived form's
		/// type, so a form in another namespace needs the resource there too.
		/// </summary>
		public CSForm() : base()
		{
			InitializeComponent();

			Assembly objAssemb = this.GetType().Module.Assembly;
			Icon = new System.Drawing.Icon(objAssemb.GetManifestResourceStream(this.GetType(),
				"ElreRia16.ico"));

		}
	} // class
}
