/*
 * Drives the program's borderless frames with synthetic mouse events. The form's protected
 * OnMouseMove, OnMouseDown and OnMouseUp are invoked by reflection, and queued messages are then
 * pumped. The point helpers compute where the control boxes and the search row buttons sit from
 * the form's width. ClosingModals runs an action under a timer that closes, and records, every
 * modal window that the action opens. The tests check moving, edge resizing, the control boxes,
 * menus, the fold and back buttons, and that a tab control with close marks turned off keeps a tab
 * that is clicked near its right end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmileBook;
using Xunit;
using static SmileBook.Tests.Reflect;

namespace SmileBook.Tests
{
    /// <summary>
    /// The program's window frame (SkinForm and the main window's SmileUI_SmileBook), its tab control and small
    /// windows, driven the way a user drives them: mouse presses on the frame go through the form's own handlers.
    /// </summary>
    public class ChromeTests
    {
        // Control boxes hang from the top right: close (39 wide) 8 px from the edge, then maximise and minimise (28 each).
        private static Point CloseBox(Form f) { return new Point(f.Width - 8 - 20, 10); }
        /// <summary>
        /// The 14 is half of a 28-px box, so the point is that box's centre. The minimise and
        /// settings boxes follow to the left, one 28-px step each.
        /// </summary>
        private static Point MaxBox(Form f) { return new Point(f.Width - 8 - 39 - 14, 10); }
        private static Point MinBox(Form f) { return new Point(f.Width - 8 - 39 - 28 - 14, 10); }
        // Search row buttons of the main window: fold at the left, back/forward/search/style at the right.
        private static Point FoldButton(Form f) { return new Point(16, 33); }
        /// <summary>
        /// The right-hand group starts 87 px from the client's right edge, with buttons 21 px
        /// apart: back, forward, search and style. Adding 10 puts the point near a button's centre.
        /// </summary>
        private static Point BackButton(Form f) { return new Point(f.ClientSize.Width - 87 + 10, 33); }
        private static Point StyleButton(Form f) { return new Point(f.ClientSize.Width - 87 + 3 * 21 + 10, 33); }
        private static Point SettingsButton(Form f) { return new Point(f.Width - 8 - 39 - 28 - 28 - 14, 10); }

        /// <summary>
        /// Several passes of DoEvents let BeginInvoke calls, layout and painting queued by one pass
        /// run before the next assertion.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Looks up the exact MouseEventArgs overload on the runtime type, so an override in the
        /// form is the one that runs. Every event is a single left-button press at the given client
        /// point.
        /// </summary>
        private static void Mouse(Control c, string handler, int x, int y)
        {
            c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// The move comes first so that the frame's hover state marks the box under the point
        /// before the press.
        /// </summary>
        private static void Click(Control c, Point p)
        {
            Mouse(c, "OnMouseMove", p.X, p.Y);
            Mouse(c, "OnMouseDown", p.X, p.Y);
            Mouse(c, "OnMouseUp", p.X, p.Y);
            Pump();
        }

        /// <summary>
        /// There is only one move event, from the press point straight to the release point. Frame
        /// handlers must therefore work from the total distance.
        /// </summary>
        private static void Drag(Control c, Point from, Point to)
        {
            Mouse(c, "OnMouseDown", from.X, from.Y);
            Mouse(c, "OnMouseMove", to.X, to.Y);
            Mouse(c, "OnMouseUp", to.X, to.Y);
            Pump();
        }

        /// <summary>
        /// Runs an action that may open modal windows; a timer closes each modal window it finds and records it.
        /// </summary>
        private static List<Form> ClosingModals(Action action)
        {
            List<Form> seen = new List<Form>();
            // This is a WinForms timer, so it ticks inside the modal message loop that ShowDialog
            // runs. Every 100 ms it closes each modal form that is open.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen.Add(f);
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally, so a failing action does not leave the timer closing windows
                // during later tests.
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        private static MainForm OpenMain()
        {
            MainForm main = new MainForm();
            // A fixed start position lets the move and resize tests predict the exact Location.
            main.StartPosition = FormStartPosition.Manual;
            main.Location = new Point(40, 40);
            main.Show();
            Pump();
            return main;
        }

        [Fact]
        public void MainWindow_OpensWithFrameAndSearchRow_AndSearchStyleButtonShowsItsMenu()
        {
            MainForm main = OpenMain();
            try
            {
                TextBox word = Field<TextBox>(main, "tb_word");
                SplitContainer split = Field<SplitContainer>(main, "splitContainer1");
                Assert.Equal(FormBorderStyle.None, main.FormBorderStyle);
                // The search box must sit below the 24-px caption, above the panels, at a fixed
                // size.
                Assert.Equal(new Size(596, 461), main.ClientSize);
                Assert.Same(main, word.Parent);
                Assert.True(word.Bottom <= split.Top && word.Top >= 24, "the search box sits between caption and panels");
                Assert.Equal(new Point(34, 26), word.Location);
                Assert.Equal(473, word.Width);

                // The style button is the fourth of the right-hand group, and clicking it pops up
                // the search-mode menu.
                Click(main, StyleButton(main));
                Assert.True(Field<ContextMenuStrip>(main, "searchContextMenuStrip").Visible);
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void MainWindow_MovesByCaption_ResizesByEdge_AndKeepsSearchBoxWidthToTheRow()
        {
            MainForm main = OpenMain();
            try
            {
                Point start = main.Location;
                // The press at y=10 lands in the caption, so the drag by (30, 25) moves the window
                // by the same amount.
                Drag(main, new Point(100, 10), new Point(130, 35));
                Assert.Equal(new Point(start.X + 30, start.Y + 25), main.Location);

                Size size = main.Size;
                // The press is on the bottom-right corner pixel. The size grows by the drag
                // distance while the location stays put.
                Drag(main, new Point(main.Width - 1, main.Height - 1), new Point(main.Width + 49, main.Height + 39));
                Assert.Equal(new Size(size.Width + 50, size.Height + 40), main.Size);
                Assert.Equal(new Point(start.X + 30, start.Y + 25), main.Location);
                // The search box grows by the same 50 px that the window grew, keeping the buttons
                // at the row's end.
                Assert.Equal(473 + 50, Field<TextBox>(main, "tb_word").Width);

                // Dragging the left edge moves the left side and keeps the right one.
                int right = main.Right;
                Drag(main, new Point(0, 200), new Point(-20, 200));
                Assert.Equal(right, main.Right);
                // The width gains the 20 px that the left edge moved outward, on top of the
                // earlier 50.
                Assert.Equal(size.Width + 70, main.Width);
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void MainWindow_ControlBoxMinimisesMaximisesRestoresAndCloses()
        {
            // Not shown yet: the form keeps the state it asks for itself (Xvfb has no window manager to apply it).
            MainForm main = new MainForm();
            // A second click on the same box restores, because the box's point does not depend on
            // the state.
            Click(main, MaxBox(main));
            Assert.Equal(FormWindowState.Maximized, main.WindowState);
            Click(main, MaxBox(main));
            Assert.Equal(FormWindowState.Normal, main.WindowState);
            Click(main, MinBox(main));
            Assert.Equal(FormWindowState.Minimized, main.WindowState);
            main.WindowState = FormWindowState.Normal;
            // The form is restored by code before being shown, so the close tests start from a
            // normal window.
            main.Show();
            Pump();
            bool closed = false;
            main.FormClosed += delegate { closed = true; };

            // A press on the close box that is released elsewhere does nothing.
            Mouse(main, "OnMouseDown", CloseBox(main).X, CloseBox(main).Y);
            // The close box acts on release, and only when the press and the release are both on
            // it.
            Mouse(main, "OnMouseMove", 100, 200);
            Mouse(main, "OnMouseUp", 100, 200);
            Assert.False(closed);

            Click(main, CloseBox(main));
            Assert.True(closed);
            main.Dispose();
        }

        [Fact]
        public void Dialogs_OpenInTheirFrameAndCloseFromTheCloseBox()
        {
            // Each dialog is built with the arguments its constructor takes. One tree node and an
            // empty string are enough for DecyDoc.
            Form[] dialogs = { new AddDateNotes(DateTime.Today), new Configure(), new DecyDoc(new TreeNode("x"), ""), new AddMail() };
            foreach (Form dialog in dialogs)
            {
                bool closed = false;
                dialog.FormClosed += delegate { closed = true; };
                // Showing and closing are done under ClosingModals, so a message box raised on
                // close is dismissed and recorded instead of blocking.
                List<Form> modals = ClosingModals(delegate
                {
                    dialog.Show();
                    Pump();
                    Assert.Equal(FormBorderStyle.None, dialog.FormBorderStyle);
                    // The client area keeps the 24-px caption and 3-px borders free.
                    Assert.Equal(new Rectangle(3, 24, dialog.ClientSize.Width - 6, dialog.ClientSize.Height - 27), dialog.DisplayRectangle);
                    // A panel that fills the dialog must start inside the caption and border,
                    // which shows the padding is applied.
                    Panel docked = dialog.Controls.OfType<Panel>().FirstOrDefault(p => p.Dock == DockStyle.Fill);
                    if (docked != null)
                    {
                        Assert.Equal(new Point(3, 24), docked.Location);
                    }
                    Click(dialog, CloseBox(dialog));
                });
                Assert.True(closed, dialog.GetType().Name + " closes from its close box");
                // The names and captions of unexpected windows are compared to empty, so a failure
                // lists them.
                Assert.Empty(modals.Select(m => m.GetType().Name + " " + m.Text));
                dialog.Dispose();
            }
            // The add-mail dialog's 取消 button closes it too.
            using (AddMail mail = new AddMail())
            {
                mail.Show();
                // The button's click handler is invoked through reflection; it hides the dialog
                // with a Cancel result.
                Call(Field<SmileButton>(mail, "smileButton2"), "OnClick", EventArgs.Empty);
                Assert.False(mail.Visible);
                Assert.Equal(DialogResult.Cancel, mail.DialogResult);
            }
        }

        [Fact]
        public void Dialog_WithCanResizeFalse_RefusesEdgeResizing_ButMoves()
        {
            Configure dialog = new Configure();
            dialog.StartPosition = FormStartPosition.Manual;
            dialog.Location = new Point(50, 50);
            dialog.Show();
            Pump();
            try
            {
                Size size = dialog.Size;
                // Both a corner drag and a left-edge drag are tried. Neither may change the size,
                // and the left drag must not shift the window either.
                Drag(dialog, new Point(dialog.Width - 1, dialog.Height - 1), new Point(dialog.Width + 60, dialog.Height + 60));
                Drag(dialog, new Point(0, 100), new Point(-40, 100));
                Assert.Equal(size, dialog.Size);
                Assert.Equal(new Point(50, 50), dialog.Location);

                // A caption drag by (10, 10) still moves the window.
                Drag(dialog, new Point(60, 12), new Point(70, 22));
                Assert.Equal(new Point(60, 60), dialog.Location);
            }
            finally
            {
                dialog.Dispose();
            }
        }

        [Fact]
        public void SettingsButton_ShowsConfigureMenu_WhoseEntriesOpenSettingsAndAbout()
        {
            MainForm main = OpenMain();
            try
            {
                Click(main, SettingsButton(main));
                ContextMenuStrip menu = Field<ContextMenuStrip>(main, "configureContextMenuStrip");
                Assert.True(menu.Visible);
                // The menu is closed first, so that the menu item clicks below do not run against
                // an open popup.
                menu.Close();

                List<Form> opened = ClosingModals(() => Field<ToolStripMenuItem>(main, "设置ToolStripMenuItem").PerformClick());
                opened.AddRange(ClosingModals(() => Field<ToolStripMenuItem>(main, "关于ToolStripMenuItem").PerformClick()));
                // Each entry opens exactly one modal window of the expected type, in click order.
                Assert.Equal(new[] { typeof(Configure), typeof(AboutForm) }, opened.Select(f => f.GetType()).ToArray());
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void FoldButton_FoldsAndUnfoldsTheLeftPanel()
        {
            MainForm main = OpenMain();
            try
            {
                SplitContainer split = Field<SplitContainer>(main, "splitContainer1");
                // Only the toggle is checked, so the test does not depend on which state the panel
                // starts in.
                bool before = split.Panel1Collapsed;
                Click(main, FoldButton(main));
                Assert.Equal(!before, split.Panel1Collapsed);
                Click(main, FoldButton(main));
                Assert.Equal(before, split.Panel1Collapsed);
            }
            finally
            {
                main.Dispose();
            }
        }

        [Fact]
        public void BackButton_RaisesItsEventOnlyWhenEnabled()
        {
            // The bare frame is used, so the event can be counted without the main window's
            // handlers.
            SmileUI_SmileBook frame = new SmileUI_SmileBook();
            frame.Show();
            Pump();
            int clicks = 0;
            frame.LastPage_Click += delegate { clicks++; };
            Click(frame, BackButton(frame));
            Assert.Equal(0, clicks);
            // While LastPageEnable is false, a click on the back button raises nothing.
            frame.LastPageEnable = true;
            Click(frame, BackButton(frame));
            Assert.Equal(1, clicks);
            frame.Dispose();
        }

        [Fact]
        public void FlatTabControl_WithoutCloseMarks_KeepsAClickedTab()
        {
            Form form = new Form();
            FlatTabControl tabs = new FlatTabControl { Dock = DockStyle.Fill, ShowCloseButton = false };
            tabs.TabPages.Add("a", "第一页");
            tabs.TabPages.Add("b", "第二页");
            form.Controls.Add(tabs);
            form.Show();
            Pump();
            // The click is aimed 10 px in from the second tab's right edge, where a close mark
            // would sit. With close marks off, the tab must stay.
            Rectangle second = tabs.GetTabRect(1);
            Click(tabs, new Point(second.Right - 10, second.Top + second.Height / 2));
            Assert.Equal(2, tabs.TabCount);
            form.Dispose();
        }
    }
}
