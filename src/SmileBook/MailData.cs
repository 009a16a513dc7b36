/*
 * Holds a URL, a name and a password together as one plain value with no behaviour.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace SmileBook
{
    internal struct MailData
    {
        public string Url;
        public string Name;
        public string Password;
    }
}
