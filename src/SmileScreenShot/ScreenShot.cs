/*
 * Shows a full-screen capture overlay: the constructor freezes the primary screen into
 * screenLayer, and OnPaint rebuilds a dimmed copy with the chosen region undimmed, the marks drawn
 * so far, the live preview, the handles and an info box. The mouse handlers form a state machine
 * driven by currentOrderName and historyIndex. The first drag picks the region, and later drags
 * resize or move it. With a tool checked in the context menu, drags draw rectangles, ellipses, pen
 * strokes, lines, arrows or text, or erase marks. Each finished action becomes a History record in
 * one list; undo and redo move historyIndex through it, and a new record cuts off the undone tail.
 * Save crops screenLayer to the selection, redraws the applied marks shifted into the crop, and
 * writes it to a preset path or to a file picked in a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SmileBook.Properties;

namespace SmileScreenShot
{
    public partial class ScreenShot : Form
    {
        #region 成员变量
        /// <summary>
        /// Element 0 is always the None record added by the constructor: RemoveRange starts at
        /// historyIndex, which never drops below 1, and the eraser stops at index 1. Every loop
        /// that draws or erases therefore starts at 1.
        /// </summary>
        private List<History> history = new List<History>(); //操作记录链表
        /// <summary>
        /// Equals the number of applied records, counting record 0. Records at or beyond it are
        /// undone and can be redone until the next new record removes them. Undo lowers it and Redo
        /// raises it. The eraser lowers it by the number of records it removes. It never exceeds
        /// history.Count.
        /// </summary>
        private int historyIndex; //当前操作记录的索引（操作记录链表的第二个元素开始，每个元素的索引都比它在链表中的位置大1）
        /// <summary>
        /// Screen coordinates, which are also form coordinates because the form is placed at (0,0)
        /// over the primary screen. Rectangle.Empty means that no region has been chosen.
        /// </summary>
        private Rectangle selectedRect = Rectangle.Empty; //当前选择的矩形
        /// <summary>
        /// Frozen desktop taken in the constructor. It is the source for the dimmed background, the
        /// undimmed selection, the RGB readout and the saved crop.
        /// </summary>
        private Bitmap screenLayer; //桌面内容层
        /// <summary>
        /// Offscreen frame that OnPaint redraws completely on each call before copying it to the
        /// window.
        /// </summary>
        private Bitmap bitmap; //绘图层
        /// <summary>
        /// Black at alpha 80 of 255. It dims everything outside the selection.
        /// </summary>
        private Color coverColor = Color.FromArgb(80, 0, 0, 0); //整体覆盖层颜色
        /// <summary>
        /// Text of the form "R,G,B" for the pixel under the pointer, refreshed by OnMouseMove and
        /// shown by DrawInfo.
        /// </summary>
        private String pixColor = ""; //当前位置的RGB
        private Font infoFont = new Font("宋体", 9); //绘制信息使用的字体
        private Color infoBgcolor = Color.FromArgb(120, 0, 0, 0); //绘制信息使用的背景色
        /// <summary>
        /// Decides what a press, drag and release do. A checked tool sets it. SelectedRegion and
        /// None both mean adjusting the selection.
        /// </summary>
        private OrderName currentOrderName = OrderName.None; //当前使用的功能（绘制矩形、画笔、文字等）
        /// <summary>
        /// Anchor for the current drag: the corner of the first selection, the origin of move
        /// offsets, the origin of rectangle and text sizes, and the start point of lines and
        /// arrows.
        /// </summary>
        private Point pointMouseDown = Point.Empty; //鼠标按下时的位置
        private Point pointMouseUp = Point.Empty; //鼠标松开时的位置
        /// <summary>
        /// Set only while no button is held, so the handle found before a press stays fixed for the
        /// whole drag.
        /// </summary>
        private MouseSite currentMouseSite = MouseSite.Out; //当前鼠标所在位置（内部、左上、右上、左下、右下等）
        private bool isMouseDown; //鼠标是否按下
        /// <summary>
        /// Snapshot taken at the press. Handle drags are measured against it, and OnMouseUp
        /// compares against it to decide whether anything changed.
        /// </summary>
        private Rectangle selectedRectAtPress = Rectangle.Empty; //记录移动前的矩形
        /// <summary>
        /// Stroke being drawn with the pen tool. On release it is handed to a PathHistory record
        /// and the field is cleared.
        /// </summary>
        private GraphicsPath tempPath = null; //记录正在绘制的路径
        /// <summary>
        /// Set to false when the context menu opens, so that presses are ignored. A later release,
        /// or a click on Undo or Redo, sets it back to true.
        /// </summary>
        private bool activity = true; //是否进行绘制操作
        /// <summary>
        /// Preview shape for the rectangle and ellipse tools. Its location is the press point and
        /// its size is the signed drag distance.
        /// </summary>
        private Rectangle tempRect = Rectangle.Empty; //记录正在绘制的矩形或椭圆
        /// <summary>
        /// For the pen, the last point added to the stroke. For lines and arrows, the current end
        /// point. For text, the click position.
        /// </summary>
        private Point tempPoint = Point.Empty;//记录正在绘制的线、箭头、直线或文字
        /// <summary>
        /// Text box opened by the text tool. ScreenShot_Activated turns it into a record and closes
        /// it.
        /// </summary>
        private TempTextForm tempTextForm = null;//正文输入用的临时窗体
        /// <summary>
        /// An empty value makes Save ask for a file through a dialog. A set value is written
        /// directly.
        /// </summary>
        private String SaveImagePath = string.Empty;
        #endregion
        #region 方法
        /// <summary>
        /// Captures the desktop, builds the form over the whole primary screen, and seeds the
        /// history with the None record, leaving historyIndex at 1 so that the first press starts a
        /// selection. This constructor leaves SaveImagePath empty, so saving goes through the file
        /// dialog.
        /// </summary>
        public ScreenShot()
        {
            ////截取屏幕背景
            this.screenLayer = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            // The screen is copied once, while the form is not yet shown. Every later paint, the
            // pixel readout and the saved crop read this bitmap, not the live screen. The text
            // tool is the only place that copies from the live screen again.
            using (Graphics gg = Graphics.FromImage(this.screenLayer))
            {
                gg.CopyFromScreen(0, 0, 0, 0, new Size(this.screenLayer.Width, this.screenLayer.Height));
                gg.Save();
            }
            // Creates the context menu and its items and wires their click handlers and the form's
            // double-click and Activated events.
            InitializeComponent();
            //初始化绘图层
            this.bitmap = new Bitmap(this.screenLayer.Width, this.screenLayer.Height);
            //设置窗体范围
            this.Bounds = new Rectangle(0, 0, this.screenLayer.Width, this.screenLayer.Height);
            //启用双缓冲
            this.DoubleBuffered = true;
            //保存初始化记录
            this.history.Add(new History(OrderName.None, null));
            //记录指针指向下一个记录
            this.historyIndex++;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, but it keeps saveImagePath. Save then
        /// writes straight to that file and, on success, sets DialogResult.OK before closing.
        /// </summary>
        public ScreenShot(String saveImagePath)
        {
            this.SaveImagePath = saveImagePath;
            ////截取屏幕背景
            this.screenLayer = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            using (Graphics gg = Graphics.FromImage(this.screenLayer))
            {
                gg.CopyFromScreen(0, 0, 0, 0, new Size(this.screenLayer.Width, this.screenLayer.Height));
                gg.Save();
            }
            InitializeComponent();
            //初始化绘图层
            this.bitmap = new Bitmap(this.screenLayer.Width, this.screenLayer.Height);
            //设置窗体范围
            this.Bounds = new Rectangle(0, 0, this.screenLayer.Width, this.screenLayer.Height);
            //启用双缓冲
            this.DoubleBuffered = true;
            //保存初始化记录
            this.history.Add(new History(OrderName.None, null));
            //记录指针指向下一个记录
            this.historyIndex++;
        }
        #region 绘制
        /// <summary>
        /// Rebuilds the whole frame in the offscreen bitmap on each call, however small the
        /// invalidated area, then copies it to the window, where the clip limits what changes.
        /// Layer order matters: the capture, the dark cover, the selection redrawn undimmed from
        /// the capture, the applied records, the uncommitted preview, then the handles and info box
        /// last so marks never hide them. Everything after the cover is skipped until a selection
        /// exists.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Graphics g = Graphics.FromImage(this.bitmap))
            {
                //绘制背景
                g.DrawImage(this.screenLayer, 0, 0);
                //绘制整体覆盖层
                using (SolidBrush coverBrush = new SolidBrush(this.coverColor))
                    g.FillRectangle(coverBrush, 0, 0, this.bitmap.Width, this.bitmap.Height);
                //绘制选择的矩形区域
                if (this.selectedRect != Rectangle.Empty)
                {
                    //绘制背景
                    g.DrawImage(this.screenLayer, this.selectedRect, this.selectedRect, GraphicsUnit.Pixel);
                    //启用抗锯齿、插值等
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    //绘制所有元素
                    for (int i = 1; i < this.history.Count && i < this.historyIndex; i++)
                    {
                        // Only records below historyIndex are drawn, so undone records stay in the
                        // list but disappear from the picture. SelectedRegion records match none
                        // of the branches and draw nothing.
                        History drawHis = this.history[i];
                        if (drawHis.Name == OrderName.Rectangle)
                        {
                            g.DrawRectangle(((RectangleHistory)drawHis.Data).Pen, ((RectangleHistory)drawHis.Data).Rectangle);
                        }
                        else if (drawHis.Name == OrderName.Ellipse)
                        {
                            g.DrawEllipse(((EllipseHistory)drawHis.Data).Pen, ((EllipseHistory)drawHis.Data).Ellipse);
                        }
                        else if (drawHis.Name == OrderName.Path)
                        {
                            g.DrawPath(((PathHistory)drawHis.Data).Pen, ((PathHistory)drawHis.Data).Path);
                        }
                        else if (drawHis.Name == OrderName.Text)
                        {
                            // The brush is created and disposed for each text record, because only
                            // the colour is stored in the record.
                            using (SolidBrush textBrush = new SolidBrush(((TextHistory)drawHis.Data).Color))
                                g.DrawString(((TextHistory)drawHis.Data).Text, ((TextHistory)drawHis.Data).Font, textBrush, ((TextHistory)drawHis.Data).Point);
                        }
                        else if (drawHis.Name == OrderName.Line)
                        {
                            g.DrawLine(((LineHistory)drawHis.Data).Pen, ((LineHistory)drawHis.Data).PointStart, ((LineHistory)drawHis.Data).PointEnd);
                        }
                        else if (drawHis.Name == OrderName.Arrow)
                        {
                            // Arrows use the pen stored in the record, which carries the arrow cap
                            // built in OnMouseUp. Lines use the same call with a plain pen.
                            g.DrawLine(((ArrowHistory)drawHis.Data).Pen, ((ArrowHistory)drawHis.Data).PointStart, ((ArrowHistory)drawHis.Data).PointEnd);
                        }
                    }
                    //绘制临时绘制的矩形或椭圆
                    if (tempRect != Rectangle.Empty)
                    {
                        // Preview of an unfinished rectangle or ellipse, drawn in black from
                        // tempRect as sized in OnMouseMove, before any record exists.
                        if (currentOrderName == OrderName.Rectangle)
                        {
                            g.DrawRectangle(System.Drawing.Pens.Black, tempRect);
                        }
                        else if (currentOrderName == OrderName.Ellipse)
                            g.DrawEllipse(System.Drawing.Pens.Black, tempRect);
                    }
                    //绘制临时画线
                    if (tempPath != null)
                    {
                        // The stroke being drawn grows by one segment per mouse move and is shown
                        // here until the release turns it into a record.
                        g.DrawPath(System.Drawing.Pens.Black, tempPath);
                    }
                    //绘制临时直线
                    if (tempPoint != Point.Empty && currentOrderName == OrderName.Line)
                    {
                        // Preview from the press point to the current pointer. It is drawn only
                        // while tempPoint is set, meaning a line drag is in progress.
                        g.DrawLine(System.Drawing.Pens.Black, pointMouseDown, tempPoint);
                    }
                    //绘制临时箭头
                    if (tempPoint != Point.Empty && currentOrderName == OrderName.Arrow)
                    {
                        // The cap is set as the start cap, so the arrowhead sits at the press
                        // point and the line runs to the pointer. OnMouseUp builds an identical
                        // pen for the stored record, so the preview and the result match.
                        AdjustableArrowCap lineCap = new AdjustableArrowCap(4, 4, true); //1.是箭头宽度，2是箭头长度
                        System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Brushes.Black);
                        pen.CustomStartCap = lineCap;
                        g.DrawLine(pen, pointMouseDown, tempPoint);
                        pen.Dispose();
                    }
                    //关闭抗锯齿、插值等
                    g.SmoothingMode = SmoothingMode.Default;
                    //绘制选择区域边框
                    DrawSelectedBounds(g, this.selectedRect);
                    //绘制信息
                    DrawInfo(g, this.selectedRect);
                }
                //保存更改
                g.Save();
            }
            //绘制到当前绘图面
            e.Graphics.DrawImage(this.bitmap, 0, 0);
        }

        ///<summary>
        ///绘制选择区域边框
        ///</summary>
        private void DrawSelectedBounds(Graphics g, Rectangle rec)
        {
            // Draws eight 5 by 5 handles, each starting 2 px before a corner or edge midpoint so
            // that it is centred on that point, plus four 1 px edge lines. For a selection at
            // (100,50) that is 200 by 80, the top middle handle covers x 198 to 202, centred on
            // 200. The halves use integer division, so odd sizes round down.
            g.FillRectangle(Brushes.Blue, rec.X - 2, rec.Y - 2, 5, 5);
            g.FillRectangle(Brushes.Blue, rec.X + rec.Width / 2 - 2, rec.Y - 2, 5, 5);
            g.FillRectangle(Brushes.Blue, rec.X + rec.Width - 2, rec.Y - 2, 5, 5);
            g.DrawLine(Pens.Blue, rec.X, rec.Y, rec.X + rec.Width, rec.Y);
            g.FillRectangle(Brushes.Blue, rec.X - 2, rec.Y + rec.Height / 2 - 2, 5, 5);
            g.FillRectangle(Brushes.Blue, rec.X + rec.Width - 2, rec.Y + rec.Height / 2 - 2, 5, 5);
            g.DrawLine(Pens.Blue, rec.X, rec.Y, rec.X, rec.Y + rec.Height);
            g.DrawLine(Pens.Blue, rec.X + rec.Width, rec.Y, rec.X + rec.Width, rec.Y + rec.Height);
            g.FillRectangle(Brushes.Blue, rec.X - 2, rec.Y + rec.Height - 2, 5, 5);
            g.FillRectangle(Brushes.Blue, rec.X + rec.Width / 2 - 2, rec.Y + rec.Height - 2, 5, 5);
            g.FillRectangle(Brushes.Blue, rec.X + rec.Width - 2, rec.Y + rec.Height - 2, 5, 5);
            g.DrawLine(Pens.Blue, rec.X, rec.Y + rec.Height, rec.X + rec.Width, rec.Y + rec.Height);
        }

        ///<summary>
        ///绘制信息
        ///</summary>
        private void DrawInfo(Graphics g, Rectangle rect)
        {
            // A zero size, as when there is no selection, draws no box. Math.Abs keeps the shown
            // size positive. The final counter is applied actions over recorded actions, both
            // without record 0: three actions with one undone give historyIndex 3 and Count 4,
            // shown as 2/3.
            if (rect.Size != new Size(0, 0))
            {
                //截图软件提示信息
                //显示信息比如“区域大小： 0 × 0 ”
                String rectInfoText = "区域大小：" + Math.Abs(rect.Width) + "×" + Math.Abs(rect.Height) +
                    "\r\n当前RGB:(" + this.pixColor + ")"+
                     "\r\n\r\n双击可以快速截图。" +
                    (this.historyIndex - 1) + "/" + (this.history.Count - 1);
                //根据rect的位置来计算信息绘制框的矩形大小
                Rectangle rectInfo = new Rectangle(rect.X, Math.Max(0, rect.Y - 70), 156, 61);
                //绘制信息绘制框的背景颜色
                using (SolidBrush infoBrush = new SolidBrush(this.infoBgcolor))
                    g.FillRectangle(infoBrush, rectInfo);
                //绘制信息文字
                g.DrawString(rectInfoText, infoFont, Brushes.White, rectInfo.X + 5, rectInfo.Y + 5);
            }
        }
        #endregion

        #region 操作
        #region 开始操作
        /// <summary>
        /// Starts an action for the left button. The branch is chosen by historyIndex and then
        /// currentOrderName, and OnMouseMove and OnMouseUp continue it. ScreenShot_Activated runs
        /// first, so any open text box is committed as a record before this press can start
        /// something new.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            //没有窗口管理器时（Mono、Xvfb）点回截图窗口不会激活它：按下鼠标时同样收下输入的文字
            ScreenShot_Activated(this, e);
            // Right presses, and presses while the context menu has turned activity off, start
            // nothing here. base.OnMouseDown still runs for them.
            if (e.Button == MouseButtons.Left && this.activity)
            {
                this.isMouseDown = true;
                // Every later step of this drag measures from this point, including the move
                // offset and the rectangle and text sizes.
                this.pointMouseDown = e.Location;

                ////清除绘制的信息
                Rectangle rectInfo = new Rectangle(this.selectedRect.X, Math.Max(0, this.selectedRect.Y - 70), 156, 61);
                // Invalidates the info box at its current position: 70 px above the selection, or
                // at y 0 when the selection is nearer the top. OnMouseMove and DrawInfo compute
                // the same box.
                this.Invalidate(rectInfo);

                //选择的是选区
                if (historyIndex == 1)
                {
                    // historyIndex 1 means only the initial record is applied, so no selection
                    // exists yet and every press starts a new one at the press point.
                    // selectedRectAtPress is snapshotted so OnMouseUp can tell whether the rectangle
                    // changed.
                    this.selectedRect.Location = e.Location;
                    // SelectedRegion makes OnMouseMove size the rectangle from the press point and
                    // makes OnMouseUp record it.
                    this.currentOrderName = OrderName.SelectedRegion;
                    this.selectedRectAtPress = this.selectedRect;
                }
                //当前功能是矩形
                else if (this.currentOrderName == OrderName.Rectangle)
                    this.tempRect.Location = e.Location;
                //当前功能是椭圆
                else if (this.currentOrderName == OrderName.Ellipse)
                    this.tempRect.Location = e.Location;
                //当前功能是画笔
                else if (this.currentOrderName == OrderName.Path)
                {
                    // A fresh path is started for each press. Each move then adds a segment from
                    // tempPoint to the pointer, so a click without movement leaves a path with no
                    // points.
                    this.tempPoint = e.Location;
                    this.tempPath = new GraphicsPath();
                }
                else if (this.currentOrderName == OrderName.Text)
                {
                    // Quality 100 is passed to the JPEG encoder for the temporary background image
                    // written below.
                    EncoderParameters myEncoderParameters = new EncoderParameters(1);
                    myEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                    //当前功能是文字
                    this.tempPoint = e.Location;
                    // Copies the live screen from just past the click to the selection's
                    // bottom-right corner and stores it as tempTextBackGround.jpg in the startup
                    // folder at quality 100. The width is the selection's right edge minus the
                    // click X: for a selection spanning 100 to 400, a click at 250 gives 150, and
                    // a click at or right of 400 gives 1 (the height likewise). The copy is taken
                    // from the screen as it is now, so it shows the overlay as currently painted.
                    using (Bitmap map = new Bitmap(Math.Max(1, this.selectedRect.X + this.selectedRect.Width - this.tempPoint.X), Math.Max(1, this.selectedRect.Y + this.selectedRect.Height - this.tempPoint.Y)))
                    {
                        using (Graphics gg = Graphics.FromImage(map))
                        {
                            gg.CopyFromScreen(tempPoint.X + 1, tempPoint.Y + 1, 0, 0, new Size(map.Width, map.Height));
                            gg.Save();
                            // The file name is fixed, so each text action writes to the same path
                            // in the startup folder.
                            map.Save(Path.Combine(Application.StartupPath, "tempTextBackGround.jpg"), this.GetCodecInfo("image/jpeg"), myEncoderParameters);
                        }
                    }
                    ////创建输入文字用的临时窗体
                    tempTextForm = new TempTextForm(this.Font, Color.Black);
                    // The box opens at the click. Its Location becomes the text record's position
                    // when ScreenShot_Activated commits it.
                    tempTextForm.Location = this.tempPoint;
                    tempTextForm.Tag = this;
                    tempTextForm.Show();
                    // The box starts at 1 by 1 pixel and OnMouseMove resizes it by the drag
                    // distance.
                    tempTextForm.Size = new Size(1, 1);
                }
                //当前功能是橡皮刷
                else if (currentOrderName == OrderName.Eraser)
                {
                    // The eraser acts only on moves while the button is held. The press position
                    // itself erases nothing.
                    tempPoint = e.Location;
                }
                //当前功能是线
                else if (currentOrderName == OrderName.Line)
                {
                    // Setting tempPoint here makes it non-empty, which is what OnMouseUp checks
                    // before recording a line.
                    tempPoint = e.Location;
                }
                //当前功能是箭头
                else if (currentOrderName == OrderName.Arrow)
                {
                    // As for lines: the press point is the arrow's start and tempPoint follows the
                    // pointer.
                    tempPoint = e.Location;
                }
                else//当前功能是调整选区
                {
                    // With no drawing tool active, a press begins moving or resizing the
                    // selection. selectedRectAtPress keeps the rectangle as it was at the press, and
                    // OnMouseMove measures every handle drag against that snapshot, not against
                    // the live rectangle.
                    this.currentOrderName = OrderName.SelectedRegion;
                    this.selectedRectAtPress = this.selectedRect;
                }
            }
            base.OnMouseDown(e);
        }
        #endregion

        #region 结束操作
        /// <summary>
        /// Turns the finished drag into a History record. Each recording branch first removes the
        /// records from historyIndex onward, so an action after an undo drops what could have been
        /// redone. It then appends the new record and advances historyIndex. Example: Count 5 and
        /// historyIndex 3 after two undos; a new rectangle removes two records, leaving Count 3,
        /// appends one, and sets historyIndex to 4.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.activity)
            {
                this.isMouseDown = false;
                //鼠标弹起后将选择的区域保存起来
                switch (this.currentOrderName)
                {
                    // If the rectangle is unchanged, as after a click without dragging, no record
                    // is made and the mode stays SelectedRegion.
                    case OrderName.SelectedRegion:
                        //如果选择区域发生变化
                        if (this.selectedRect != this.selectedRectAtPress)
                        {
                            if (this.history.Count > this.historyIndex)
                            {
                                //历史记录删除其后所有记录
                                this.history.RemoveRange(this.historyIndex, this.history.Count - this.historyIndex);
                            }
                            //保存工作纪录
                            this.history.Add(new History(
                                OrderName.SelectedRegion,
                                new SelectedRegion(this.selectedRect)));
                            // The new SelectedRegion record is what Undo and Redo read back to
                            // restore this rectangle.
                            this.historyIndex++;
                            // Resetting the mode to None means a later press, with no tool
                            // checked, goes to the adjust branch of OnMouseDown.
                            this.currentOrderName = OrderName.None;
                        }
                        break;
                    // The stored rectangle is a copy of tempRect, because Rectangle is a struct.
                    // Clearing tempRect afterwards stops the preview in OnPaint.
                    case OrderName.Rectangle:
                        //保存绘制的矩形
                        if (this.tempRect != Rectangle.Empty)
                        {
                            if (this.history.Count > this.historyIndex)
                            {
                                //历史记录删除其后所有记录
                                this.history.RemoveRange(this.historyIndex, this.history.Count - this.historyIndex);
                            }
                            // Uses the shared black pen and the rectangle as previewed, including
                            // any negative size from an up or left drag.
                            this.history.Add(new History(
                                OrderName.Rectangle,
                                new RectangleHistory(System.Drawing.Pens.Black, this.tempRect, 0)));
                            this.tempRect = Rectangle.Empty;
                            this.historyIndex++;
                        }
                        break;
                    case OrderName.Ellipse:
                        //保存绘制的椭圆
                        if (this.tempRect != Rectangle.Empty)
                        {
                            if (this.history.Count > this.historyIndex)
                            {
                                //历史记录删除其后所有记录
                                this.history.RemoveRange(this.historyIndex, this.history.Count - this.historyIndex);
                            }
                            // The ellipse is stored as its bounding rectangle, the same value that
                            // DrawEllipse and the eraser use.
                            this.history.Add(new History(
                                OrderName.Ellipse,
                                new EllipseHistory(System.Drawing.Pens.Black, this.tempRect, 0)));
                            this.tempRect = Rectangle.Empty;
                            this.historyIndex++;
                        }
                        break;
                    // A path needs at least two points. The first mouse move supplies them through
                    // AddLine, so a click without movement records nothing.
                    case OrderName.Path:
                        //保存绘制的路径
                        if (this.tempPath.PointCount > 1)
                        {
                            if (this.history.Count > this.historyIndex)
                            {
                                //历史记录删除其后所有记录
                                this.history.RemoveRange(this.historyIndex, this.history.Count - this.historyIndex);
                            }
                            // The record takes tempPath itself. Nulling the field hands the path
                            // over, so the next press builds a new one.
                            this.history.Add(new History(
                                OrderName.Path,
                                new PathHistory(System.Drawing.Pens.Black, this.tempPath)));
                            this.tempPath = null;
                            this.tempPoint = Point.Empty;
                            this.historyIndex++;
                        }
                        break;
                    case OrderName.Text:
                        // Text is not recorded on release. The box only takes focus, and
                        // ScreenShot_Activated records it when this form is activated again or
                        // pressed.
                        this.tempTextForm.Focus();
                        // With the mode back at None, the next press adjusts the selection instead
                        // of opening another text box.
                        this.currentOrderName = OrderName.None;
                        break;
                    case OrderName.Line:
                        // A line runs from the press point to the last pointer position seen by
                        // OnMouseMove.
                        if (tempPoint != Point.Empty)
                        {
                            if (history.Count > historyIndex)
                            {
                                //历史记录删除其后所有记录
                                history.RemoveRange(historyIndex, history.Count - historyIndex);
                            }
                            history.Add(new History(
                                OrderName.Line,
                                new LineHistory(System.Drawing.Pens.Black, pointMouseDown, tempPoint)));
                            // Clearing tempPoint ends the line preview in OnPaint.
                            tempPoint = Point.Empty;
                            historyIndex++;
                        }
                        break;
                    case OrderName.Arrow:
                        if (tempPoint != Point.Empty)
                        {
                            if (history.Count > historyIndex)
                            {
                                //历史记录删除其后所有记录
                                history.RemoveRange(historyIndex, history.Count - historyIndex);
                            }
                            // Each arrow gets its own pen because the cap is set on the pen. The
                            // record keeps this pen and OnPaint and Save draw with it.
                            AdjustableArrowCap lineCap = new AdjustableArrowCap(4, 4, true);//1.是箭头宽度，2是箭头长度
                            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Brushes.Black);
                            pen.CustomStartCap = lineCap;
                            history.Add(new History(
                                OrderName.Arrow,
                                new ArrowHistory(pen, pointMouseDown, tempPoint)));
                            tempPoint = Point.Empty;
                            historyIndex++;
                        }
                        break;
                }
                // Undo is enabled whenever an action beyond record 0 is applied. This runs after
                // every left release, including one that recorded nothing.
                if (historyIndex > 1)
                    UndoToolStripMenuItem.Enabled = true;
                else
                    UndoToolStripMenuItem.Enabled = false;
            }
            else if (!activity)
            {
                // The first release after the context menu opened only switches drawing back on
                // and records nothing.
                activity = true;
            }
            base.OnMouseUp(e);
        }
        #endregion

        public void myInvalidate(Region reg)
        {
            this.Invalidate(selectedRect);
        }
        #region 进行操作
        /// <summary>
        /// Runs on every move. It updates the RGB readout and refreshes the info box. With the
        /// button held it advances the current action's drag; otherwise it hit-tests the pointer
        /// against the selection to set currentMouseSite and the cursor.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            ////获取像素颜色
            // The form covers the primary screen from (0,0), so the screen coordinates from
            // Control.MousePosition index screenLayer directly. A pointer dragged onto another
            // screen has no captured pixel there, and the last RGB stays.
            if (new Rectangle(Point.Empty, screenLayer.Size).Contains(Control.MousePosition))
            {
                // GetPixel reads the frozen capture, so the RGB shown is the desktop as captured,
                // without the dark cover or any marks.
                Color color = screenLayer.GetPixel(Control.MousePosition.X, Control.MousePosition.Y);
                this.pixColor = color.R + "," + color.G + "," + color.B;
            }

            //重绘信息提示区
            Rectangle rectInfo = new Rectangle(this.selectedRect.X, Math.Max(0, this.selectedRect.Y - 70), 156, 61);
            // Repainted on every move, with or without a button held, because the RGB text changes
            // as the pointer moves.
            this.Invalidate(rectInfo);

            if (this.isMouseDown)
            {
                switch (this.currentOrderName)
                {
                    case OrderName.SelectedRegion:
                        // Applies only while no selection has been recorded. After the first
                        // record, the handle branch below handles drags in SelectedRegion mode.
                        if (historyIndex == 1)
                        {
                            //根据鼠标的坐标计算矩形
                            this.selectedRect.Location = new Point(Math.Min(e.X, this.pointMouseDown.X), Math.Min(e.Y, this.pointMouseDown.Y));
                            // During the first drag the rectangle spans the press point and the
                            // pointer. Dragging up or left puts its corner at the pointer, so the
                            // size stays positive, as the handle drags below keep it.
                            this.selectedRect.Size = new Size(Math.Abs(e.X - this.pointMouseDown.X), Math.Abs(e.Y - this.pointMouseDown.Y));
                            //重绘
                            this.Invalidate();
                        }
                        else if (e.Button == MouseButtons.Left && currentMouseSite != MouseSite.Out)
                        {
                            //选区左中
                            if (currentMouseSite == MouseSite.CenterLeft)
                            {
                                // Left handle: the right edge from the snapshot stays fixed and
                                // the left edge follows the pointer. Dragging past the fixed edge
                                // flips the sides: with the right edge at 300, e.X 320 gives X 300
                                // and width 20. The width never drops below 1.
                                this.selectedRect.Location = new Point(Math.Min(e.X,
                                    this.selectedRectAtPress.X + this.selectedRectAtPress.Width), this.selectedRectAtPress.Y);
                                this.selectedRect.Width = Math.Max(1, Math.Abs(e.X - (this.selectedRectAtPress.X + this.selectedRectAtPress.Width)));
                                //重绘
                                this.Invalidate();
                            }
                            //选区右中
                            else if (currentMouseSite == MouseSite.CenterRight)
                            {
                                // Right handle: the snapshot's left edge stays fixed. With the
                                // snapshot at X 100 and width 200, e.X 250 gives width 150, and
                                // e.X 60 gives X 60 and width 40.
                                this.selectedRect.Location = new System.Drawing.Point(Math.Min(e.X, this.selectedRectAtPress.X), this.selectedRectAtPress.Y);
                                this.selectedRect.Width = Math.Max(1, Math.Abs(e.X - this.selectedRectAtPress.X));
                                //重绘
                                this.Invalidate();
                            }
                            //选区上中
                            else if (currentMouseSite == MouseSite.TopCenter)
                            {
                                // Top handle: the bottom edge stays fixed and the top follows the
                                // pointer, flipping below it in the same way as the left handle.
                                this.selectedRect.Location = new System.Drawing.Point(this.selectedRectAtPress.X, Math.Min(e.Y, this.selectedRectAtPress.Y + this.selectedRectAtPress.Height));
                                this.selectedRect.Height = Math.Max(1, Math.Abs(e.Y - (this.selectedRectAtPress.Y + this.selectedRectAtPress.Height)));
                                //重绘
                                this.Invalidate();
                            }
                            //选区下中
                            else if (currentMouseSite == MouseSite.BottomCenter)
                            {
                                // Bottom handle: the top edge stays fixed and the height is the
                                // pointer's distance from it, at least 1.
                                this.selectedRect.Location = new System.Drawing.Point(this.selectedRectAtPress.X, Math.Min(this.selectedRectAtPress.Y, e.Y));
                                this.selectedRect.Height = Math.Max(1, Math.Abs(e.Y - this.selectedRectAtPress.Y));
                                //重绘
                                this.Invalidate();
                            }
                            //选区左上
                            else if (currentMouseSite == MouseSite.TopLeft)
                            {
                                // Top-left corner: the bottom-right corner stays fixed and both
                                // axes behave like the left and top handles.
                                this.selectedRect.Location = new System.Drawing.Point(Math.Min(e.X, this.selectedRectAtPress.X + this.selectedRectAtPress.Width), Math.Min(e.Y, this.selectedRectAtPress.Y + this.selectedRectAtPress.Height));
                                this.selectedRect.Width = Math.Max(1, Math.Abs(e.X - (this.selectedRectAtPress.X + this.selectedRectAtPress.Width)));
                                this.selectedRect.Height = Math.Max(1, Math.Abs(e.Y - (this.selectedRectAtPress.Y + this.selectedRectAtPress.Height)));
                                //重绘
                                this.Invalidate();
                            }
                            //选区右上
                            else if (currentMouseSite == MouseSite.TopRight)
                            {
                                // Top-right corner: the bottom-left corner stays fixed.
                                this.selectedRect.Location = new System.Drawing.Point(Math.Min(e.X, this.selectedRectAtPress.X), Math.Min(e.Y, this.selectedRectAtPress.Y + this.selectedRectAtPress.Height));
                                this.selectedRect.Width = Math.Max(1, Math.Abs(e.X - this.selectedRectAtPress.X));
                                this.selectedRect.Height = Math.Max(1, Math.Abs(e.Y - (this.selectedRectAtPress.Y + this.selectedRectAtPress.Height)));
                                //重绘
                                this.Invalidate();
                            }
                            //选区左下
                            else if (currentMouseSite == MouseSite.BottomLeft)
                            {
                                // Bottom-left corner: the top-right corner stays fixed.
                                this.selectedRect.Location = new System.Drawing.Point(Math.Min(e.X, this.selectedRectAtPress.X + this.selectedRectAtPress.Width), Math.Min(this.selectedRectAtPress.Y, e.Y));
                                this.selectedRect.Height = Math.Max(1, Math.Abs(e.Y - this.selectedRectAtPress.Y));
                                this.selectedRect.Width = Math.Max(1, Math.Abs(e.X - (this.selectedRectAtPress.X + this.selectedRectAtPress.Width)));
                                //重绘
                                this.Invalidate();
                            }
                            //选区右下
                            else if (currentMouseSite == MouseSite.BottomRight)
                            {
                                // Bottom-right corner: the top-left corner stays fixed. A snapshot
                                // at (100,50) with the pointer at (400,300) gives 300 by 250.
                                this.selectedRect.Location = new System.Drawing.Point(Math.Min(e.X, this.selectedRectAtPress.X), Math.Min(this.selectedRectAtPress.Y, e.Y));
                                this.selectedRect.Width = Math.Max(1, Math.Abs(e.X - this.selectedRectAtPress.X));
                                this.selectedRect.Height = Math.Max(1, Math.Abs(e.Y - this.selectedRectAtPress.Y));
                                //重绘
                                this.Invalidate();
                            }
                            //选区内部
                            else if (currentMouseSite == MouseSite.In)
                            {
                                // Moves by the pointer's offset from the press, clamped so the
                                // whole rectangle stays on the primary screen. On a 1920 wide
                                // screen, a 400 wide selection at X 1400 dragged 300 px right
                                // stops at X 1520. Dragged far left, it stops at 0.
                                this.selectedRect.Location = new Point(Math.Min(Screen.PrimaryScreen.Bounds.Width - this.selectedRectAtPress.Width, Math.Max(0, this.selectedRectAtPress.X + e.X - this.pointMouseDown.X)), Math.Min(Screen.PrimaryScreen.Bounds.Height - this.selectedRectAtPress.Height, Math.Max(0, this.selectedRectAtPress.Y + e.Y - this.pointMouseDown.Y)));
                                //重绘
                                this.Invalidate();
                            }
                        }
                        break;
                    //记录并绘制点
                    case OrderName.Line:
                        // The line end follows the pointer, and the selection area is repainted to
                        // redraw the preview.
                        tempPoint = e.Location;
                        this.Invalidate(selectedRect);
                        break;
                    case OrderName.Arrow:
                        tempPoint = e.Location;
                        this.Invalidate(selectedRect);
                        break;
                    case OrderName.Rectangle:
                        // The size is the signed drag distance from the press point: from
                        // (100,100) to (160,130) gives 60 by 30. Dragging up or left gives
                        // negative values, which are kept as they are.
                        tempRect.Size = new Size(e.X - this.pointMouseDown.X, e.Y - this.pointMouseDown.Y);
                        this.Invalidate(this.selectedRect);
                        break;
                    case OrderName.Ellipse:
                        tempRect.Size = new Size(e.X - this.pointMouseDown.X, e.Y - this.pointMouseDown.Y);
                        this.Invalidate(this.selectedRect);
                        break;
                    case OrderName.Path:
                        // Each move adds one segment from the previous point, so the stroke is a
                        // polyline through the sampled pointer positions. Only the path's bounds
                        // grown by 3 px per side are repainted: bounds at (10,10) of 50 by 20
                        // become (7,7) of 56 by 26.
                        this.tempPath.AddLine(this.tempPoint, e.Location);
                        this.tempPoint = e.Location;
                        RectangleF pathWorldBounds = this.tempPath.GetBounds();
                        pathWorldBounds.Offset(-3, -3);
                        pathWorldBounds.Size = new SizeF(pathWorldBounds.Width + 6, pathWorldBounds.Height + 6);
                        this.Invalidate(new Region(pathWorldBounds));
                        break;
                    case OrderName.Text:
                        Rectangle oldBounds = tempTextForm.Bounds;
                        // The text box size is the drag distance from the press point; the old
                        // bounds are repainted so the area it leaves behind is redrawn.
                        tempTextForm.Size = new Size(e.X - this.pointMouseDown.X, e.Y - this.pointMouseDown.Y);
                        this.Invalidate(oldBounds);
                        break;
                    //橡皮檫
                    case OrderName.Eraser:
                        //历史记录，从后向前执行
                        // Only applied records (below historyIndex) are erased; undone ones stay
                        // for redo, and historyIndex drops by as many records as were erased.
                        int historyCount = this.history.Count;
                        // Walking backward keeps RemoveAt from shifting indexes not yet visited. A
                        // single move can erase every mark under the pointer, and record 0 is
                        // never reached. Example for the adjustment after the loop: Count 6 and
                        // historyIndex 5 with one mark erased give Count 5 and historyIndex 4.
                        for (int i = this.historyIndex - 1; i >= 1; i--)
                        {
                            History his = this.history[i];
                            if (his.Name == OrderName.Rectangle)
                            {
                                // A rectangle is hit anywhere inside its area, not only on its
                                // outline.
                                if (((RectangleHistory)his.Data).Rectangle.Contains(e.Location))
                                {
                                    Rectangle rect = ((RectangleHistory)his.Data).Rectangle;
                                    this.history.RemoveAt(i);
                                    // Repaints the mark's area grown by 5 px per side, so the
                                    // whole stroke is redrawn without it.
                                    Invalidate(IncreaseRectangle(rect, 5, 5));
                                }
                            }
                            else if (his.Name == OrderName.Ellipse)
                            {
                                // The ellipse is tested against its bounding rectangle, so points
                                // in the corners outside the curve also erase it.
                                if (((EllipseHistory)his.Data).Ellipse.Contains(e.Location))
                                {
                                    Rectangle rect = ((EllipseHistory)his.Data).Ellipse;
                                    this.history.RemoveAt(i);
                                    Invalidate(IncreaseRectangle(rect, 5, 5));
                                }
                            }
                            else if (his.Name == OrderName.Path)
                            {
                                // A pen stroke is hit only on its outline as widened by the
                                // record's pen, so the pointer has to cross the stroke itself.
                                if (((PathHistory)his.Data).Path.IsOutlineVisible(e.Location, ((PathHistory)his.Data).Pen))
                                {
                                    RectangleF rectf = ((PathHistory)his.Data).Path.GetBounds();
                                    this.history.RemoveAt(i);
                                    Invalidate(IncreaseRectangle(Rectangle.Round(rectf), 5, 5));
                                }
                            }
                            else if (his.Name == OrderName.Text)
                            {
                                SizeF textSize;
                                // Text has no stored size, so it is measured with the record's
                                // font each time the eraser passes over it.
                                using (Graphics measure = this.CreateGraphics())
                                    textSize = measure.MeasureString(((TextHistory)his.Data).Text, ((TextHistory)his.Data).Font);
                                RectangleF textRect = new RectangleF(((TextHistory)his.Data).Point, textSize);
                                if (textRect.Contains(e.Location))
                                {
                                    this.history.RemoveAt(i);
                                    Invalidate(IncreaseRectangle(Rectangle.Round(textRect), 5, 5));
                                }
                            }
                            else if (his.Name == OrderName.Line)
                            {
                                // A temporary path is built from the endpoints so that lines can
                                // use the same outline hit test as pen strokes.
                                GraphicsPath line = new GraphicsPath();
                                line.AddLine(((LineHistory)his.Data).PointStart, ((LineHistory)his.Data).PointEnd);
                                if (line.IsOutlineVisible(e.Location, ((LineHistory)his.Data).Pen))
                                {
                                    //矩形略小了点
                                    RectangleF rectf = line.GetBounds();
                                    this.history.RemoveAt(i);
                                    Invalidate(IncreaseRectangle(Rectangle.Round(rectf), 5, 5));
                                }
                                else
                                {
                                    line.Dispose();
                                }
                            }
                            else if (his.Name == OrderName.Arrow)
                            {
                                // Arrows are tested in the same way as lines, with their endpoints
                                // and their stored pen.
                                GraphicsPath line = new GraphicsPath();
                                line.AddLine(((ArrowHistory)his.Data).PointStart, ((ArrowHistory)his.Data).PointEnd);
                                if (line.IsOutlineVisible(e.Location, ((ArrowHistory)his.Data).Pen))
                                {
                                    //矩形略小了点
                                    RectangleF rectf = line.GetBounds();
                                    this.history.RemoveAt(i);
                                    Invalidate(IncreaseRectangle(Rectangle.Round(rectf), 5, 5));
                                }
                                else
                                {
                                    line.Dispose();
                                }
                            }
                        }
                        //保证historyIndex正确指向下一个history
                        this.historyIndex -= historyCount - this.history.Count;
                        break;
                }
            }
            //判断当前鼠标的位置
            else
            {
                // Edges are tested before corners, so where both match, the edge wins. An edge
                // matches either exactly on its line, away from the 2 px next to each corner, or
                // inside the 5 by 5 box around its midpoint handle.
                if ((e.X == this.selectedRect.X && e.Y > this.selectedRect.Y + 2 && e.Y < this.selectedRect.Y + this.selectedRect.Height - 2) || ((e.X >= this.selectedRect.X - 2 && e.X <= this.selectedRect.X + 2) && (e.Y >= this.selectedRect.Y + this.selectedRect.Height / 2 - 2 && e.Y <= this.selectedRect.Y + this.selectedRect.Height / 2 + 2)))
                {
                    this.Cursor = Cursors.SizeWE;
                    this.currentMouseSite = MouseSite.CenterLeft;
                }
                else if ((e.X == this.selectedRect.X + this.selectedRect.Width && e.Y > this.selectedRect.Y + 2 && e.Y < this.selectedRect.Y + this.selectedRect.Height - 2) || ((e.X >= this.selectedRect.X + this.selectedRect.Width - 2 && e.X <= this.selectedRect.X + this.selectedRect.Width + 2) && (e.Y >= this.selectedRect.Y + this.selectedRect.Height / 2 - 2 && e.Y <= this.selectedRect.Y + this.selectedRect.Height / 2 + 2)))
                {
                    this.Cursor = Cursors.SizeWE;
                    this.currentMouseSite = MouseSite.CenterRight;
                }
                else if ((e.X > this.selectedRect.X + 2 && e.X < this.selectedRect.X + this.selectedRect.Width - 2 && e.Y == this.selectedRect.Y) || ((e.X >= this.selectedRect.X + this.selectedRect.Width / 2 - 2 && e.X <= this.selectedRect.X + this.selectedRect.Width / 2 + 2) && (e.Y >= this.selectedRect.Y - 2 && e.Y <= this.selectedRect.Y + 2)))
                {
                    this.Cursor = Cursors.SizeNS;
                    this.currentMouseSite = MouseSite.TopCenter;
                }
                else if ((e.X > this.selectedRect.X + 2 && e.X < this.selectedRect.X + this.selectedRect.Width - 2 && e.Y == this.selectedRect.Y + this.selectedRect.Height) || ((e.X >= this.selectedRect.X + this.selectedRect.Width / 2 - 2 && e.X <= this.selectedRect.X + this.selectedRect.Width / 2 + 2) && (e.Y >= this.selectedRect.Y + this.selectedRect.Height - 2 && e.Y <= this.selectedRect.Y + this.selectedRect.Height + 2)))
                {
                    this.Cursor = Cursors.SizeNS;
                    this.currentMouseSite = MouseSite.BottomCenter;
                }
                else if (e.X >= this.selectedRect.X - 2 && e.X <= this.selectedRect.X + 2 && e.Y > this.selectedRect.Y - 2 && e.Y < this.selectedRect.Y + 2)
                {
                    // Corners match a box of about 5 px centred on the corner. Top-left and
                    // bottom-right get the NW-SE cursor and the other two get NE-SW.
                    this.Cursor = Cursors.SizeNWSE;
                    this.currentMouseSite = MouseSite.TopLeft;
                }
                else if (e.X >= this.selectedRect.X - 2 && e.X <= this.selectedRect.X + 2 && e.Y >= this.selectedRect.Y + this.selectedRect.Height - 2 && e.Y <= this.selectedRect.Y + this.selectedRect.Height + 2)
                {
                    this.Cursor = Cursors.SizeNESW;
                    this.currentMouseSite = MouseSite.BottomLeft;
                }
                else if (e.X >= this.selectedRect.X + this.selectedRect.Width - 2 && e.X <= this.selectedRect.X + this.selectedRect.Width + 2 && e.Y > this.selectedRect.Y - 2 && e.Y < this.selectedRect.Y + 2)
                {
                    this.Cursor = Cursors.SizeNESW;
                    this.currentMouseSite = MouseSite.TopRight;
                }
                else if (e.X >= this.selectedRect.X + this.selectedRect.Width - 2 && e.X <= this.selectedRect.X + this.selectedRect.Width + 2 && e.Y >= this.selectedRect.Y + this.selectedRect.Height - 2 && e.Y <= this.selectedRect.Y + this.selectedRect.Height + 2)
                {
                    this.Cursor = Cursors.SizeNWSE;
                    this.currentMouseSite = MouseSite.BottomRight;
                }
                else if (e.X > this.selectedRect.X && e.X < this.selectedRect.X + this.selectedRect.Width && e.Y > this.selectedRect.Y && e.Y < this.selectedRect.Y + this.selectedRect.Height)
                {
                    // Strictly inside the selection. In adjust mode the cursor shows moving; with
                    // a tool active, it is a cursor loaded from that tool's resource bytes.
                    this.currentMouseSite = MouseSite.In;
                    if (currentOrderName == OrderName.SelectedRegion || currentOrderName == OrderName.None)
                        this.Cursor = Cursors.SizeAll;
                    else if (this.currentOrderName == OrderName.Rectangle)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.CursorRectangle));
                    }
                    else if (this.currentOrderName == OrderName.Ellipse)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.CursorElillpse));
                    }
                    else if (this.currentOrderName == OrderName.Path)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.CursorPen));
                    }
                    else if (this.currentOrderName == OrderName.Text)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.CursorText));
                    }
                    else if (currentOrderName == OrderName.Eraser)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.CursorEraser));
                    }
                    else if (currentOrderName == OrderName.Line)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.Cursorline));
                    }
                    else if (currentOrderName == OrderName.Arrow)
                    {
                        this.Cursor = new Cursor(new MemoryStream(Resources.CursorArrow));
                    }
                }
                else
                {
                    // Outside the selection and its handles. A press here in adjust mode moves
                    // nothing, because the handle branch needs a site other than Out.
                    this.Cursor = Cursors.Default;
                    this.currentMouseSite = MouseSite.Out;
                }
            }
            base.OnMouseMove(e);
        }
        #endregion

        #region 保存图片
        /// <summary>
        /// Crops the selection out of the desktop and draws the applied rectangle, ellipse, path,
        /// text, line and arrow records onto it. Marks are stored in screen coordinates, so each
        /// is shifted by the selection's top-left corner. A selection at (100,50) moves a mark at
        /// (120,70) to (20,20).
        /// </summary>
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A preset path (the constructor with a path) is written without a dialog, for a
            // selection with positive width and height. Without one (the parameterless
            // constructor) the dialog branch asks where to write.
            if (this.SaveImagePath != string.Empty)
            {
                // Without a positive selection this branch does nothing and the form stays open.
                if (this.selectedRect.Width > 0 && this.selectedRect.Height > 0)
                {
                    EncoderParameters myEncoderParameters = new EncoderParameters(1);
                    myEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                    try
                    {
                        // The crop has the selection's size, so any part of a mark outside the
                        // selection is cut off at the bitmap edge.
                        using (Bitmap map = new Bitmap(this.selectedRect.Width, this.selectedRect.Height))
                        {
                            using (Graphics g = Graphics.FromImage(map))
                            {
                                g.DrawImage(this.screenLayer, new Rectangle(0, 0, map.Width, map.Height), this.selectedRect, GraphicsUnit.Pixel);
                                // Same applied-record loop as in OnPaint, but each mark is shifted
                                // from screen coordinates into crop coordinates.
                                for (int i = 1; i < this.history.Count && i < this.historyIndex; i++)
                                {
                                    History drawHis = this.history[i];
                                    if (drawHis.Name == OrderName.Rectangle)
                                    {
                                        Rectangle r = ((RectangleHistory)drawHis.Data).Rectangle;
                                        // Rectangle is a struct, so Offset changes this local copy
                                        // and not the stored record.
                                        r.Offset(-this.selectedRect.X, -this.selectedRect.Y);
                                        g.DrawRectangle(((RectangleHistory)drawHis.Data).Pen, r);
                                    }
                                    else if (drawHis.Name == OrderName.Ellipse)
                                    {
                                        Rectangle r1 = ((EllipseHistory)drawHis.Data).Ellipse;
                                        r1.Offset(-this.selectedRect.X, -this.selectedRect.Y);
                                        g.DrawEllipse(((EllipseHistory)drawHis.Data).Pen, r1);
                                    }
                                    else if (drawHis.Name == OrderName.Path)
                                    {
                                        Matrix matrix = new Matrix();
                                        matrix.Translate(-this.selectedRect.Left, -this.selectedRect.Top);
                                        GraphicsPath path = ((PathHistory)drawHis.Data).Path;
                                        path.Transform(matrix);
                                        matrix.Dispose();
                                        g.DrawPath(((PathHistory)drawHis.Data).Pen, path);
                                    }
                                    else if (drawHis.Name == OrderName.Text)
                                    {
                                        // Point is also a struct, so the record's position is left
                                        // as it is.
                                        Point point = ((TextHistory)drawHis.Data).Point;
                                        point.Offset(-this.selectedRect.X, -this.selectedRect.Y);
                                        g.DrawString(((TextHistory)drawHis.Data).Text, ((TextHistory)drawHis.Data).Font, new SolidBrush(((TextHistory)drawHis.Data).Color), point);
                                    }
                                    else if (drawHis.Name == OrderName.Line)
                                    {
                                        // Subtracting the location as a Size shifts both endpoints
                                        // into the crop.
                                        g.DrawLine(((LineHistory)drawHis.Data).Pen, ((LineHistory)drawHis.Data).PointStart - (Size)this.selectedRect.Location, ((LineHistory)drawHis.Data).PointEnd - (Size)this.selectedRect.Location);
                                    }
                                    else if (drawHis.Name == OrderName.Arrow)
                                    {
                                        g.DrawLine(((ArrowHistory)drawHis.Data).Pen, ((ArrowHistory)drawHis.Data).PointStart - (Size)this.selectedRect.Location, ((ArrowHistory)drawHis.Data).PointEnd - (Size)this.selectedRect.Location);
                                    }
                                }
                                g.Save();
                                // The encoder is chosen from the file extension. A path ending in
                                // ".PNG" asks for "image/PNG", which GetCodecInfo matches to the
                                // PNG encoder.
                                map.Save(SaveImagePath, this.GetCodecInfo("image/" + Path.GetExtension(SaveImagePath).Replace(".", "")), myEncoderParameters);
                            }
                        }
                        // Set only when the write succeeded. After an exception the message is
                        // shown and the form still closes.
                        this.DialogResult = DialogResult.OK;
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message);
                    }
                    this.Close();
                }
            }
            else
            {
                #region
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                myEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                // Offers four formats. Whichever is picked, the extension of the final file name
                // selects the encoder.
                saveFileDialog1.Filter = "BMP (*.bmp)|*.bmp|JPEG(*jpg;*.jpeg)|*.jpeg|PNG (*.png)|*.png|GIF (*.gif)|*.gif";
                saveFileDialog1.FileName = "NonName";
                // The dialog appears only for a positive selection, because && stops at the first
                // false test. An empty selection goes straight to the quit prompt below.
                if (this.selectedRect.Width > 0 && this.selectedRect.Height > 0 && saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        using (Bitmap map = new Bitmap(this.selectedRect.Width, this.selectedRect.Height))
                        {
                            using (Graphics g = Graphics.FromImage(map))
                            {
                                // Same crop and shifted-mark drawing as the preset-path branch.
                                g.DrawImage(this.screenLayer, new Rectangle(0, 0, map.Width, map.Height), this.selectedRect, GraphicsUnit.Pixel);
                                for (int i = 1; i < this.history.Count && i < this.historyIndex; i++)
                                {
                                    History drawHis = this.history[i];
                                    if (drawHis.Name == OrderName.Rectangle)
                                    {
                                        Rectangle r = ((RectangleHistory)drawHis.Data).Rectangle;
                                        r.Offset(-this.selectedRect.X, -this.selectedRect.Y);
                                        g.DrawRectangle(((RectangleHistory)drawHis.Data).Pen, r);
                                    }
                                    else if (drawHis.Name == OrderName.Ellipse)
                                    {
                                        Rectangle r1 = ((EllipseHistory)drawHis.Data).Ellipse;
                                        r1.Offset(-this.selectedRect.X, -this.selectedRect.Y);
                                        g.DrawEllipse(((EllipseHistory)drawHis.Data).Pen, r1);
                                    }
                                    else if (drawHis.Name == OrderName.Path)
                                    {
                                        Matrix matrix = new Matrix();
                                        matrix.Translate(-this.selectedRect.Left, -this.selectedRect.Top);
                                        GraphicsPath path = ((PathHistory)drawHis.Data).Path;
                                        path.Transform(matrix);
                                        matrix.Dispose();
                                        g.DrawPath(((PathHistory)drawHis.Data).Pen, path);
                                    }
                                    else if (drawHis.Name == OrderName.Text)
                                    {
                                        Point point = ((TextHistory)drawHis.Data).Point;
                                        point.Offset(-this.selectedRect.X, -this.selectedRect.Y);
                                        g.DrawString(((TextHistory)drawHis.Data).Text, ((TextHistory)drawHis.Data).Font, new SolidBrush(((TextHistory)drawHis.Data).Color), point);
                                    }
                                    else if (drawHis.Name == OrderName.Line)
                                    {
                                        g.DrawLine(((LineHistory)drawHis.Data).Pen, ((LineHistory)drawHis.Data).PointStart - (Size)this.selectedRect.Location, ((LineHistory)drawHis.Data).PointEnd - (Size)this.selectedRect.Location);
                                    }
                                    else if (drawHis.Name == OrderName.Arrow)
                                    {
                                        g.DrawLine(((ArrowHistory)drawHis.Data).Pen, ((ArrowHistory)drawHis.Data).PointStart - (Size)this.selectedRect.Location, ((ArrowHistory)drawHis.Data).PointEnd - (Size)this.selectedRect.Location);
                                    }
                                }
                                g.Save();
                                // As in the preset branch, the file name's extension picks the
                                // encoder.
                                map.Save(saveFileDialog1.FileName, this.GetCodecInfo("image/" + Path.GetExtension(saveFileDialog1.FileName).Replace(".", "")), myEncoderParameters);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message);
                    }
                    // This branch closes with DialogResult.Cancel whether or not the write
                    // succeeded.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else
                {
                    // An empty selection, or cancelling the dialog, asks whether to quit. Yes ends
                    // the whole application, not just this form.
                    if (MessageBox.Show("当前没有选择任何区域!\r\n是否直接退出截图", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        Application.Exit();
                    }
                }
                #endregion
            }
        }

        //按 MIME 类型查找图片编码器
        private ImageCodecInfo GetCodecInfo(String mimeType)
        {
            // Returns the first encoder whose MimeType equals the argument in lower case, with
            // "image/jpg" read as "image/jpeg", or null when none does.
            foreach (ImageCodecInfo ici in ImageCodecInfo.GetImageEncoders())
            {
                // For example "image/JPG" becomes "image/jpeg" before the comparison. The argument
                // is normalised again on each pass through the loop.
                if (ici.MimeType == mimeType.ToLowerInvariant().Replace("/jpg", "/jpeg"))
                    return ici;
            }
            return null;
        }
        #endregion
        #region 撤销重做
        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (historyIndex > 1)
            {
                // Pre-decrement first, then read the last applied selection record (or the initial
                // None record), searching back from the last applied one past drawings. With
                // historyIndex 4, it becomes 3 and the search starts at history[2]. The selection
                // is restored from that record. Undone drawings disappear because OnPaint only
                // draws records below historyIndex.
                History h = this.history[this.history.FindLastIndex((--historyIndex) - 1, r => r.Name == OrderName.SelectedRegion || r.Name == OrderName.None)];
                // After the decrement, historyIndex is below Count, so at least one record can be
                // redone and Redo is enabled.
                if (historyIndex < this.history.Count)
                    RedoToolStripMenuItem.Enabled = true;
                else
                    RedoToolStripMenuItem.Enabled = false;
                if (historyIndex > 1)
                    UndoToolStripMenuItem.Enabled = true;
                else
                    UndoToolStripMenuItem.Enabled = false;
                // Drawing records need no action here, because OnPaint stops drawing them once
                // they are at or past historyIndex.
                switch (h.Name)
                {
                    case OrderName.SelectedRegion:
                        this.selectedRect = ((SelectedRegion)h.Data).Rectangle;
                        break;
                    case OrderName.None:
                        // Reaching record 0 clears the selection. With historyIndex back at 1, the
                        // next press starts a new selection.
                        this.selectedRect = Rectangle.Empty;
                        break;
                }
                Invalidate();
            }
            // Turns drawing back on after the context menu turned it off.
            this.activity = true;
        }

        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.historyIndex < history.Count)
            {
                // Re-applies the first undone record and moves past it. Only a selection record
                // changes state here; a drawing record reappears because OnPaint now reaches it.
                // Example: historyIndex 2 and Count 4 apply history[2] and leave historyIndex 3,
                // with Redo still enabled.
                History h = this.history[this.historyIndex++];
                switch (h.Name)
                {
                    case OrderName.SelectedRegion:
                        this.selectedRect = ((SelectedRegion)h.Data).Rectangle;
                        break;
                }
                Invalidate();
            }
            if (this.historyIndex < this.history.Count)
                RedoToolStripMenuItem.Enabled = true;
            else
                RedoToolStripMenuItem.Enabled = false;
            if (this.historyIndex > 1)
                UndoToolStripMenuItem.Enabled = true;
            else
                UndoToolStripMenuItem.Enabled = false;
            this.activity = true;
        }
        #endregion

        #region 控件事件
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes without saving and without setting DialogResult.
            this.Close();
        }

        /// <summary>
        /// Opening the menu turns drawing off until the next release or an Undo or Redo click. Save
        /// and the tool submenu stay disabled until something beyond record 0 is applied.
        /// </summary>
        private void formContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            //禁用操作
            this.activity = false;
            if (this.historyIndex <= 1)
            {
                this.SaveToolStripMenuItem.Enabled = false;
                更多ToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.SaveToolStripMenuItem.Enabled = true;
                更多ToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Each tool item toggles itself. Checking it selects its tool and unchecks the other six;
        /// unchecking it returns to None, where presses move or resize the selection.
        /// </summary>
        private void 画笔ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            画笔ToolStripMenuItem.Checked = !画笔ToolStripMenuItem.Checked;
            if (画笔ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Path;
                直线ToolStripMenuItem.Checked = 箭头ToolStripMenuItem.Checked = 矩形ToolStripMenuItem.Checked = 椭圆ToolStripMenuItem.Checked = 文字ToolStripMenuItem.Checked = 橡皮刷ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        /// <summary>
        /// Same toggle pattern for the line tool.
        /// </summary>
        private void 直线ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            直线ToolStripMenuItem.Checked = !直线ToolStripMenuItem.Checked;
            if (直线ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Line;
                箭头ToolStripMenuItem.Checked = 画笔ToolStripMenuItem.Checked = 矩形ToolStripMenuItem.Checked = 椭圆ToolStripMenuItem.Checked = 文字ToolStripMenuItem.Checked = 橡皮刷ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        /// <summary>
        /// Same toggle pattern for the arrow tool.
        /// </summary>
        private void 箭头ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            箭头ToolStripMenuItem.Checked = !箭头ToolStripMenuItem.Checked;
            if (箭头ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Arrow;
                直线ToolStripMenuItem.Checked = 画笔ToolStripMenuItem.Checked = 矩形ToolStripMenuItem.Checked = 椭圆ToolStripMenuItem.Checked = 文字ToolStripMenuItem.Checked = 橡皮刷ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        /// <summary>
        /// Same toggle pattern for the rectangle tool.
        /// </summary>
        private void 矩形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            矩形ToolStripMenuItem.Checked = !矩形ToolStripMenuItem.Checked;
            if (矩形ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Rectangle;
                箭头ToolStripMenuItem.Checked = 直线ToolStripMenuItem.Checked = 画笔ToolStripMenuItem.Checked = 椭圆ToolStripMenuItem.Checked = 文字ToolStripMenuItem.Checked = 橡皮刷ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        /// <summary>
        /// Same toggle pattern for the ellipse tool.
        /// </summary>
        private void 椭圆ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            椭圆ToolStripMenuItem.Checked = !椭圆ToolStripMenuItem.Checked;
            if (椭圆ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Ellipse;
                箭头ToolStripMenuItem.Checked = 直线ToolStripMenuItem.Checked = 矩形ToolStripMenuItem.Checked = 画笔ToolStripMenuItem.Checked = 文字ToolStripMenuItem.Checked = 橡皮刷ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        /// <summary>
        /// Same toggle pattern for the text tool. The text box itself opens on the next press
        /// inside the selection.
        /// </summary>
        private void 文字ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            文字ToolStripMenuItem.Checked = !文字ToolStripMenuItem.Checked;
            if (文字ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Text;
                箭头ToolStripMenuItem.Checked = 直线ToolStripMenuItem.Checked = 矩形ToolStripMenuItem.Checked = 椭圆ToolStripMenuItem.Checked = 画笔ToolStripMenuItem.Checked = 橡皮刷ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        /// <summary>
        /// Same toggle pattern for the eraser, which acts only while the button is held and the
        /// pointer moves.
        /// </summary>
        private void 橡皮刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            橡皮刷ToolStripMenuItem.Checked = !橡皮刷ToolStripMenuItem.Checked;
            if (橡皮刷ToolStripMenuItem.Checked)
            {
                this.currentOrderName = OrderName.Eraser;
                箭头ToolStripMenuItem.Checked = 直线ToolStripMenuItem.Checked = 矩形ToolStripMenuItem.Checked = 椭圆ToolStripMenuItem.Checked = 画笔ToolStripMenuItem.Checked = 文字ToolStripMenuItem.Checked = false;
            }
            else
                this.currentOrderName = OrderName.None;
        }

        //窗口被激活事件
        private void ScreenShot_Activated(object sender, EventArgs e)
        {
            // Commits pending text. A visible text box becomes a Text record with its text,
            // colour, font and screen position, after any undone records are cut off. This runs
            // when the form is activated again and at the start of every press.
            if (tempTextForm != null && tempTextForm.Visible)
            {
                if (this.history.Count > this.historyIndex)
                {
                    //历史记录删除其后所有记录
                    this.history.RemoveRange(this.historyIndex, this.history.Count - this.historyIndex);
                }
                //保存工作纪录
                this.history.Add(new History(
                    OrderName.Text,
                    new TextHistory(this.tempTextForm.richTextBox1.Text, this.tempTextForm.richTextBox1.ForeColor, this.tempTextForm.richTextBox1.Font, this.tempTextForm.Location, 0)));
                // The box is closed and disposed, but the field keeps the reference, so later
                // checks rely on its Visible state.
                this.tempTextForm.Close();
                this.tempTextForm.Dispose();
                this.historyIndex++;
                // Only the menu check is cleared here.
                文字ToolStripMenuItem.Checked = false;
            }
        }

        //双击鼠标，快速截图
        private void ScreenShot_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click saves, the same as the Save menu item, including the dialog or the
            // preset path.
            SaveToolStripMenuItem_Click(sender, e);
        }
        #endregion
        //根据矩形和增量值得到一个增加了值的矩形
        public Rectangle IncreaseRectangle(Rectangle rect, int x, int y)
        {
            // Grows the rectangle by x and y on every side. Because Rectangle is a struct, the
            // caller's value is untouched. (10,20) of 30 by 40 with 5 and 5 gives (5,15) of 40 by
            // 50.
            rect.Offset(-x, -y);
            rect.Size = new Size(rect.Width + 2 * x, rect.Height + 2 * y);
            return rect;
        }

        #endregion
        #endregion
    }
}
