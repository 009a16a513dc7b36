/*
 * Compares HtmlGdiRenderer.DrawHtml with HtmlEditControl's own bitmap of the same HTML. Every
 * pixel outside bounds must keep the red background. Every pixel inside must equal the control's
 * rendering shifted by the padding's left and top. The control is sized to bounds plus the padding
 * (100+6+3 by 50+4+2), so the cropped part fills bounds exactly.
 */
using System.Drawing;
using System.Windows.Forms;
using Pelberen.Windows.Forms.Controls;
using Xunit;

namespace SmileBook.Tests
{
    public class HtmlGdiRendererTests
    {
        [Fact]
        public void DrawHtml_DrawsTheRenderingCroppedByThePaddingIntoBoundsOnly()
        {
            string html = "<p>Hello <b>world</b> &amp; more</p>";
            Rectangle bounds = new Rectangle(10, 20, 100, 50);
            Padding clipping = new Padding(6, 4, 3, 2);
            using (HtmlEditControl ctrl = new HtmlEditControl())
            using (Bitmap target = new Bitmap(150, 100))
            {
                ctrl.Html = html;
                ctrl.Size = new Size(109, 56);
                using (Bitmap whole = ctrl.ToBitmap(bounds))
                {
                    using (Graphics gfx = Graphics.FromImage(target))
                    using (HtmlGdiRenderer renderer = new HtmlGdiRenderer())
                    {
                        gfx.Clear(Color.Red);
                        Assert.True(renderer.DrawHtml(html, bounds, gfx, clipping));
                    }
                    bool inked = false;
                    for (int x = 0; x < target.Width; x++)
                        for (int y = 0; y < target.Height; y++)
                        {
                            Color got = target.GetPixel(x, y);
                            if (!bounds.Contains(x, y))
                                Assert.Equal(Color.Red.ToArgb(), got.ToArgb());
                            else
                            {
                                // For example, target pixel (10,20), the corner of bounds, maps to
                                // (6,4) in the control's bitmap.
                                Assert.Equal(whole.GetPixel(x - bounds.X + clipping.Left, y - bounds.Y + clipping.Top).ToArgb(), got.ToArgb());
                                // At least one dark pixel shows that text was drawn, not a blank
                                // area matching a blank rendering.
                                inked |= got.GetBrightness() < 0.5f;
                            }
                        }
                    Assert.True(inked);
                }
            }
        }
    }
}
