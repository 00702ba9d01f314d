using System.Data.SqlClient;
using System.Windows.Forms;

namespace ElreRia
{
    public partial class CSUpdateDatabase
    {

        /// <summary>
        /// Read-only here; reads "Success" until something in this partial class changes _Message.
        /// </summary>
        public string Message
        {
            get { return _Message; }
        }
        private string _Message = "Success";

        public CSUpdateDatabase()
        {

        }
    }//public class CSUpdateDatabase

}//namespace ElreRia
