using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SmileBook
{
    /// <summary>
    /// 当窗体背景被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormBackgroundRenderEventHandler(object sender, SkinFormBackgroundRenderEventArgs e);

    /// <summary>
    /// 当边界被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormBorderRenderEventHandler(object sender, SkinFormBorderRenderEventArgs e);

    /// <summary>
    /// 当标题栏被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormCaptionRenderEventHandler(object sender, SkinFormCaptionRenderEventArgs e);

    /// <summary>
    /// 当控制控件被绘制时出发的事件。
    /// </summary>
    public delegate void SkinFormControlBoxRenderEventHandler(object sender, SkinFormControlBoxRenderEventArgs e);
}
