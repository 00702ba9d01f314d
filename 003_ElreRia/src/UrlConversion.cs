/*
 * Groups two URL conversion methods; each ignores its url argument and returns the literal string
 * "ERROR", whatever is passed, including null.
 */
using System.Web;
using System.Windows;
using System.Windows.Forms;
using CrystalDecisions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace ElreRia
{
	public class UrlConversion
	{
		public UrlConversion()
		{
		}

		public string ConvertFromURLRFC1738(string url)
		{
			string output = "ERROR";
			
			return output;
		}

		public string ConvertToURLRFC1728(string url)
		{
			string output = "ERROR";
			
			return output;
		}
	}
}
