/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace DriverLicenseImport
{
    class SavedCrap
    {
        public SavedCrap()
        {
        }
    }
}
