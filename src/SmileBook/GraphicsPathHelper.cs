/*
 * Builds closed GraphicsPath outlines of a rectangle with chosen corners rounded; SkinForm uses it
 * for its window region, its border and its control boxes. Each rounded corner is a quarter arc
 * inside a radius-by-radius box, so the curve's own radius is half of radius. The pieces are added
 * clockwise from the top-left. GraphicsPath joins each piece to the one before it with a straight
 * line, and CloseFigure adds the last side.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SmileBook
{
    /// <summary>
    /// 提供创建圆角Path的静态帮助类。
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// 创建圆角矩形。
        /// </summary>
        /// <param name="rect">矩形的范围。</param>
        /// <param name="radius">圆角的半径。</param>
        /// <param name="style">圆角的样式。</param>
        /// <param name="correction">是否修正。</param>
        /// <returns>返回圆角矩形。</returns>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            // With correction, the right and bottom edges move in one pixel, because Right and
            // Bottom are one past the last pixel; for rect (0,0,100,50) and radius 8 the right
            // arcs start at x 100-8-1 = 91.
            int correct = correction ? 1 : 0;

            // A RoundStyle value not listed below leaves the path empty before CloseFigure.
            switch (style)
            {
                case RoundStyle.None:
                    path.AddRectangle(rect);
                    break;
                case RoundStyle.All:
                    // Angles are in degrees, clockwise from the positive x axis. 180 with a sweep
                    // of 90 is the top-left corner, 270 the top-right, 0 the bottom-right and 90
                    // the bottom-left.
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - correct, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - correct, rect.Bottom - radius - correct, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - correct, radius, radius, 90, 90);
                    break;
                case RoundStyle.Left:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    // After the top-left arc, the right side is one straight line; the joins to
                    // the arcs and the closing line form the top, bottom and left sides.
                    path.AddLine(rect.Right - correct, rect.Y, rect.Right - correct, rect.Bottom - correct);
                    path.AddArc(rect.X, rect.Bottom - radius - correct, radius, radius, 90, 90);
                    break;
                case RoundStyle.Right:
                    path.AddArc(rect.Right - radius - correct, rect.Y, radius, radius, 270, 90);
                    path.AddArc(rect.Right - radius - correct, rect.Bottom - radius - correct, radius, radius, 0, 90);
                    // The left side runs bottom to top with no correction, since only the right
                    // and bottom edges are pulled in.
                    path.AddLine(rect.X, rect.Bottom - correct, rect.X, rect.Y);
                    break;
                case RoundStyle.Top:
                    path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                    path.AddArc(rect.Right - radius - correct, rect.Y, radius, radius, 270, 90);
                    // The bottom edge is drawn right to left, so the closing line goes up the left
                    // side back to the first arc.
                    path.AddLine(rect.Right - correct, rect.Bottom - correct, rect.X, rect.Bottom - correct);
                    break;
                case RoundStyle.Bottom:
                    path.AddArc(rect.Right - radius - correct, rect.Bottom - radius - correct, radius, radius, 0, 90);
                    path.AddArc(rect.X, rect.Bottom - radius - correct, radius, radius, 90, 90);
                    // The top edge is added after the two arcs, left to right; CloseFigure then
                    // runs down the right side to the first arc.
                    path.AddLine(rect.X, rect.Y, rect.Right - correct, rect.Y);
                    break;
                case RoundStyle.BottomLeft:
                    path.AddArc(rect.X, rect.Bottom - radius - correct, radius, radius, 90, 90);
                    // Only the bottom-left corner is rounded; the top and right sides are explicit
                    // lines, and the closing line returns to the arc.
                    path.AddLine(rect.X, rect.Y, rect.Right - correct, rect.Y);
                    path.AddLine(rect.Right - correct, rect.Y, rect.Right - correct, rect.Bottom - correct);
                    break;
                case RoundStyle.BottomRight:
                    path.AddArc(rect.Right - radius - correct, rect.Bottom - radius - correct, radius, radius, 0, 90);
                    // Only the bottom-right corner is rounded; the bottom edge joins the arc's end
                    // to the left side.
                    path.AddLine(rect.X, rect.Bottom - correct, rect.X, rect.Y);
                    path.AddLine(rect.X, rect.Y, rect.Right - correct, rect.Y);
                    break;
            }

            // Closing makes the outline fit for a Region and for FillPath as well as for DrawPath.
            path.CloseFigure();
            return path;
        }
    }
}
