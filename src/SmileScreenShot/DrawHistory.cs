/*
 * Plain record classes for drawing history: History pairs an OrderName with an untyped Data
 * object, and the other classes each hold the pen, points, rectangle, text or angle of one drawn
 * shape or of a selection region. None has behaviour beyond storing constructor arguments in
 * public fields.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SmileScreenShot
{
    //绘图历史记录
    public class History
    {
        //绘图项目
        public OrderName Name = OrderName.None;
        //绘图数据
        public object Data;

        /// <summary>
        /// Leaves Name at OrderName.None and Data null.
        /// </summary>
        public History()
        {

        }

        /// <summary>
        /// Data is typed object, so a reader must cast it to the record type that matches Name
        /// before using its fields.
        /// </summary>
        public History(OrderName name, object data)
        {
            this.Name = name;
            this.Data = data;
        }
    }

    //自由画线
    public class PathHistory
    {
        public Pen Pen;
        public GraphicsPath Path;

        /// <summary>
        /// The Pen and the GraphicsPath are kept by reference, so later changes to those objects
        /// show through this record.
        /// </summary>
        public PathHistory(Pen pen, GraphicsPath path)
        {
            this.Pen = pen;
            this.Path = path;
        }
    }

    //直线
    public class LineHistory
    {
        public Pen Pen;
        public Point PointStart = Point.Empty;
        public Point PointEnd = Point.Empty;

        /// <summary>
        /// point1 becomes PointStart and point2 becomes PointEnd; the Point.Empty field defaults
        /// are always overwritten here.
        /// </summary>
        public LineHistory(Pen pen, Point point1, Point point2)
        {
            this.Pen = pen;
            this.PointStart = point1;
            this.PointEnd = point2;
        }
    }

    //箭头历史
    public class ArrowHistory
    {
        public Pen Pen;
        public Point PointStart = Point.Empty;
        public Point PointEnd = Point.Empty;

        public ArrowHistory(Pen pen, Point point1, Point point2)
        {
            this.Pen = pen;
            this.PointStart = point1;
            this.PointEnd = point2;
        }
    }

    //矩形
    public class RectangleHistory
    {
        public Pen Pen;
        public Rectangle Rectangle = Rectangle.Empty;
        public float Angle;

        /// <summary>
        /// The angle is stored as given; the shown code applies no unit or range to it.
        /// </summary>
        public RectangleHistory(Pen pen, Rectangle rect, float angle)
        {
            this.Pen = pen;
            this.Rectangle = rect;
            this.Angle = angle;
        }
    }

    //文字
    public class TextHistory
    {
        public string Text = string.Empty;
        public Color Color = Color.Black;
        public Font Font;
        public Point Point = Point.Empty;
        public float Angle;

        /// <summary>
        /// Font and Color are stored as passed; Text holds string.Empty only until this constructor
        /// assigns the argument, which may be null.
        /// </summary>
        public TextHistory(string text, Color color, Font font, Point point, float angle)
        {
            this.Text = text;
            this.Color = color;
            this.Font = font;
            this.Point = point;
            this.Angle = angle;
        }
    }

    //椭圆
    public class EllipseHistory
    {
        public Pen Pen;
        public Rectangle Ellipse = Rectangle.Empty;
        public float Angle;

        public EllipseHistory(Pen pen, Rectangle rect, float angle)
        {
            this.Pen = pen;
            this.Ellipse = rect;
            this.Angle = angle;
        }
    }

    /// <summary>
    /// 选择区记录
    /// </summary>
    public class SelectedRegion
    {
        public Rectangle Rectangle = Rectangle.Empty;

        /// <summary>
        /// Leaves Rectangle at Rectangle.Empty.
        /// </summary>
        public SelectedRegion()
        {

        }

        public SelectedRegion(Rectangle rect)
        {
            this.Rectangle = rect;
        }
    }

    /// <summary>
    /// 改变选择区
    /// </summary>
    public class ChangedSelectedRegion
    {
        public Rectangle LastRectangle = Rectangle.Empty;

        public ChangedSelectedRegion()
        {

        }

        public ChangedSelectedRegion(Rectangle rect)
        {
            this.LastRectangle = rect;
        }
    }
}
