/*
 * Drives MainForm's tabbed editors on a shown form. Documents are added straight to
 * Kernel.Documents with a root node in the tree, opened by invoking the tree's click handler, and
 * edited or saved through each editor's own context menu. Message boxes and the capture dialog are
 * modal, so timers started before the blocking call answer them from within its message loop.
 * Dispose stops every timer and marks each document closed, because the collection outlives the
 * form. Stored text is re-read with a new Document, and some checks allow for Mono's RichTextBox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmileBook;
using SmileScreenShot;
using Xunit;
using static SmileBook.Tests.Reflect;

namespace SmileBook.Tests
{
    /// <summary>
    /// The tabs of MainForm (MutiWebbrowser), their editors, the formatting toolbar and closing
    /// with edited documents, driven as a user would: clicks in the tree and on menu items.
    /// </summary>
    public class TabsTests : IDisposable
    {
        /// <summary>
        /// Static, so node names stay unique across all test instances in one run, even within the
        /// same millisecond.
        /// </summary>
        private static int seq;
        private readonly MainForm form;
        /// <summary>
        /// Timers made by Answer, stopped in Dispose so none fires into a later test.
        /// </summary>
        private readonly List<Timer> timers = new List<Timer>();

        public TabsTests()
        {
            form = new MainForm();
            // The form is shown and the message queue pumped once, so handles and layout exist
            // before clicks are simulated.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            timers.ForEach(t => t.Stop());
            for (int i = 0; i < Kernel.Documents.Count; i++)
                Kernel.Documents[i].IsOpen = false;
            form.Dispose();
        }

        // ---- helpers ----

        /// <summary>A stored document with its node in the tree.</summary>
        private TreeNode NewNode(DocumentType type, string content)
        {
            // The time to the millisecond plus the counter, e.g. "tabs" + "143005123" + "7".
            string name = "tabs" + DateTime.Now.ToString("HHmmssfff") + (++seq);
            Document doc = new Document(name, "文档" + seq, type, content, -1, "");
            Kernel.Documents.Add(doc);
            TreeNode node = new TreeNode(doc.Text);
            node.Name = name;
            // The node starts with the document's own icon, which the first test expects back once
            // the tab closes.
            node.ImageIndex = doc.IconId;
            Field<SmileTreeView>(form, "smileTreeView1").Nodes.Add(node);
            return node;
        }

        private void Click(TreeNode node)
        {
            // A single left click on the node, then a pump of the queue so the tab is built before
            // the test looks at it.
            Call(form, "smileTreeView1_NodeMouseClick", Field<SmileTreeView>(form, "smileTreeView1"), new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
            Application.DoEvents();
        }

        /// <summary>Opens the editor's own context menu and clicks its edit/save item.</summary>
        private void EditOrSave()
        {
            Control editor = form.mutiWebbrowser1.SelectedControl;
            // The code and English editors wrap a RichTextBox, and the edit item is in that box's
            // menu. The other editors carry the menu themselves.
            ContextMenuStrip menu = editor is CodeRichTextBox || editor is EnglishRichTextBox
                ? Field<RichTextBox>(editor, "richTextBox1").ContextMenuStrip : editor.ContextMenuStrip;
            // OnOpening is raised by hand because the menu is never shown. The item whose name
            // starts with 编辑 is clicked; the tests use it both to start editing and to save.
            Call(menu, "OnOpening", new System.ComponentModel.CancelEventArgs());
            menu.Items.Cast<ToolStripItem>().First(i => i.Name.StartsWith("编辑")).PerformClick();
            Application.DoEvents();
        }

        private static RichTextBox Inner(Control editor)
        {
            // A RichTextBox document is the box itself; the code and English editors hold theirs
            // as richTextBox1.
            return editor is RichTextBox ? (RichTextBox)editor : Field<RichTextBox>(editor, "richTextBox1");
        }

        private static string PlainText(string rtf)
        {
            // A throwaway RichTextBox turns stored RTF into plain text for comparison.
            using (RichTextBox box = new RichTextBox())
            {
                box.Rtf = rtf;
                return box.Text;
            }
        }

        /// <summary>A left-button drag over the capture dialog: the pointer rests at the start (which picks a handle), presses, moves and lets go.</summary>
        private static void Drag(Form shot, Point from, Point to)
        {
            // Each step is a separate call to a protected handler, in the order the mouse events
            // would arrive.
            Call(shot, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, from.X, from.Y, 0));
            Call(shot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Call(shot, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Call(shot, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        /// <summary>Answers the message boxes (Mono shows them as modal forms) in turn.</summary>
        private Func<int> Answer(params DialogResult[] results)
        {
            // The counter is shared by the tick handler and the returned function, so the test can
            // read how many boxes have been answered.
            int answered = 0;
            Timer timer = new Timer { Interval = 200 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                // Every 200 ms the timer looks for an open modal form. Setting its DialogResult
                // closes it, and ShowDialog returns that answer. A tick with no box waiting does
                // nothing, and the timer stops after the last planned answer.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box == null)
                    return;
                box.DialogResult = results[answered];
                if (++answered == results.Length)
                    timer.Stop();
            };
            timer.Start();
            return () => answered;
        }

        // ---- jobs ----

        [Fact]
        public void EachKindOpensOnceByClickAndClosingRestoresIconAndCalendar()
        {
            // Each document kind paired with the editor type its tab should hold; Mail opens in a
            // browser like a web document.
            var kinds = new[] {
                Tuple.Create(DocumentType.TextBox, typeof(TextBox)), Tuple.Create(DocumentType.CodeTextBox, typeof(CodeRichTextBox)),
                Tuple.Create(DocumentType.EnglishTextBox, typeof(EnglishRichTextBox)), Tuple.Create(DocumentType.RichTextBox, typeof(RichTextBox)),
                Tuple.Create(DocumentType.WebBrowser, typeof(WebBrowser)), Tuple.Create(DocumentType.Mail, typeof(WebBrowser)) };
            MutiWebbrowser tabs = form.mutiWebbrowser1;
            foreach (var kind in kinds)
            {
                TreeNode node = NewNode(kind.Item1, "");
                Click(node);
                // The second click must select the existing tab rather than add another one.
                Click(node);
                Assert.Equal(1, tabs.flatTabControl1.TabPages.Cast<TabPage>().Count(p => p.Name == "TabPage" + node.Name));
                Assert.Equal("TabPage" + node.Name, tabs.SelectedTabPage.Name);
                Assert.IsType(kind.Item2, tabs.SelectedControl);
                // While a document is open its node's image index is 9, whatever the kind. Closing
                // the tab restores the document's own IconId.
                Assert.Equal(9, node.ImageIndex);
                Assert.True(Kernel.Documents[node.Name].IsOpen);
                // The calendar is hidden while a tab is open and visible again once the last tab
                // closes.
                Assert.False(Field<SmileCalendar>(form, "smileCalendar1").Visible);

                // RemoveTabPage takes the tab's name, "TabPage" plus the node name.
                tabs.RemoveTabPage("TabPage" + node.Name);
                Application.DoEvents();
                Assert.Equal(Kernel.Documents[node.Name].IconId, node.ImageIndex);
                Assert.False(Kernel.Documents[node.Name].IsOpen);
                Assert.Equal(0, tabs.TabPagesCount);
                Assert.True(Field<SmileCalendar>(form, "smileCalendar1").Visible);
            }
        }

        [Theory]
        [InlineData(DocumentType.TextBox)]
        [InlineData(DocumentType.CodeTextBox)]
        [InlineData(DocumentType.EnglishTextBox)]
        [InlineData(DocumentType.RichTextBox)]
        public void EditedDocumentIsSavedAndReopensWithItsText(DocumentType type)
        {
            TreeNode node = NewNode(type, "");
            Click(node);
            // The first EditOrSave starts editing; the second saves and leaves editing.
            EditOrSave();
            Assert.True(Kernel.Documents[node.Name].IsEdit);
            Control editor = form.mutiWebbrowser1.SelectedControl;
            // A TextBox holds text directly. The other kinds are set through their RichTextBox, so
            // what they store is RTF.
            if (editor is TextBox)
                editor.Text = "saved text";
            else
                Inner(editor).Text = "saved text";
            EditOrSave();
            Assert.False(Kernel.Documents[node.Name].IsEdit);

            // After a restart the document is read from the database again.
            string stored = new Document(node.Name).DocumentText;
            // Only TextBox stores plain text. RTF kinds are converted back, and trailing newlines
            // are ignored.
            Assert.Equal("saved text", type == DocumentType.TextBox ? stored : PlainText(stored).TrimEnd('\n'));

            // Closing the tab and clicking again builds the editor anew from the stored text.
            form.mutiWebbrowser1.RemoveTabPage("TabPage" + node.Name);
            Click(node);
            string shown = form.mutiWebbrowser1.SelectedControl is TextBox ? form.mutiWebbrowser1.SelectedControl.Text : Inner(form.mutiWebbrowser1.SelectedControl).Text;
            Assert.Equal("saved text", shown.TrimEnd('\n'));
        }

        [Fact]
        public void CodeDocumentNumbersItsLines()
        {
            Click(NewNode(DocumentType.CodeTextBox, "a\nb\nc"));
            // lbNumber shows the line numbers separated by spaces; three lines start it with 1 2
            // 3.
            string numbers = Field<SmileLabel>(form.mutiWebbrowser1.SelectedControl, "lbNumber").Text;
            Assert.Equal(new[] { "1", "2", "3" }, numbers.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(3));
        }

        [Fact]
        public void HighlightMenuColoursCSharpKeywords()
        {
            Click(NewNode(DocumentType.CodeTextBox, "x public class A { }"));
            CodeRichTextBox code = (CodeRichTextBox)form.mutiWebbrowser1.SelectedControl;
            // After cToolStripMenuItem, "public" (offsets 2 to 7) must be blue, while offset 16,
            // the space after A, must not be.
            Field<ToolStripMenuItem>(code, "cToolStripMenuItem").PerformClick();
            RichTextBox box = Inner(code);
            box.Select(2, 6);
            Assert.Equal(Color.Blue.ToArgb(), box.SelectionColor.ToArgb());
            box.Select(16, 1);
            Assert.NotEqual(Color.Blue.ToArgb(), box.SelectionColor.ToArgb());
        }

        [Fact]
        public void EnglishDocumentSuggestsDictionaryWords()
        {
            Click(NewNode(DocumentType.EnglishTextBox, ""));
            EditOrSave();
            Control editor = form.mutiWebbrowser1.SelectedControl;
            RichTextBox box = Inner(editor);
            // Typed in the middle of the text: the word before the caret is looked up and replaced.
            box.Text = "see  end";
            box.Select(4, 0);
            // Inserting "the" there stands for typing it. The preview list then opens, and every
            // entry must start with "the".
            box.SelectedText = "the";
            ListView suggestions = Field<ListView>(editor, "previewWord");
            Assert.True(suggestions.Visible);
            Assert.All(suggestions.Items.Cast<ListViewItem>(), i => Assert.StartsWith("the", i.Text, StringComparison.OrdinalIgnoreCase));
            string chosen = suggestions.SelectedItems[0].Text;
            // Space accepts the selected suggestion, which replaces the typed "the" while one
            // space stays on each side.
            Call(editor, "richTextBox1_KeyDown", box, new KeyEventArgs(Keys.Space));
            Assert.Equal("see " + chosen + " end", box.Text);
        }

        [Theory]
        [InlineData(DocumentType.CodeTextBox)]
        [InlineData(DocumentType.EnglishTextBox)]
        public void SearchThisPageFindsTheWordAgainAndAgainAndKeepsTheSelectionOnAMiss(DocumentType type)
        {
            Click(NewNode(type, "foo bar foo"));
            // In search-this-page mode, each Search click finds the next match after the current
            // selection: 0 and then 8 in "foo bar foo".
            Field<ToolStripMenuItem>(form, "搜索本页面ToolStripMenuItem").PerformClick();
            Field<TextBox>(form, "tb_word").Text = "foo";
            RichTextBox box = Inner(form.mutiWebbrowser1.SelectedControl);
            Call(form, "MainForm_Search_Click", form, EventArgs.Empty);
            Assert.Equal(0, box.SelectionStart);
            Call(form, "MainForm_Search_Click", form, EventArgs.Empty);
            Assert.Equal(8, box.SelectionStart);
            Assert.Equal(3, box.SelectionLength);

            // A word the page does not hold leaves the selection where it was.
            Field<TextBox>(form, "tb_word").Text = "absent";
            Call(form, "MainForm_Search_Click", form, EventArgs.Empty);
            Assert.Equal(8, box.SelectionStart);
        }

        [Fact]
        public void ToolbarFormatsTheRtfDocumentWhileItIsEdited()
        {
            Click(NewNode(DocumentType.RichTextBox, "formatted text"));
            EditOrSave();
            ToolsBar bar = form.toolsBar1;
            Assert.True(bar.Visible);
            RichTextBox box = (RichTextBox)form.mutiWebbrowser1.SelectedControl;
            // Each button is applied to "formatted" (the first 9 characters) with a fresh
            // selection; only the strike-out, applied last, is checked.
            foreach (string button in new[] { "btnBold", "btnItalic", "btnUnderLine", "btnRemoveLine" })
            {
                box.Select(0, 9);
                Field<ToolStripButton>(bar, button).PerformClick();
            }
            box.Select(0, 9);
            Assert.True(box.SelectionFont.Strikeout);
            // A selection over two fonts takes the style as a whole.
            box.Select(0, 14);
            Field<ToolStripButton>(bar, "btnBold").PerformClick();
            Assert.True(box.SelectionFont.Bold);
            Field<ToolStripSplitButton>(bar, "btnFontColor").PerformButtonClick();
            // The button part of btnFontColor applies the document's ForeColor. The document key
            // is the tab name with its 7-character "TabPage" prefix cut off.
            Assert.Equal(Kernel.Documents[form.mutiWebbrowser1.SelectedTabPage.Name.Substring(7)].ForeColor.ToArgb(), box.SelectionColor.ToArgb());
            Field<ToolStripButton>(bar, "btnAlignCenter").PerformClick();
            Assert.Equal(HorizontalAlignment.Center, box.SelectionAlignment);
            // Mono's RichTextBox keeps no bullets, so only the click is made here.
            Field<ToolStripButton>(bar, "btnItemSign").PerformClick();
            // Numbering keeps the text and numbers each paragraph the selection touches.
            box.Select(14, 0);
            // 14 is the text's length, so a second paragraph is added at the end. The selection
            // from 3 for 15 characters then reaches into both paragraphs.
            box.SelectedText = "\nsecond";
            box.Select(3, 15);
            Field<ToolStripButton>(bar, "btnNumberSign").PerformClick();
            Assert.StartsWith("1. formatted text\n2. second", box.Text);

            // Saving from the toolbar ends editing and hides it.
            Field<ToolStripButton>(bar, "btnSave").PerformClick();
            Application.DoEvents();
            // Saving from the toolbar also hides the toolbar and leaves the box read-only again.
            Assert.False(form.toolsBar1.Visible);
            Assert.True(box.ReadOnly);
        }

        [Fact]
        public void ToolbarInsertsAScreenshotThroughTheCaptureDialog()
        {
            Click(NewNode(DocumentType.RichTextBox, ""));
            EditOrSave();
            string saved = null;
            // The capture dialog is modal, so this timer, started before the click, works the
            // dialog from within its loop and stops as soon as it finds it.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form shot = Application.OpenForms.OfType<ScreenShot>().FirstOrDefault();
                if (shot == null)
                    return;
                timer.Stop();
                // The user's drag up and left over the screen selects the rectangle between its ends.
                Drag(shot, new Point(50, 40), new Point(10, 10));
                // A drag from (50,40) to (10,10) gives the rectangle with top-left (10,10) and
                // size 40×30.
                Assert.Equal(new Rectangle(10, 10, 40, 30), Field<Rectangle>(shot, "selectedRect"));
                // A line and an arrow drawn in it, the selection then dragged larger by its corner and that undone, then the Save item.
                var history = Field<List<History>>(shot, "history");
                history.Add(new History(OrderName.Line, new LineHistory(new Pen(Color.Red, 5), new Point(10, 20), new Point(50, 20))));
                history.Add(new History(OrderName.Arrow, new ArrowHistory(new Pen(Color.Red, 5), new Point(10, 30), new Point(50, 30))));
                // historyIndex is set to the count, so both added marks count as applied.
                Set(shot, "historyIndex", history.Count);
                // The corner drag to (70,60) grows the selection. The undo that follows must
                // restore 40×30 and keep the marks, as the saved image shows.
                Drag(shot, new Point(50, 40), new Point(70, 60));
                Call(shot, "UndoToolStripMenuItem_Click", shot, EventArgs.Empty);
                // The path is read before Save, to find the file the dialog writes.
                saved = Field<string>(shot, "SaveImagePath");
                Call(shot, "SaveToolStripMenuItem_Click", shot, EventArgs.Empty);
            };
            timer.Start();
            // This blocks until the timer's Save closes the dialog.
            Field<ToolStripButton>(form.toolsBar1, "btnInsertScreenShot").PerformClick();

            Assert.True(File.Exists(saved));
            using (Bitmap image = new Bitmap(saved))
            {
                Assert.Equal(new Size(40, 30), image.Size);
                // The line and the arrow, shifted by the selection's corner, are in the saved capture.
                foreach (Color c in new[] { image.GetPixel(20, 10), image.GetPixel(20, 20) })
                    Assert.True(c.R > 200 && c.G < 80 && c.B < 80, c.ToString());
            }
            // Mono's RichTextBox (and its clipboard) take no pictures; Windows' shows it in the RTF.
            if (Type.GetType("Mono.Runtime") == null)
                Assert.Contains("\\pict", ((RichTextBox)form.mutiWebbrowser1.SelectedControl).Rtf);
        }

        [Fact]
        public void CaptureDialogErasesAppliedMarksOnlyTakesTextBesideTheSelectionAndSaves()
        {
            // Without a preset path an empty selection only asks whether to quit, and a selection opens the save dialog (cancelled: asked again).
            using (ScreenShot shot = new ScreenShot())
            {
                // Three answers for three boxes: No to quitting on the empty selection, Cancel on
                // the save dialog, then No to quitting again. So one box is answered before the
                // drag and three after.
                Func<int> answered = Answer(DialogResult.No, DialogResult.Cancel, DialogResult.No);
                Call(shot, "SaveToolStripMenuItem_Click", shot, EventArgs.Empty);
                Assert.Equal(1, answered());
                Drag(shot, new Point(10, 10), new Point(50, 40));
                Call(shot, "SaveToolStripMenuItem_Click", shot, EventArgs.Empty);
                Assert.Equal(3, answered());
            }
            // A time-stamped file in the temp folder, deleted at the end.
            string path = Path.Combine(Path.GetTempPath(), "capture" + DateTime.Now.ToString("HHmmssfff") + ".JPG");
            using (ScreenShot shot = new ScreenShot(path))
            {
                var history = Field<List<History>>(shot, "history");
                Drag(shot, new Point(10, 10), new Point(50, 40));
                // Two rectangles over (22,22), the second undone: the eraser there takes the first and keeps the second for redo.
                Call(shot, "矩形ToolStripMenuItem_Click", shot, EventArgs.Empty);
                Drag(shot, new Point(15, 15), new Point(25, 25));
                Drag(shot, new Point(20, 20), new Point(30, 30));
                Call(shot, "UndoToolStripMenuItem_Click", shot, EventArgs.Empty);
                Call(shot, "橡皮刷ToolStripMenuItem_Click", shot, EventArgs.Empty);
                // A zero-length drag at (22,22) is one eraser click. The last entry must be the
                // undone second rectangle, and historyIndex = Count − 1 keeps it outside the
                // applied marks.
                Drag(shot, new Point(22, 22), new Point(22, 22));
                Assert.Equal(new Rectangle(20, 20, 10, 10), ((RectangleHistory)history.Last().Data).Rectangle);
                Assert.Equal(history.Count - 1, Field<int>(shot, "historyIndex"));
                // The text tool dragged from right of the selection opens its box there.
                Call(shot, "文字ToolStripMenuItem_Click", shot, EventArgs.Empty);
                Drag(shot, new Point(60, 20), new Point(100, 40));
                // Activated is raised by hand before history is read. The last entry must then be
                // a text mark at the drag's start, (60,20), right of the selection that ends at
                // x=50.
                Call(shot, "ScreenShot_Activated", shot, EventArgs.Empty);
                Assert.Equal(new Point(60, 20), ((TextHistory)history.Last().Data).Point);
                // The preset path's upper-case .JPG extension finds the JPEG encoder (a failed save shows its error in a box).
                Answer(DialogResult.OK);
                Call(shot, "SaveToolStripMenuItem_Click", shot, EventArgs.Empty);
            }
            using (Bitmap image = new Bitmap(path))
                Assert.Equal(new Size(40, 30), image.Size);
            File.Delete(path);
        }

        [Fact]
        public void ClosingAsksForEditedDocumentsAndYesSavesNoDiscards()
        {
            TreeNode yes = NewNode(DocumentType.TextBox, "old");
            TreeNode no = NewNode(DocumentType.TextBox, "old");
            foreach (TreeNode node in new[] { yes, no })
            {
                Click(node);
                EditOrSave();
                form.mutiWebbrowser1.SelectedControl.Text = "new";
            }
            // Documents are asked in the order they were added.
            Func<int> answered = Answer(DialogResult.Yes, DialogResult.No);
            // Close asks once per edited document, in the order they were added: Yes saves "new"
            // and No leaves "old" in the database.
            form.Close();
            // The connection is reopened before the rows are read back.
            myDBO.OpenConn(true);

            Assert.Equal(2, answered());
            Assert.Equal("new", new Document(yes.Name).DocumentText);
            Assert.Equal("old", new Document(no.Name).DocumentText);
        }

        [Fact]
        public void CancelInTheSavePromptStillAsksTheOthersAndKeepsTheProgramOpenAndWorking()
        {
            TreeNode[] nodes = { NewNode(DocumentType.TextBox, "old"), NewNode(DocumentType.TextBox, "old") };
            foreach (TreeNode node in nodes)
            {
                Click(node);
                EditOrSave();
            }
            // The temp folder is made so the test can check it still exists after the cancelled
            // close.
            string temp = Application.StartupPath + "\\AppData\\Temp";
            Directory.CreateDirectory(temp);

            // Cancel on the first prompt must still let the second prompt come, and the form stays
            // visible.
            Func<int> answered = Answer(DialogResult.Cancel, DialogResult.No);
            form.Close();

            Assert.Equal(2, answered());
            Assert.True(form.Visible);
            Assert.True(Directory.Exists(temp));
            // Both documents are still in edit mode after the cancel, so setting the text and
            // calling EditOrSave saves it.
            foreach (TreeNode node in nodes)
            {
                Click(node);
                form.mutiWebbrowser1.SelectedControl.Text = "after cancel";
                EditOrSave();
                Assert.Equal("after cancel", new Document(node.Name).DocumentText);
            }
        }

        [Fact]
        public void ClosingAMiddleTabShowsThePageOfTheNextTabAndTheTreeFollows()
        {
            TreeNode[] nodes = { NewNode(DocumentType.TextBox, "a"), NewNode(DocumentType.TextBox, "b"), NewNode(DocumentType.TextBox, "c") };
            // Opening a, b and c and then b again leaves b, the middle tab, selected.
            foreach (TreeNode node in nodes.Concat(new[] { nodes[1] }))
                Click(node);
            FlatTabControl tabs = form.mutiWebbrowser1.flatTabControl1;
            // GetCloseRect(1) is the close box of the tab at index 1, and a mouse-up 3 pixels
            // inside it closes that tab.
            Rectangle close = (Rectangle)Call(tabs, "GetCloseRect", 1);
            Call(tabs, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, close.X + 3, close.Y + 3, 0));
            Application.DoEvents();

            // The next tab, c, must be shown, and the tree's ShowNodeName must follow it.
            Assert.Equal("TabPage" + nodes[2].Name, form.mutiWebbrowser1.SelectedTabPage.Name);
            Assert.True(form.mutiWebbrowser1.SelectedTabPage.Visible);
            Assert.Equal(nodes[2].Name, Field<SmileTreeView>(form, "smileTreeView1").ShowNodeName);
        }

        [Fact]
        public void WebDocumentAndWebAddressOpenInBrowserTabsAndKeepTheirPage()
        {
            TreeNode node = NewNode(DocumentType.WebBrowser, "<p><img src=\"#SmileBookASP#\\UserData\\FileImages\\a.jpeg\"></p>");
            Click(node);
            Assert.IsType<WebBrowser>(form.mutiWebbrowser1.SelectedControl);
            // Without an engine the page is still the one given; saving keeps it as stored.
            EditOrSave();
            Assert.True(Kernel.Documents[node.Name].IsEdit);
            Assert.True(form.toolsBar1.Visible);
            EditOrSave();
            Assert.Equal("<p><img src=\"#SmileBookASP#\\UserData\\FileImages\\a.jpeg\"></p>", new Document(node.Name).DocumentText);
            Assert.False(form.toolsBar1.Visible);

            // A page not tied to a node is named "NonNode" plus its address.
            form.RunPage(PageType.Internet, "http://example.com/", false);
            Assert.Equal("NonNodehttp://example.com/", form.mutiWebbrowser1.SelectedTabPage.Name);
            Assert.IsType<WebBrowser>(form.mutiWebbrowser1.SelectedControl);
            // A secure address typed in the search box keeps its own scheme.
            Field<ToolStripMenuItem>(form, "打开互联网ToolStripMenuItem").PerformClick();
            Field<TextBox>(form, "tb_word").Text = "https://example.com/";
            Call(form, "MainForm_Search_Click", form, EventArgs.Empty);
            Assert.Equal("NonNodehttps://example.com/", form.mutiWebbrowser1.SelectedTabPage.Name);
        }
    }
}
