/*
 * Renders an HTML string onto a Graphics by loading it into a hidden edit control with scroll bars
 * off, capturing the control as a bitmap and copying the part inside the clipping padding into the
 * target bounds. One control instance is reused across calls under a lock, so concurrent DrawHtml
 * calls run one at a time.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

#endregion

namespace Pelberen.Windows.Forms.Controls {

  public sealed class HtmlGdiRenderer : IDisposable {
    public static readonly Padding DefaultPadding = new Padding(6);
    HtmlEditControl _ctrl;
    public HtmlGdiRenderer() {
      _ctrl = new HtmlEditControl();
      _ctrl.ScrollBarsEnabled = false;
    }

    public bool DrawHtml(string html, Rectangle bounds, Graphics gfx, Padding clipping) {
      if (html == null)
        throw new ArgumentNullException("html");
      if (gfx == null)
        throw new ArgumentNullException("gfx");

      lock (_ctrl) {
        _ctrl.Html = html;
        // The control is enlarged by the padding so that exactly bounds.Size remains once the
        // margins are cut away; for example, bounds of 100x50 with a padding of 6 give a 112x62
        // control.
        _ctrl.Size = bounds.Size + new Size(
          clipping.Horizontal, clipping.Vertical);

        using (Bitmap bmp = _ctrl.ToBitmap(bounds)) {
          // Skipping Left and Top and taking only the bounds' size drops all four padding margins.
          Rectangle srcRect = new Rectangle(
            clipping.Left, clipping.Top,
            bounds.Width, bounds.Height);
          try {
            // If drawing throws, a message box is shown and false is returned, and the Html is
            // left loaded.
            gfx.DrawImage(bmp, bounds, srcRect, GraphicsUnit.Pixel);
          } catch {
            MessageBox.Show("页面大小超出系统允许范围，请把页面分成几个较小的页面再播放！\r\n在后续的版本中，这一问题可能会得到解决！\r\n给您带来的不便我们很抱歉，非常感谢您一直以来对www.vendor.example的支持！");
            return false;
          }
        }
        _ctrl.Html = String.Empty;
      }
      return true;
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Only the control is released, and only on the Dispose() path; the finalizer path does
    /// nothing.
    /// </summary>
    private void Dispose(bool disposing) {
      if (disposing && _ctrl != null) {
        _ctrl.Dispose();
      }
    }

    ~HtmlGdiRenderer() {
      Dispose(false);
    }

  }

}
