/*
 * Declares two enumerations with explicit values: MouseSite has eight positions named for corners
 * and side midpoints plus In and Out, and OrderName lists drawing kinds from Path to Eraser, with
 * None last at 8.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SmileScreenShot
{
    /// <summary>
    /// MouseSite 表示鼠标的位置枚举类。
    /// </summary>
    public enum MouseSite
    {
        TopLeft = 0,
        TopCenter = 1,
        TopRight = 2,
        CenterLeft = 3,
        CenterRight = 4,
        BottomLeft = 5,
        BottomCenter = 6,
        BottomRight = 7,
        In = 8,
        Out = 9
    }

    /// <summary>
    /// 画图的类型集合的枚举对象。
    /// </summary>
    public enum OrderName
    {
        Path = 0,
        Line = 1,
        Arrow = 2,
        Rectangle = 3,
        Ellipse = 4,
        Text = 5,
        SelectedRegion = 6,
        Eraser = 7,
        None = 8
    }
}
