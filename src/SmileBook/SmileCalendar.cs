/*
 * Draws a month calendar control: a header image with the year and month, a weekday bar, and a
 * six-row, seven-column day grid that also shows lunar day text when the control is wide enough.
 * OnPaint renders everything into a bitmap and sets RowHeight and ColumnWidth, which the mouse
 * handlers then reuse through CellFromPoint, DayFromCell and RectangleFromCell to turn pointer
 * positions into days. Moving or clicking over a new cell repaints the old and new cell directly
 * on screen, and on hover a note for that day is read from the DayNote table and shown in a
 * tooltip hosted on the parent form. Double-clicking a day opens a note dialog, and
 * double-clicking near the right of the header reveals a year/month picker whose button sets
 * ShowTime and repaints.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;



namespace SmileBook
{
    public class SmileCalendar : UserControl
    {
        /// <summary>
        /// One tenth of the control height, set in OnPaint. Rows 0 to 2 are the header, row 3 the
        /// weekday bar and rows 4 to 9 the day grid, and every hit test and cell rectangle depends
        /// on this value.
        /// </summary>
        float RowHeight;
        /// <summary>
        /// One seventh of the control width, set in OnPaint, giving one column per weekday starting
        /// with Sunday.
        /// </summary>
        float ColumnWidth;
        /// <summary>
        /// The cell last hovered or clicked, shared by the mouse handlers and the double-click
        /// handler. It starts as the default (0,0) cell, and Cell compares by value in the Equals
        /// checks.
        /// </summary>
        Cell SelectCell;
        /// <summary>
        /// Shared by OnPaint and the single-cell painters. OnPaint leaves it centered on both axes,
        /// and the cell painters rely on that state.
        /// </summary>
        StringFormat stringFormat = new StringFormat();
        private System.ComponentModel.IContainer components;
        private Font _weekFont = new Font("宋体", 14, FontStyle.Bold);
        private bool _weekInEnglish;
        SmileToolTip smileToolTip = new SmileToolTip();
        Size toolTipSize = new Size();
        /// <summary>
        /// Reused for every hover lookup and cleared before each query, so it only ever holds one
        /// day's note rows.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Shown month. Only the year and month are used, and every day is rebuilt from them.
        /// </summary>
        DateTime _showTime = DateTime.Now;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        SmileButton button1;
        public SmileCalendar()
        {
            InitializeComponent();
            this.SizeChanged += new EventHandler(SmileCalendar_SizeChanged);
        }

        /// <summary>
        /// Runs before the next paint, so the positions use the RowHeight from the last paint, not
        /// the new height.
        /// </summary>
        void SmileCalendar_SizeChanged(object sender, EventArgs e)
        {
            // Right to left from 10 pixels inside the right edge: button, month box, year box, each
            // with its bottom on the weekday bar. RowHeight is still zero before the first paint.
            button1.Location = new Point(this.Width - 10 - button1.Width, (int)RowHeight * 3 - button1.Height);
            comboBox1.Location = new Point(this.Width - 10 - button1.Width - comboBox1.Width, (int)RowHeight * 3 - comboBox1.Height);
            comboBox2.Location = new Point(this.Width - 10 - button1.Width - comboBox1.Width - comboBox2.Width, (int)RowHeight * 3 - comboBox2.Height);
            
        }
        public Font WeekFont
        {
            get { return _weekFont; }
            set { _weekFont = value; this.Invalidate(); }
        }

        /// <summary>
        /// Kept out of the designer and serialization, so each instance starts at the moment it was
        /// constructed. The setter does not repaint, so callers must Invalidate afterwards.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.DateTime ShowTime
        {
            get
            {
                return _showTime;
            }
            set
            {
                _showTime = value;
            }
        }
        private void toolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            toolTipSize = e.Bounds.Size;
        }
        public bool WeekInEnglish
        {
            get { return _weekInEnglish; }
            set { _weekInEnglish = value; this.Invalidate(); }
        }
        /// <summary>
        /// Left empty because OnPaint covers the whole client area with its bitmap, so no separate
        /// erase is needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        /// <summary>
        /// Builds the whole frame in an off-screen bitmap and copies it in one DrawImage call. It
        /// also refreshes RowHeight and ColumnWidth, which the hit tests read later.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            RowHeight = this.Height / 10f;
            ColumnWidth = this.Width / 7f;
            using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Far/Far places the year at the bottom right of its header rectangle. The
                    // format is switched to Center further down.
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    //底板颜色 
                    g.FillRectangle(new SolidBrush(BackColor), 0, 0, Width, Height);
                    //区域底色
                    g.FillRectangle(Brushes.White, 0, RowHeight * 3, this.Width, RowHeight * 7 - 1);
                    //边框
                    g.DrawRectangle(Pens.SkyBlue, 0, RowHeight * 3, this.Width - 1, RowHeight * 7 - 1);
                    //画行列
                    for (int i = 1; i < 7; i++)
                    {
                        g.DrawLine(Pens.SkyBlue, 0, RowHeight * (3 + i), Width, RowHeight * (3 + i));
                    }
                    for (int i = 1; i < 7; i++)
                    {
                        g.DrawLine(Pens.SkyBlue, ColumnWidth * i, RowHeight * 3, ColumnWidth * i, RowHeight*10);
                    }
                     //星期条显示面板
                    g.FillRectangle(Brushes.Gray, 0, RowHeight * 3, this.Width, RowHeight);
                    
                    g.DrawImage(SmileBook.Properties.Resources.smilebook, new RectangleF(0, 0, this.Width, RowHeight * 3.154f));
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    /*头部*/
                    using (Font yearFont = new Font("Arial", 12f, FontStyle.Bold))
                    using (Brush yearBrush = new SolidBrush(Color.FromArgb(150, Color.White)))
                        g.DrawString(ShowTime.Year.ToString(), yearFont, yearBrush, new RectangleF(0, 0, this.Width-60, this.Height * 0.3f + 5), stringFormat);
                    using (Font monthFont = new Font("Arial", 24f, FontStyle.Bold))
                        g.DrawString(ShowTime.Month.ToString(), monthFont, Brushes.White, new PointF(this.Width-50, (int)(this.Height * 0.3f - 30)));
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;                    
                    string[] chineseWeekDays = {"日","一","二","三","四","五","六"};
                    string[] englishWeekDays = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
                    // Column i matches DayOfWeek value i, so index 0 is Sunday, which matches the
                    // firstDay column offset used below.
                    for (int i = 0; i < 7; i++)
                    {
                        if (WeekInEnglish)
                        {
                            g.DrawString(englishWeekDays[i], WeekFont, Brushes.WhiteSmoke, new RectangleF(Width * i / 7f, Height * 0.3f, Width / 7f, Height * 0.1f), stringFormat);
                             
                        }
                        else
                        {
                            g.DrawString(chineseWeekDays[i], WeekFont, Brushes.WhiteSmoke, new RectangleF(Width * i / 7f, Height * 0.3f, Width / 7f, Height * 0.1f), stringFormat);
                        }
                    }

                    
                    /*end*/
                    /*内容*/
                    int dayInMonth = DateTime.DaysInMonth(ShowTime.Year, ShowTime.Month);
                    // DayOfWeek as an int gives 0 for Sunday through 6 for Saturday. This is the
                    // column of day 1.
                    int firstDay = (int)new DateTime(ShowTime.Year, ShowTime.Month, 1).DayOfWeek;
                    int column = 0, row = 0,cellIndex=0;
                    ChineseCalendarInfo cci;
                    // Example: a month whose first day is a Wednesday gives firstDay = 3. Day 1
                    // has cellIndex 3, so it sits in column 3 of row 0. Day 5 has cellIndex 7, so
                    // it sits in column 0 of row 1. A 31-day month starting on Saturday reaches
                    // index 36, which is row 5, the last grid row (row + 4 = 9).
                    for (int i = 1; i <= dayInMonth; i++)
                    {
                        cci = new ChineseCalendarInfo(new DateTime(ShowTime.Year, ShowTime.Month, i));
                        //当前日期所在的格
                        cellIndex = i + firstDay - 1;
                        //当列
                        column = cellIndex % 7;
                        //当行
                        row = cellIndex / 7;
                        //画数字
                        g.DrawString(i.ToString(), this.Font, Brushes.Gray, new RectangleF(ColumnWidth * column, RowHeight * (row + 4), ColumnWidth, RowHeight), stringFormat);
                        //画农历
                        if (Width > 550)
                            using (Font lunarFont = new Font("宋体", 9f, FontStyle.Regular))
                                g.DrawString(cci.LunarDayText == "初一" ? (cci.LunarMonthText + "月") : cci.LunarDayText, lunarFont, Brushes.Gray, new RectangleF(ColumnWidth * (column + 1) - 30, RowHeight * (row + 5) - 20, 30, 20));
                        // Outlines today's cell only when the shown year and month are the current
                        // ones.
                        if (i == DateTime.Now.Day && DateTime.Now.Year==ShowTime.Year && DateTime.Now.Month==ShowTime.Month)
                        {
                            using (Pen todayPen = new Pen(Color.Firebrick, 2f))
                                g.DrawRectangle(todayPen, ColumnWidth * column, RowHeight * (row + 4), ColumnWidth, RowHeight);
                        }
                        g.Save();
                    }
                    /*end*/
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                    e.Graphics.DrawImage(bitmap, 0, 0);
                    bitmap.Dispose();
                }
            }
        }
        /// <summary>
        /// Clicking and hovering share the same selection logic: unpaint the old cell, then paint
        /// the new one. Cells outside the month are skipped through the two DayFromCell range
        /// checks, and so are header clicks, whose row is -1.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {

            base.OnMouseDown(e);
            Cell cell = this.CellFromPoint(e.Location);
            if (!cell.Equals(SelectCell))
            {
                if (this.DayFromCell(SelectCell) > 0)
                {
                    if (this.DayFromCell(SelectCell) <= DateTime.DaysInMonth(ShowTime.Year, ShowTime.Month))
                    {
                        using (Graphics g = this.CreateGraphics()) this.PaintNormalCell(g, SelectCell);
                    }
                }
                SelectCell = cell;
                if (this.DayFromCell(cell) > 0)
                {
                    if (this.DayFromCell(cell) <= DateTime.DaysInMonth(ShowTime.Year, ShowTime.Month))
                    {
                        using (Graphics g = this.CreateGraphics()) this.PaintSelectCell(g, cell);
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when the pointer enters a different cell. It hides any open tooltip, moves the
        /// highlight, and queries the DayNote table for the new day.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cell cell = this.CellFromPoint(e.Location);
            if (!cell.Equals(SelectCell))
            {
                smileToolTip.Visible = false;
                if (this.DayFromCell(SelectCell) > 0)
                {
                    if (this.DayFromCell(SelectCell) <= DateTime.DaysInMonth(ShowTime.Year, ShowTime.Month))
                    {
                        using (Graphics g = this.CreateGraphics()) this.PaintNormalCell(g, SelectCell);
                    }
                }
                SelectCell = cell;
                if (this.DayFromCell(cell) > 0)
                {
                    if (this.DayFromCell(cell) <= DateTime.DaysInMonth(ShowTime.Year, ShowTime.Month))
                    {
                        using (Graphics g = this.CreateGraphics()) this.PaintSelectCell(g, cell);
                        DateTime dtime = new DateTime(ShowTime.Year, ShowTime.Month, this.DayFromCell(cell));
                       // The date is written as yyyy-MM-dd between # delimiters, matching a date
                       // column named day.
                       string sql = "Select [note] from DayNote where day=#" + dtime.ToString("yyyy-MM-dd") + "#";
                        dt.Clear();
                        // The lookup goes through myDBO.Select, which fills dt. A note is shown
                        // only when that call reports success and returned at least one row, and
                        // only the first column of the first row is used.
                        if (myDBO.Select(sql, ref dt) && dt.Rows.Count>0)
                        {      RectangleF rect=   RectangleFromCell(cell);
                            Point p = new Point((int)(rect.Left + RectangleFromCell(cell).Width / 2), (int)RectangleFromCell(cell).Top);
                            
                            // The point is the top centre of the cell, converted from this
                            // control's coordinates to the form's. That is needed because
                            // SmileCalendar_Load adds the tooltip to the form.
                            smileToolTip.Show(dt.Rows[0][0].ToString(), this.FindForm().PointToClient(PointToScreen(p)));                          
                        }
                    }
                }
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            smileToolTip.Visible = false;
        }
        /// <summary>
        /// A double-click first acts on the selected day. It then separately checks the header hit
        /// zone, so the picker only appears when the pointer is in that strip.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DayFromCell(SelectCell) > 0)
            {
                if (DayFromCell(SelectCell) <= DateTime.DaysInMonth(ShowTime.Year, ShowTime.Month))
                {
                    AddDateNotes ado = new AddDateNotes(new DateTime(ShowTime.Year, ShowTime.Month, DayFromCell(SelectCell)));
                    if (ado.ShowDialog() == DialogResult.OK)
                    {
                        this.Invalidate();                       
                    }
                }
            }
            // The hit zone is just above the weekday bar, from 110 to 20 pixels in from the right
            // edge and 40 pixels tall, which is around where the month number is drawn.
            if (e.X > Width - 110 && e.X < Width - 20)
            {
                if (e.Y > RowHeight * 3 - 40 && e.Y < RowHeight * 3)
                {
                    // Placed 50 pixels further left and 3 pixels lower than in SizeChanged.
                    button1.Location = new Point(Width - 60 - button1.Width, (int)RowHeight * 3 - button1.Height + 3);
                    comboBox1.Location = new Point(Width - 60 - button1.Width - comboBox1.Width, (int)RowHeight * 3 - comboBox1.Height + 3);
                    comboBox2.Location = new Point(Width - 60 - button1.Width - comboBox1.Width- comboBox2.Width, (int)RowHeight * 3 - comboBox2.Height + 3);
                    comboBox1.Text = ShowTime.Month.ToString() + "月";
                    comboBox2.Text = ShowTime.Year.ToString() + "年";
                    comboBox1.Visible = true;
                    comboBox2.Visible = true;
                    button1.Visible = true;
                }
            }
        }
        /// <summary>
        /// Draws straight to the screen through the caller's Graphics, so the highlight lasts only
        /// until the next full OnPaint replaces it with the plain grid.
        /// </summary>
        private void PaintSelectCell(Graphics g, Cell cell)
        {
            int day = DayFromCell(cell);
            RectangleF rect = RectangleFromCell(cell);
            g.FillRectangle(Brushes.SkyBlue, rect);
            g.DrawString(day.ToString(), this.Font, Brushes.WhiteSmoke, rect, stringFormat);
            ChineseCalendarInfo cci = new ChineseCalendarInfo(new DateTime(ShowTime.Year, ShowTime.Month, day));
            // Moves the rectangle to a 30 by 20 box at the bottom right of the cell, where OnPaint
            // draws the lunar text.
            rect.Offset(ColumnWidth - 30, RowHeight - 20);
            rect.Size = new SizeF(30, 20);
            if (Width > 550)
                using (Font lunarFont = new Font("宋体", 9f, FontStyle.Regular))
                    g.DrawString(cci.LunarDayText == "初一" ? (cci.LunarMonthText + "月") : cci.LunarDayText, lunarFont, Brushes.Gray, rect);
        }
        /// <summary>
        /// Restores a cell to its unselected look, using the same layout as PaintSelectCell but
        /// with a white background and gray number.
        /// </summary>
        private void PaintNormalCell(Graphics g, Cell cell)
        {
            int day = DayFromCell(cell);
            RectangleF rect = RectangleFromCell(cell);
            g.FillRectangle(Brushes.White, rect);
            g.DrawString(day.ToString(), this.Font, Brushes.Gray, rect, stringFormat);
            ChineseCalendarInfo cci = new ChineseCalendarInfo(new DateTime(ShowTime.Year, ShowTime.Month, day));
            rect.Offset(ColumnWidth - 30, RowHeight - 20);
            rect.Size = new SizeF(30, 20);
            if (Width > 550)
                using (Font lunarFont = new Font("宋体", 9f, FontStyle.Regular))
                    g.DrawString(cci.LunarDayText == "初一" ? (cci.LunarMonthText + "月") : cci.LunarDayText, lunarFont, Brushes.Gray, rect);
        }
        /// <summary>
        /// Insets the cell by one pixel on each side so the fill leaves the grid lines visible.
        /// Grid row 0 maps to drawing row 4.
        /// </summary>
        public RectangleF RectangleFromCell(Cell cell)
        {
            return new RectangleF(cell.Column * ColumnWidth + 1, (cell.Row + 4) * RowHeight + 1, ColumnWidth - 2, RowHeight - 2);
        }
        /// <summary>
        /// Truncation toward zero would put points in the header or weekday bar (Y between 3 and 4
        /// row heights) into row 0, so any Y above the grid is forced to -1. With RowHeight 40, Y =
        /// 170 gives (170 - 160) / 40 = 0.25, which is row 0, while Y = 150 gives -1.
        /// </summary>
        public Cell CellFromPoint(Point point)
        {
            Cell cell = new Cell();
            cell.Row = (int)((point.Y - RowHeight * 4) / RowHeight);
            cell.Column = (int)(point.X / ColumnWidth);
            if (point.Y < RowHeight * 4) cell.Row = -1;
            return cell;
        }
        /// <summary>
        /// Returns values below 1 or above the month length for blank cells, so callers must
        /// range-check. Example: with firstDay 3, row 0 column 3 gives 1, and row 1 column 0 gives
        /// 5. Row -1 always gives at most 0.
        /// </summary>
        public int DayFromCell(Cell cell)
        {
            return cell.Row * 7 + cell.Column - (int)new DateTime(ShowTime.Year, ShowTime.Month, 1).DayOfWeek + 1;
        }

        public struct Cell
        {
            public int Column;
            public int Row;
        }

        /// <summary>
        /// Puts the tooltip on the parent form so it can cover sibling controls. If the control has
        /// no form yet, FindForm returns null and the resulting exception is swallowed, leaving the
        /// tooltip unhosted.
        /// </summary>
        private void SmileCalendar_Load(object sender, EventArgs e)
        {
            try
            {
                FindForm().Controls.Add(smileToolTip);
            }
            catch  { }
        }

        /// <summary>
        /// Hides the picker, then rebuilds ShowTime from the chosen items by stripping their year
        /// and month suffixes. Any failure, such as no selected item, falls back to the current
        /// date.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            comboBox2.Visible = false;
            comboBox1.Visible = false;
            button1.Visible = false;
            try
            {
                int year = Convert.ToInt32(comboBox2.SelectedItem.ToString().Replace("年", ""));
                int month = Convert.ToInt32(comboBox1.SelectedItem.ToString().Replace("月", ""));
                ShowTime = new DateTime(year, month, 1);
            }
            catch 
            {
                ShowTime = DateTime.Now;
            }
            this.Invalidate();
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new SmileBook.SmileButton();
            this.SuspendLayout();
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBox2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "1960年",
            "1961年",
            "1962年",
            "1963年",
            "1964年",
            "1965年",
            "1966年",
            "1967年",
            "1968年",
            "1969年",
            "1970年",
            "1971年",
            "1972年",
            "1973年",
            "1974年",
            "1975年",
            "1976年",
            "1977年",
            "1978年",
            "1979年",
            "1980年",
            "1981年",
            "1982年",
            "1983年",
            "1984年",
            "1985年",
            "1986年",
            "1987年",
            "1988年",
            "1989年",
            "1990年",
            "1991年",
            "1992年",
            "1993年",
            "1994年",
            "1995年",
            "1996年",
            "1997年",
            "1998年",
            "1999年",
            "2000年",
            "2001年",
            "2002年",
            "2003年",
            "2004年",
            "2005年",
            "2006年",
            "2007年",
            "2008年",
            "2009年",
            "2010年",
            "2011年",
            "2012年",
            "2013年",
            "2014年",
            "2015年",
            "2016年",
            "2017年",
            "2018年",
            "2019年",
            "2020年",
            "2021年",
            "2022年",
            "2023年",
            "2024年",
            "2025年",
            "2026年",
            "2027年",
            "2028年",
            "2029年",
            "2030年",
            "2031年",
            "2032年",
            "2033年",
            "2034年",
            "2035年",
            "2036年",
            "2037年",
            "2038年",
            "2039年",
            "2040年",
            "2041年",
            "2042年",
            "2043年",
            "2044年",
            "2045年",
            "2046年",
            "2047年",
            "2048年",
            "2049年",
            "2050年"});
            this.comboBox2.Location = new System.Drawing.Point(323, 101);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(101, 20);
            this.comboBox2.TabIndex = 1;
            this.comboBox2.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.comboBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "1月",
            "2月",
            "3月",
            "4月",
            "5月",
            "6月",
            "7月",
            "8月",
            "9月",
            "10月",
            "11月",
            "12月"});
            this.comboBox1.Location = new System.Drawing.Point(430, 101);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(62, 20);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.Visible = false;
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.Location = new System.Drawing.Point(498, 101);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(51, 20);
            this.button1.State = SmileBook.SmileButton.ButtonState.Normal;
            this.button1.TabIndex = 2;
            this.button1.Text = "确 定";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // SmileCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "SmileCalendar";
            this.Size = new System.Drawing.Size(563, 377);
            this.Load += new System.EventHandler(this.SmileCalendar_Load);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
