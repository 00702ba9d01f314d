/*
 * Shows a fixed-size notice that the user is running an evaluation build and that extra features
 * cost more. The constructor builds the controls, colours the Continue button from a shared
 * global, and swaps every visible text to Spanish when the club region matches. Continue carries
 * DialogResult.OK, so it closes the form when the form is shown modally.
 */
namespace ElreRia
{
	/// <summary>
	/// Summary description for frmDemoVersion.
	/// </summary>
	public class frmDemoVersion : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblEvaluation;
		private System.Windows.Forms.Label lblElreRia;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblPackage;

		private System.Windows.Forms.Button cmdContinue;

		private System.ComponentModel.Container components = null;

		public frmDemoVersion()
		{
			InitializeComponent();

			cmdContinue.BackColor = CSGlobals.BUTTON_BACK_COLOR_ACTIVE;

			// Only the Spanish region is checked; any other region keeps the English designer
			// texts.
			if( CSGlobals.ClubRegion == CSConstants.SPANISH )
			{
				lblElreRia.Text	= "Desarrollos ElreRia";
				lblEvaluation.Text	= "Sistema de evaluación ElreRia";
				lblText.Text		= "Hemos activado estos módulos para su evaluación. " + 
					"Para adquirir la licencia para los módulos que encontrará aqui, por favor contacte a nuestro departamento de ventas escribiendo a sales@vendor.example";
				lblPackage.Text		= "Pregunte por nuestros sistema de precios por paquete para mayores ahorros";
				cmdContinue.Text	= "Continuar";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			// The base class runs on both paths, so the container disposal above is only an extra
			// step for explicit disposal.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblEvaluation = new System.Windows.Forms.Label();
			this.lblElreRia = new System.Windows.Forms.Label();
			this.lblText = new System.Windows.Forms.Label();
			this.cmdContinue = new System.Windows.Forms.Button();
			this.lblPackage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblEvaluation
			// 
			this.lblEvaluation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblEvaluation.Location = new System.Drawing.Point(15, 72);
			this.lblEvaluation.Name = "lblEvaluation";
			this.lblEvaluation.Size = new System.Drawing.Size(521, 37);
			this.lblEvaluation.TabIndex = 0;
			this.lblEvaluation.Text = "ElreRia Software Evaluation";
			this.lblEvaluation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblElreRia
			// 
			this.lblElreRia.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.lblElreRia.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblElreRia.Location = new System.Drawing.Point(15, 16);
			this.lblElreRia.Name = "lblElreRia";
			this.lblElreRia.Size = new System.Drawing.Size(521, 37);
			this.lblElreRia.TabIndex = 1;
			this.lblElreRia.Text = "ElreRia Software";
			this.lblElreRia.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblText
			// 
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblText.Location = new System.Drawing.Point(15, 128);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(521, 52);
			this.lblText.TabIndex = 2;
			this.lblText.Text = "These features are not included in the \"BASE PACKAGE\".  We offer these and other f" +
				"eatures at an additional cost. Check our web site for details.";
			this.lblText.Click += new System.EventHandler(this.lblText_Click);
			// 
			// cmdContinue
			// 
			this.cmdContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdContinue.Location = new System.Drawing.Point(192, 234);
			this.cmdContinue.Name = "cmdContinue";
			this.cmdContinue.Size = new System.Drawing.Size(138, 50);
			this.cmdContinue.TabIndex = 3;
			this.cmdContinue.Text = "Continue";
			// 
			// lblPackage
			// 
			this.lblPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPackage.Location = new System.Drawing.Point(15, 192);
			this.lblPackage.Name = "lblPackage";
			this.lblPackage.Size = new System.Drawing.Size(521, 32);
			this.lblPackage.TabIndex = 4;
			this.lblPackage.Text = " Check our Package pricing for additional savings.";
			this.lblPackage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmDemoVersion
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 296);
			this.ControlBox = false;
			this.Controls.Add(this.lblPackage);
			this.Controls.Add(this.cmdContinue);
			this.Controls.Add(this.lblEvaluation);
			this.Controls.Add(this.lblElreRia);
			this.Controls.Add(this.lblText);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDemoVersion";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ElreRia Evaluation Version";
			this.ResumeLayout(false);

		}
		#endregion

		private void lblText_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
