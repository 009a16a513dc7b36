/*
 * Checks the month calendar control and its lunar-date helper through a subclass that exposes the
 * protected paint and mouse handlers. ShownCalendar puts a 600×400 calendar on a shown form and
 * paints it once before any mouse event is sent. DayCenter turns a day number into a point in that
 * layout, which the hover and double-click tests then aim at. Note tests open the shared myDBO
 * connection and write to the DayNote table on days in 2031, deleting those rows before and after
 * use. Test runs are serialised because that connection and the open-form list are shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmileBook;
using Xunit;
using static SmileBook.Tests.Reflect;

namespace SmileBook.Tests
{
    public class CalendarTests
    {
        /// <summary>The calendar as MainForm holds it, with its mouse and paint entry points reachable.</summary>
        class Calendar : SmileCalendar
        {
            /// <summary>
            /// OnPaint and the mouse handlers are protected, so these wrappers build the event
            /// arguments a real paint, mouse move or two-click left double-click would carry.
            /// </summary>
            public void PaintTo(Graphics g) { OnPaint(new PaintEventArgs(g, ClientRectangle)); }
            public void MouseOver(Point p) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0)); }
            public void DoubleClickAt(Point p) { OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, p.X, p.Y, 0)); }

            /// <summary>The centre of the day's cell, laid out as OnPaint lays it out.</summary>
            public Point DayCenter(int day)
            {
                // The cells are Width/7 wide and Height/10 tall, and the day grid starts at row 4.
                // Example: if the month starts on a Wednesday (DayOfWeek 3), day 15 gives num 17,
                // which is column 3, row 2. At 600×400 the centre is then (300, 260).
                int num = day + (int)new DateTime(ShowTime.Year, ShowTime.Month, 1).DayOfWeek - 1;
                return new Point((int)(Width / 7f * (num % 7 + 0.5f)), (int)(Height / 10f * (num / 7 + 4.5f)));
            }
        }

        /// <summary>
        /// Sizes both the form and the calendar so that DayCenter's arithmetic matches what the
        /// control lays out. The month is set before the form is shown, and the calendar is painted
        /// once into a bitmap so that OnPaint has run before any mouse event arrives.
        /// </summary>
        static Calendar ShownCalendar(Form form, DateTime month)
        {
            Calendar cal = new Calendar();
            cal.Size = new Size(600, 400);
            form.ClientSize = new Size(600, 400);
            form.Controls.Add(cal);
            cal.ShowTime = month;
            form.Show();
            Application.DoEvents();
            using (Bitmap b = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(b))
                cal.PaintTo(g);
            return cal;
        }

        /// <summary>
        /// Joins the month text, which can carry a leap prefix, and the day text in the same way
        /// the printed dates below are written.
        /// </summary>
        static string Lunar(int y, int m, int d)
        {
            ChineseCalendarInfo cci = new ChineseCalendarInfo(new DateTime(y, m, d));
            return cci.LunarMonthText + "月" + cci.LunarDayText;
        }

        [Fact]
        public void LunarDatesMatchThePrintedCalendar()
        {
            Assert.Equal("正月初一", Lunar(2024, 2, 10));   // 春节
            Assert.Equal("腊月三十", Lunar(2024, 2, 9));    // 除夕
            Assert.Equal("正月十五", Lunar(2024, 2, 24));   // 元宵
            Assert.Equal("正月初十", Lunar(2024, 2, 19));
            Assert.Equal("正月二十", Lunar(2024, 2, 29));
            // Day twenty is spelled 二十 but day twenty-nine is spelled 廿九, so both spellings are
            // checked.
            Assert.Equal("正月廿九", Lunar(2024, 3, 9));
            Assert.Equal("八月十五", Lunar(2023, 9, 29));   // 中秋
            Assert.Equal("冬月初一", Lunar(2023, 12, 13));
        }

        [Fact]
        public void LeapMonthsAreNamedAndShiftTheMonthsAfterThem()
        {
            // In 2023 the second lunar month has 30 days and is followed by a leap second month.
            // The month after that is still called 三月.
            Assert.Equal("二月三十", Lunar(2023, 3, 21));
            Assert.Equal("闰二月初一", Lunar(2023, 3, 22));
            Assert.Equal("三月初一", Lunar(2023, 4, 20));
            Assert.Equal("闰四月初一", Lunar(2020, 5, 23));
            Assert.Equal("五月初一", Lunar(2020, 6, 21));
        }

        /// <summary>Today is framed in Firebrick; the lunar date fills each cell's bottom-right corner only above 550 px.</summary>
        [Fact]
        public void MonthShowsLunarDatesWhenWideAndFramesToday()
        {
            DateTime now = DateTime.Now;
            // Picks a day other than today, so that today's Firebrick frame cannot ink the corner
            // that is checked for lunar text.
            int other = now.Day == 1 ? 2 : 1;
            foreach (int width in new[] { 600, 540 })
            {
                Calendar cal = new Calendar { Size = new Size(width, 400) };
                using (Bitmap b = new Bitmap(width, 400))
                {
                    using (Graphics g = Graphics.FromImage(b))
                        cal.PaintTo(g);
                    // The row height is 400/10. Both widths are painted without a form, straight
                    // from the control's own size.
                    float cw = width / 7f, rh = 40f;
                    int num = now.Day + (int)new DateTime(now.Year, now.Month, 1).DayOfWeek - 1;
                    // The x value is the column centre and the y value is the top edge of today's
                    // cell. Three pixel rows around that edge are searched for the frame colour.
                    int x = (int)(cw * (num % 7 + 0.5f)), y = (int)(rh * (num / 7 + 4));
                    Assert.Contains(Enumerable.Range(y - 1, 3), yy => b.GetPixel(x, yy).ToArgb() == Color.Firebrick.ToArgb());

                    num = other + (int)new DateTime(now.Year, now.Month, 1).DayOfWeek - 1;
                    // This is the bottom-right corner of the other day's cell, 30 px in from the
                    // right and 20 px up from the bottom. Only the inner 24×14 px area is scanned,
                    // so the cell borders do not count as ink.
                    int bx = (int)(cw * (num % 7 + 1)) - 30, by = (int)(rh * (num / 7 + 5)) - 20;
                    bool inked = false;
                    for (int i = bx + 3; i < bx + 27; i++)
                        for (int j = by + 3; j < by + 17; j++)
                            inked |= b.GetPixel(i, j).ToArgb() != Color.White.ToArgb();
                    // At 600 px the corner must carry the lunar date, and at 540 px it must stay
                    // white.
                    Assert.Equal(width > 550, inked);
                }
                cal.Dispose();
            }
        }

        [Fact]
        public void HoveringADayWithANoteShowsIt()
        {
            DateTime day = new DateTime(2031, 7, 15);
            myDBO.OpenConn(true);
            // Access-style #date# literals are used. The row is cleared first so that an earlier
            // failed run cannot leave a second note on the same day.
            myDBO.Delete("Delete From [DayNote]  Where day=#2031-07-15#");
            myDBO.Insert("Insert into [DayNote] ([day],[note]) values (#2031-07-15#,'交房租')");
            using (Form form = new Form())
            {
                Calendar cal = ShownCalendar(form, day);
                SmileToolTip tip = Field<SmileToolTip>(cal, "smileToolTip");
                // The note tooltip appears over the day that has a note and hides again when the
                // pointer moves to a day without one.
                cal.MouseOver(cal.DayCenter(15));
                Assert.True(tip.Visible);
                cal.MouseOver(cal.DayCenter(16));
                Assert.False(tip.Visible);
            }
            myDBO.Delete("Delete From [DayNote]  Where day=#2031-07-15#");
        }

        /// <summary>
        /// Double-clicks the day and, in the note window that opens, types the text and closes it.
        /// A message box that follows (the note was not saved) is closed too, so the test fails
        /// on its asserts instead of waiting.
        /// </summary>
        static void WriteNoteByDoubleClick(Calendar cal, int day, string text)
        {
            Timer timer = new Timer { Interval = 50 };
            // The calendar's own form is pre-listed, so the timer never closes the host form.
            List<Form> closed = new List<Form> { cal.FindForm() };
            // The WinForms timer keeps ticking inside the modal loop that the double-click starts.
            // Each visible form is handled once: the note window gets the text, and every form is
            // closed.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (closed.Contains(f) || !f.Visible) continue;
                    closed.Add(f);
                    if (f is AddDateNotes)
                        Field<RichTextBox>(f, "richTextBox1").Text = text;
                    // Closed after the tick returns: a message box shown while closing would
                    // otherwise hold the timer.
                    f.BeginInvoke((Action)f.Close);
                }
            };
            timer.Start();
            // The move comes first so that the calendar knows which day is under the pointer
            // before the double-click.
            cal.MouseOver(cal.DayCenter(day));
            cal.DoubleClickAt(cal.DayCenter(day));
            // Disposed only after the double-click returns, which means the note window and any
            // message box have already been closed.
            timer.Dispose();
        }

        [Fact]
        public void DoubleClickedDayNoteIsWrittenChangedAndDeleted()
        {
            // Each round reads back the row stored for that day.
            string sql = "Select [note] from DayNote where day=#2031-08-20#";
            myDBO.OpenConn(true);
            myDBO.Delete("Delete From [DayNote]  Where day=#2031-08-20#");
            using (Form form = new Form())
            {
                Calendar cal = ShownCalendar(form, new DateTime(2031, 8, 1));
                DataTable dt = new DataTable();

                // The apostrophes check that quotes in a note reach the database unchanged.
                WriteNoteByDoubleClick(cal, 20, "看牙医 '十点'");
                Assert.True(myDBO.Select(sql, ref dt));
                Assert.Equal("看牙医 '十点'", dt.Rows[0][0].ToString());

                WriteNoteByDoubleClick(cal, 20, "看牙医改到下午");
                dt = new DataTable();
                myDBO.Select(sql, ref dt);
                Assert.Equal("看牙医改到下午", dt.Rows[0][0].ToString());

                // An empty note removes the day's row instead of storing an empty string.
                WriteNoteByDoubleClick(cal, 20, "");
                dt = new DataTable();
                myDBO.Select(sql, ref dt);
                Assert.Equal(0, dt.Rows.Count);
            }
        }

        [Fact]
        public void YearAndMonthPickerShowsAnotherMonth()
        {
            using (Form form = new Form())
            {
                Calendar cal = ShownCalendar(form, DateTime.Now);
                ComboBox years = Field<ComboBox>(cal, "comboBox2"), months = Field<ComboBox>(cal, "comboBox1");
                // This point is the centre of the third 40-px band (row 2.5), near the right edge.
                // A double-click there opens the year and month pickers.
                Point band = new Point(cal.Width - 60, 120 - 20);
                cal.MouseOver(band);
                cal.DoubleClickAt(band);
                Assert.True(years.Visible && months.Visible);
                Assert.Equal(DateTime.Now.Year + "年", years.Text);

                // Items are chosen as the combo boxes list them, with the 年 and 月 suffixes.
                years.SelectedItem = "2023年";
                months.SelectedItem = "3月";
                Call(cal, "button1_Click", cal, EventArgs.Empty);
                Assert.Equal(new DateTime(2023, 3, 1), cal.ShowTime);
                Assert.False(years.Visible);

                // Nothing chosen: back to the current month.
                years.SelectedIndex = -1;
                Call(cal, "button1_Click", cal, EventArgs.Empty);
                // With no year chosen, ShowTime falls back to the current date, so only the date
                // part is compared.
                Assert.Equal(DateTime.Now.Date, cal.ShowTime.Date);
            }
        }
    }
}
