// Stand-in for Pelberen's HtmlEditControl, an HTML editing control that renders its Html with a
// browser engine. No HTML engine runs here (Mono's WebBrowser has none on Debian), so this one
// draws the text of the HTML (tags left out, entities decoded, block ends as line breaks) in
// the control's font, with a page margin, as HtmlGdiRenderer needs it.
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Pelberen.Windows.Forms.Controls
{
    public class HtmlEditControl : Control
    {
        // The margin a browser gives the body of a page.
        private const int BodyMargin = 8;

        public HtmlEditControl()
        {
            this.BackColor = Color.White;
            this.ForeColor = Color.Black;
        }

        public string Html { get; set; }

        public bool ScrollBarsEnabled { get; set; }

        /// <summary>
        /// Renders the whole control, Size large; the caller crops the part it wants.
        /// </summary>
        public Bitmap ToBitmap(Rectangle bounds)
        {
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                g.Clear(this.BackColor);
                RectangleF page = new RectangleF(BodyMargin, BodyMargin, this.Width - 2 * BodyMargin, this.Height - 2 * BodyMargin);
                g.DrawString(TextOf(this.Html ?? ""), this.Font, brush, page);
            }
            return bmp;
        }

        private static string TextOf(string html)
        {
            string s = Regex.Replace(html, @"<(head|script|style)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>|</(p|div|li|tr|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = Regex.Replace(s, @" *\n *", "\n");
            return WebUtility.HtmlDecode(s).Trim();
        }
    }
}
