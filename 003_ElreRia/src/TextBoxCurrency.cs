/*
 * Text box for money amounts that ValidateFormat turns into a two-decimal display string and an
 * integer count of cents. ValidateFormat only computes these values; ShowFormattedString must be
 * called afterwards to put the formatted text back into the box.
 */
using System.Windows.Forms;

namespace ElreRia
{
	public class TextBoxCurrency : System.Windows.Forms.TextBox
	{

		private System.ComponentModel.Container components = null;

		string m_FormattedString = "0.00";
		string m_UnformattedString = "000";
		int m_NumericValue = 0;

		public TextBoxCurrency()
		{
			InitializeComponent();
			this.Text = m_FormattedString;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		public int NumericValue
		{
			get { return m_NumericValue; }
		}

		/// <summary>
		/// Example: "$1,234.5" keeps "1234.5", is padded to "1234.50", becomes "123450" cents, is
		/// formatted as "1,234.50", and NumericValue is 123450.
		/// </summary>
		public bool ValidateFormat()
		{
			string text="";
			text = this.Text;
			int length = text.Length;
			int pos = text.LastIndexOf(".");
			char c='0';

			m_FormattedString = "";

			int i=0;
			while (i<length)
			{
				c = text[i];
				i++;

				// Anything but digits and periods, such as "$", "," or spaces, is dropped.
				if ((c<'0')||(c>'9'))
				{
					if (c=='.')
					{
						m_FormattedString += ".";
					}
				}
				else
					m_FormattedString += c.ToString();
			}

			text = m_FormattedString;
			pos = text.LastIndexOf(".");
			length = text.Length;
			// length-pos counts the characters from the last period to the end, so 3 means exactly
			// two decimals.
			if ((length-pos)!=3)
			{
				if (pos==-1)
				{
					m_FormattedString = text+".00";
				}
				else if ((length-pos)==2)
				{
					m_FormattedString = text+"0";
				}
				else if ((length-pos)==1)
				{
					m_FormattedString = text+"00";
				}
				else if ((length-pos)>3)
				{
					// Extra decimals are cut, not rounded: "1.2345" becomes "1.23".
					m_FormattedString = text.Substring(0,pos+3);
				}

				pos = m_FormattedString.LastIndexOf(".");
				length = m_FormattedString.Length;

				if (pos<0)
				{
					return false;
				}
				if (length<(pos+3))
				{
					return false;
				}
				m_UnformattedString = m_FormattedString.Substring(0,pos);
				m_UnformattedString += m_FormattedString.Substring(pos+1,2);
			}
			else
			{
				// A two-character string with no period also gives length-pos of 3 (2 minus -1),
				// so "12" lands here and becomes "12.00".
				if (pos<0)
				{
					m_FormattedString = text+".00";
				}
				pos = m_FormattedString.LastIndexOf(".");
				if (pos<0)
				{
					return false;
				}

				m_UnformattedString = m_FormattedString.Substring(0,pos);
				m_UnformattedString += m_FormattedString.Substring(pos+1,2);
			}
			
			length = m_UnformattedString.Length;
			// A period left in the cents string means the input had more than one, e.g. "1.2.3"
			// gives "1.230", which fails this check.
			while (length>0)
			{
				length--;
				c = m_UnformattedString[length];
				if ((c<'0')||(c>'9'))
				{
					m_FormattedString = "0.00";
					m_UnformattedString = "000";
					m_FormattedString = "0.00";
					return false;
				}
			}

			length = m_UnformattedString.Length;
			// Only one comma is inserted, before the last five digits, so larger amounts still get
			// a single separator.
			if (length>5)
			{
				m_FormattedString = m_UnformattedString.Substring(0,length-5);
				m_FormattedString += ",";
				m_FormattedString += m_UnformattedString.Substring(length-5,3);
				m_FormattedString += ".";
				m_FormattedString += m_UnformattedString.Substring(length-2,2);				
			}
			// The value is in cents; more than Int32.MaxValue cents resets to zero and fails.
			int parsedValue;
			if (!int.TryParse(m_UnformattedString, out parsedValue))
			{
				m_FormattedString = "0.00";
				m_UnformattedString = "000";
				m_NumericValue = 0;
				return false;
			}
			m_NumericValue = parsedValue;
			return true;
		}

		public void ShowFormattedString()
		{
			this.Text = m_FormattedString;
		}

		/// <summary>
		/// Setting this changes neither the text nor NumericValue.
		/// </summary>
		public string UnformattedString
		{
			get {return m_UnformattedString;}
			set {m_UnformattedString = value;}
		}
	}
}
