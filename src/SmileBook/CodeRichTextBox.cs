/*
 * A composite control pairs a RichTextBox with a line-number label (lbNumber) on its left. Text,
 * scroll, resize and font events recompute which lines are visible, then rebuild the label's
 * numbers and move it vertically to match. The text box starts read-only, and a context menu
 * switches it between viewing and editing, saving the RTF through FileClass under NodeName. While
 * editing, the C# item colours comments, quoted runs and keywords with the box's redraw suspended
 * around the work. FindWord keeps its search state in findword and findIndex between calls.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Drawing;

namespace SmileBook
{
    public class CodeRichTextBox : UserControl
    {
        /// <summary>
        /// Set only by the constructor and read through NodeName; its value is the first argument
        /// handed to FileClass.SaveDocument when editing ends.
        /// </summary>
        private string _NodeName = "";

        /// <summary>
        /// Used only by BeginPaint and EndPaint, which send WM_SETREDRAW to the text box's window
        /// handle.
        /// </summary>
        [DllImport("user32")]
        private static extern int SendMessage(System.IntPtr hwnd, Int32 wMsg, Int32 wParam, System.IntPtr lParam);
        const int WM_SETREDRAW = 0X000B; // Used for locking the control for faster updates

        /// <summary>
        /// Owns the context menu and lbNumber, because both receive it in their constructors in
        /// InitializeComponent, so disposing it here disposes them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private SmileLabel lbNumber;
        private System.Windows.Forms.ContextMenuStrip RichTextContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 高亮ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem javaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem matlabToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 剪切ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The text box sits at x = 22 and the 29-pixel-wide label at x = 0, so
        /// the two overlap by 7 pixels. Only 编辑, 复制 and 全选 start visible, and the other items
        /// appear once editing begins. Of the 高亮 sub-items, only the C# item has a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.RichTextContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.高亮ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.javaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.matlabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbNumber = new SmileLabel(this.components);
            this.RichTextContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.AutoWordSelection = true;
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ContextMenuStrip = this.RichTextContextMenuStrip;
            this.richTextBox1.EnableAutoDragDrop = true;
            this.richTextBox1.Location = new System.Drawing.Point(22, 0);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.richTextBox1.ShowSelectionMargin = true;
            this.richTextBox1.Size = new System.Drawing.Size(351, 332);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            this.richTextBox1.VScroll += new System.EventHandler(this.richTextBox1_VScroll);
            this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
            this.richTextBox1.Resize += new System.EventHandler(this.richTextBox1_Resize);
            this.richTextBox1.FontChanged += new System.EventHandler(this.richTextBox1_FontChanged);
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // RichTextContextMenuStrip
            // 
            this.RichTextContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑ToolStripMenuItem,
            this.高亮ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.粘贴ToolStripMenuItem,
            this.剪切ToolStripMenuItem,
            this.撤销ToolStripMenuItem,
            this.复制ToolStripMenuItem,
            this.全选ToolStripMenuItem});
            this.RichTextContextMenuStrip.Name = "textContextMenuStrip";
            this.RichTextContextMenuStrip.Size = new System.Drawing.Size(95, 180);
            this.RichTextContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.RichTextContextMenuStrip_Opening);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // 高亮ToolStripMenuItem
            // 
            this.高亮ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.高亮ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cToolStripMenuItem,
            this.cCToolStripMenuItem,
            this.cVToolStripMenuItem,
            this.javaToolStripMenuItem,
            this.delphToolStripMenuItem,
            this.matlabToolStripMenuItem});
            this.高亮ToolStripMenuItem.Name = "高亮ToolStripMenuItem";
            this.高亮ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.高亮ToolStripMenuItem.Text = "高亮";
            this.高亮ToolStripMenuItem.Visible = false;
            // 
            // cToolStripMenuItem
            // 
            this.cToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.cToolStripMenuItem.Name = "cToolStripMenuItem";
            this.cToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.cToolStripMenuItem.Text = "C#";
            this.cToolStripMenuItem.Click += new System.EventHandler(this.cToolStripMenuItem_Click);
            // 
            // cCToolStripMenuItem
            // 
            this.cCToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.cCToolStripMenuItem.Name = "cCToolStripMenuItem";
            this.cCToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.cCToolStripMenuItem.Text = "C/C++";
            // 
            // cVToolStripMenuItem
            // 
            this.cVToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.cVToolStripMenuItem.Name = "cVToolStripMenuItem";
            this.cVToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.cVToolStripMenuItem.Text = "CV";
            // 
            // javaToolStripMenuItem
            // 
            this.javaToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.javaToolStripMenuItem.Name = "javaToolStripMenuItem";
            this.javaToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.javaToolStripMenuItem.Text = "Java";
            // 
            // delphToolStripMenuItem
            // 
            this.delphToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.delphToolStripMenuItem.Name = "delphToolStripMenuItem";
            this.delphToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.delphToolStripMenuItem.Text = "Delphi";
            // 
            // matlabToolStripMenuItem
            // 
            this.matlabToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.matlabToolStripMenuItem.Name = "matlabToolStripMenuItem";
            this.matlabToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.matlabToolStripMenuItem.Text = "Matlab";
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Visible = false;
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Visible = false;
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // 剪切ToolStripMenuItem
            // 
            this.剪切ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            this.剪切ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.剪切ToolStripMenuItem.Text = "剪切";
            this.剪切ToolStripMenuItem.Visible = false;
            this.剪切ToolStripMenuItem.Click += new System.EventHandler(this.剪切ToolStripMenuItem_Click);
            // 
            // 撤销ToolStripMenuItem
            // 
            this.撤销ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.撤销ToolStripMenuItem.Name = "撤销ToolStripMenuItem";
            this.撤销ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.撤销ToolStripMenuItem.Text = "撤销";
            this.撤销ToolStripMenuItem.Visible = false;
            this.撤销ToolStripMenuItem.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // lbNumber
            // 
            this.lbNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbNumber.BackColor = System.Drawing.Color.White;
            this.lbNumber.LineDistance = 5F;
            this.lbNumber.Location = new System.Drawing.Point(0, 0);
            this.lbNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new System.Drawing.Size(29, 92);
            this.lbNumber.TabIndex = 2;
            // 
            // CodeRichTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbNumber);
            this.Controls.Add(this.richTextBox1);
            this.Name = "CodeRichTextBox";
            this.Size = new System.Drawing.Size(373, 332);
            this.RichTextContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// wParam 0 stops the box repainting, so the many Select/SelectionColor calls made while
        /// highlighting are not drawn one by one. It must be paired with EndPaint, or the box stays
        /// frozen.
        /// </summary>
        private void BeginPaint(RichTextBox richTextBox)
        {
            SendMessage(richTextBox.Handle, WM_SETREDRAW, 0, System.IntPtr.Zero);
        }

        /// <summary>
        /// wParam 1 turns drawing back on. Nothing was painted while it was off, so Refresh is
        /// needed to show the new colours.
        /// </summary>
        private void EndPaint(RichTextBox richTextBox)
        {
            SendMessage(richTextBox.Handle, WM_SETREDRAW, 1, System.IntPtr.Zero);
            richTextBox.Refresh();
        }

        /// <summary>
        /// InitializeComponent must run first because it creates both controls. LineDistance is the
        /// font-height gap plus 2.5; for example, a 17 px text font and a 12 px label font give
        /// 7.5. The label is also stretched to the text box's height.
        /// </summary>
        public CodeRichTextBox(string nodeName)
        {
            InitializeComponent();
            lbNumber.LineDistance = richTextBox1.Font.Height - lbNumber.Font.Height + 2.5f;
            lbNumber.Size = new System.Drawing.Size(lbNumber.Size.Width, richTextBox1.Size.Height);
            _NodeName = nodeName;
        }
        public string NodeName
        {
            get
            {
                return (_NodeName);
            }
        }

        /// <summary>
        /// 记录查找的关键字
        /// </summary>
        private string findword = "";
        /// <summary>
        /// 记录查找的起点
        /// </summary>
        private int findIndex = -1;
        /// <summary>
        /// Setting the text raises TextChanged, which renumbers the lines. The whole text is then
        /// re-fonted to the box's base Font, and it stays selected afterwards.
        /// </summary>
        public override string Text
        {
            get
            {
                return richTextBox1.Text;
            }
            set
            {
                richTextBox1.Text = value;

                richTextBox1.SelectAll();//选择全部文本
                richTextBox1.SelectionFont = richTextBox1.Font;//为选择的文字设置字体
            }
        }
        /// <summary>
        /// The getter returns the RTF with any colours the highlighting passes applied, and this is
        /// the value saved when editing ends.
        /// </summary>
        public string Rtf
        {
            get
            {
                return (richTextBox1.Rtf);
            }
            set
            {
                richTextBox1.Rtf = value;
                // Mono's rich text box raises no TextChanged for new Rtf, so the numbers are set here.
                UpdateLineNumbers();
            }
        }
        /// <summary>
        /// Holds the end character index seen by the last UpdateLineNumbers call. Writing any value
        /// that differs from the next measured index forces the numbers to be rebuilt on that call.
        /// </summary>
        private int _lastVisibleCharIndex = 0;
        public int LastVisibleCharIndex
        {
            get { return _lastVisibleCharIndex; }
            set { _lastVisibleCharIndex = value; }
        }

        /// <summary>
        /// Repeated calls with the same word step through the matches. A new word restarts from the
        /// top. After the last match findIndex returns to -1, so the next call starts over.
        /// </summary>
        public void FindWord(string word)
        {
            if (findword != word)
            {
                findword = word;
                findIndex = -1;
            }
            if (findIndex == -1)
            {
                // Select() with no arguments gives the box focus so that the selection made below
                // is shown.
                richTextBox1.Select();
                // The one-argument Find searches the whole text and ignores case. If there is no
                // match, findIndex stays -1 and nothing is reported. For example, with "abc abc"
                // and word "abc", the first call selects index 0.
                findIndex = richTextBox1.Find(word);
                if (findIndex != -1)
                {
                    richTextBox1.Select(findIndex, word.Length);
                }
            }
            else
            {
                // The search starts one past the previous hit. With "abc abc", the second call
                // finds 4, and the third finds nothing, shows the message and leaves findIndex at
                // -1, so a fourth call starts again at 0.
                findIndex = richTextBox1.Find(word, findIndex + 1, RichTextBoxFinds.None);
                if (findIndex != -1)
                {
                    richTextBox1.Select(findIndex, word.Length);
                }
                else
                {
                    MessageBox.Show("已搜索到文档末端");//如果从头找效果不是很好，最好直接弹出提示框，表示查找到头了
                }
            }
        }
        /// <summary>
        /// Finds the line under the point (15, 7) near the top-left and the line under the
        /// bottom-right corner. It then writes one number per row from startRow to endRow + 1, one
        /// row past the bottom line, into the label as a single string.
        /// </summary>
        private void UpdateLineNumbers()
        {
            lbNumber.Size = new System.Drawing.Size(lbNumber.Size.Width, richTextBox1.Size.Height);
            lbNumber.LineDistance = richTextBox1.Font.Height - lbNumber.Font.Height + 2.5f;
            // The point is a few pixels inside the top-left corner of the box.
            Point pTopLeft = new Point(15, 7);
            int start = richTextBox1.GetCharIndexFromPosition(pTopLeft);
            int startRow = richTextBox1.GetLineFromCharIndex(start);

            // The box's own Width and Height give the bottom-right corner, and the character
            // nearest that point marks the end of the visible text.
            pTopLeft = new Point(richTextBox1.Width, richTextBox1.Height);
            int end = richTextBox1.GetCharIndexFromPosition(pTopLeft);
            int endRow = richTextBox1.GetLineFromCharIndex(end);

            // _lastVisibleCharIndex holds the last visible character index from the previous call,
            // so the numbers are rebuilt only when that index changes.
            if (end > this._lastVisibleCharIndex || end < this._lastVisibleCharIndex)
            {
                lbNumber.Text = "";
                for (int j = startRow; j <= endRow + 1; j++)
                {
                    // j % 10000 wraps the numbering, so row 10000 prints as "1" again.
                    int x = j % 10000;
                    // The padding depends on x, not on the printed x + 1. For example, x = 0 gives
                    // "1" plus three spaces, x = 9 gives "10" plus three spaces, and x = 42 gives
                    // "43" plus two spaces.
                    lbNumber.Text += (x + 1) + ((x < 10) ? "   " : ((x < 100) ? "  " : ((x < 1000) ? " " : "")));
                }
            }
            // Stored whether or not the numbers were rebuilt, so the next call compares against
            // this measurement.
            _lastVisibleCharIndex = end;
        }
        private void richTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            UpdateLineNumbers();
        }
        private void richTextBox1_VScroll(object sender, System.EventArgs e)
        {
            // The label's top follows the top Y of the character found at (15, 5), plus 2, so the
            // numbers shift along with a partly scrolled top line.
            lbNumber.Location = new System.Drawing.Point(0, richTextBox1.GetPositionFromCharIndex(richTextBox1.GetCharIndexFromPosition(new System.Drawing.Point(15, 5))).Y + 2);
            UpdateLineNumbers();
        }
        private void richTextBox1_Resize(object sender, System.EventArgs e)
        {
            // The handler ignores its arguments, so passing nulls here is harmless.
            richTextBox1_VScroll(null, null);
        }
        private void richTextBox1_FontChanged(object sender, System.EventArgs e)
        {
            // The numbers are recomputed first, with the new font height feeding LineDistance, and
            // then the label is repositioned.
            UpdateLineNumbers();
            richTextBox1_VScroll(null, null);
        }

        private void cToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The menu is hidden and the box refreshed before redraw is turned off, so the area
            // under the menu gets painted. After highlighting, the selection is left on the last
            // coloured match.
            RichTextContextMenuStrip.Hide();
            richTextBox1.Refresh();
            BeginPaint(richTextBox1); //高亮 开始
            SetHighLight();
            EndPaint(richTextBox1); //高亮 结束
        }
        /// <summary>
        /// Each pass recolours whatever its matches cover, so where matches from different passes
        /// overlap, the colour from the later pass remains. Display_Blue runs last.
        /// </summary>
        private void SetHighLight()
        {
            Display_Green(this.richTextBox1); //注释 绿色-这个需要写在Red之前
            Display_Red(this.richTextBox1);
            Display_Blue(this.richTextBox1);
        }

        /// <summary>
        /// 在关键词处添加DodgerBlue蓝色
        /// </summary>
        /// <param name="rtb"></param>
        public static void Display_DodgerBlue(RichTextBox rtb)
        {
            // Every keyword is lowercase and is matched against rtb.Text.ToLower(), so matching
            // ignores case. The match indexes are then used to select in the box's own text.
            string[] keywords = {"add","except","percent","exec","plan","alter","execute",
            "precision","primary","exit","print","as","fetch", "proc","asc","file","procedure",
            "authorization","fillfactor","public","backup", "for","raiserror","begin","foreign",
            "read", "freetext","readtext","break","freetexttable","reconfigure","browse","from",
            "references","bulk", "full","replication","by","function","restore","cascade","goto",
            "restrict","case","grant","return","check","group","revoke","checkpoint","having","close",
            "holdlock","rollback","clustered","identity","rowcount","identity_insert","rowguidcol","collate",
            "identitycol","rule","column","if","save","commit","schema","compute","index","select","constraint",
            "contains","insert","set","containstable","intersect","setuser","over","writetext","continue",
            "into","shutdown","create","statistics","key","current","kill","table","current_date","textsize",
            "current_time","then","lineno","to","top","cursor","national","tran","database","nocheck","transaction",
            "dbcc", "nonclustered","trigger","deallocate","truncate","declare","tsequal","default","delete","of",
            "unique","deny","off","update","desc","offsets","updatetext","disk","on","use","distinct","open",
            "distributed","opendatasource","values","openquery","varying","drop","openrowset","view","openxml",
            "waitfor", "option","when","else","where","end","order","while","errlvl","with","escape",
            "int", "varchar", "nchar", "nvarchar", "datetime", "bit", "smallint", "bigint", "char", "decimal", 
            "float", "image", "money", "numeric", "smallmoney", "sysname", "text", "ntext", "tinyint", 
            "uniqueidentifier", "varbinary", "xml",
            "double", "nocount", "sql_variant", "real", "binary", "type", "name", "output", "value", "property"};

            for (int i = 0; i < keywords.Length; i++)
            {
                //\b 非标点符号结尾
                Regex rex = new Regex(@"\b(?<!@)" + keywords[i] + @"\b");//在前面加上一个@是意味着忽略转义符号的影响
                Match mat = rex.Match(rtb.Text.ToLower());//匹配关键词
                while (mat.Success)
                {
                    rtb.Select(mat.Index, keywords[i].Length);
                    rtb.SelectionColor = System.Drawing.Color.DodgerBlue;

                    // The search continues from the end of the previous match. The text is read
                    // and lowered again on each step.
                    mat = rex.Match(rtb.Text.ToLower(), mat.Index + mat.Length);
                }
            }
        }
        /// <summary>
        /// 在关键词处添加灰色
        /// </summary>
        /// <param name="rtb"></param>
        public static void Display_Gray(RichTextBox rtb)
        {
            // This uses the same case-insensitive word-boundary scheme as Display_DodgerBlue,
            // applied to a list of operator words.
            string[] keywords = {
                "all","and",
                "any","between","cross","exists","in","inner","is","join","left",
                "like","not","null","or","outer","right",
                "union"
            };

            for (int i = 0; i < keywords.Length; i++)
            {
                //\b 非标点符号结尾
                Regex rex = new Regex(@"\b(?<!@)" + keywords[i] + @"\b");//在前面加上一个@是意味着忽略转义符号的影响
                Match mat = rex.Match(rtb.Text.ToLower());//匹配关键词
                while (mat.Success)
                {
                    rtb.Select(mat.Index, keywords[i].Length);
                    rtb.SelectionColor = System.Drawing.Color.Gray;
                    mat = rex.Match(rtb.Text.ToLower(), mat.Index + mat.Length);
                }
            }

            string[] symbols = { "+", "-", "*", "/", "=", "%", ">", "<", ",", ".", "(", ")", "~", "^", "&", "|", "{", "}" };
            for (int i = 0; i < symbols.Length; i++)
            {
                // Each symbol is prefixed with a backslash so that characters such as '+', '*',
                // '(' and '|' are matched literally rather than as regex operators.
                Regex rex = new Regex(@"\" + symbols[i]);
                Match mat = rex.Match(rtb.Text.ToLower());
                while (mat.Success)
                {
                    rtb.Select(mat.Index, symbols[i].Length);
                    rtb.SelectionColor = System.Drawing.Color.Gray;

                    mat = rex.Match(rtb.Text.ToLower(), mat.Index + mat.Length);
                }
            }
        }
        /// <summary>
        /// 在关键词处添加蓝色
        /// </summary>
        /// <param name="rtb"></param>
        public static void Display_Blue(RichTextBox rtb)
        {
            string[] keywords = {"abstract","as","base","bool","break","byte","case",
            "catch","char","checked", "class","const","continue","decimal",
            "default","delegate","do","double","else","enum","event","explicit","extern",
            "false","finally","fixed","float","for","foreach","get","goto","if","implicit",
            "in","int", "interface","internal","is","lock","long","namespace","new",
            "null","object","out","override","partial",
            "private", "protected","public","readonly","ref","return","sbyte","sealed",
            "set",
            "short","sizeof","stackalloc","static","struct","switch","this","throw","true",
            "try","typeof","uint","ulong", "unchecked","unsafe","ushort","using", "value",
            "virtual","volatile","volatile",
            "void", "where","while", "yield"};

            for (int i = 0; i < keywords.Length; i++)
            {
                // The lookbehind requires whitespace before the keyword, so a keyword at the very
                // start of the text or right after '(' is not coloured. (?![a-z]) rejects a
                // following letter: " int x" and " int;" match "int", but " internal" does not,
                // although "internal" matches as its own keyword.
                Regex rex = new Regex(@"(?<=\s)" + keywords[i] + @"(?![a-z])");
                Match mat = rex.Match(rtb.Text.ToLower());
                while (mat.Success)
                {
                    rtb.Select(mat.Index, keywords[i].Length);
                    rtb.SelectionColor = System.Drawing.Color.Blue;

                    mat = rex.Match(rtb.Text.ToLower(), mat.Index + mat.Length);
                }
            }
        }
        /// <summary>
        /// 在字符串处添加红色
        /// </summary>
        /// <param name="rtb"></param>
        public static void Display_Red(RichTextBox rtb)
        {
            // Matches a single-quoted run with no "--" before it on the same line ('.' in the
            // lookbehind does not cross a newline); the run itself may span lines.
            Regex rex = new Regex("(?<!--.*?)'((?![^']*?(\\*/|/\\*))[^'])*'");
            Match mat = rex.Match(rtb.Text.ToLower());
            while (mat.Success)
            {
                rtb.Select(mat.Index, mat.Length);
                rtb.SelectionColor = System.Drawing.Color.Red;
                mat = rex.Match(rtb.Text, mat.Index + mat.Length);
            }
        }
        /// <summary>
        /// 在注释处添加绿色
        /// </summary>
        /// <param name="rtb"></param>
        public static void Display_Green(RichTextBox rtb)
        {
            Regex rex = new Regex(@"(?s)/\*.*?\*/");
            Match mat = rex.Match(rtb.Text.ToLower());
            while (mat.Success)
            {
                rtb.Select(mat.Index, mat.Length);
                rtb.SelectionColor = System.Drawing.Color.Green;
                mat = rex.Match(rtb.Text, mat.Index + mat.Length);
            }

            // Without (?s), '.' stops at a newline, so each "--" match runs only to the end of its
            // line.
            Regex rex2 = new Regex(@"--.*");
            Match mat2 = rex2.Match(rtb.Text.ToLower());
            while (mat2.Success)
            {
                rtb.Select(mat2.Index, mat2.Length);
                rtb.SelectionColor = System.Drawing.Color.Green;
                mat2 = rex2.Match(rtb.Text, mat2.Index + mat2.Length);
            }
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The length before pasting sets where the new selection starts.
            int startix = this.richTextBox1.TextLength;
            richTextBox1.Paste();//粘贴
            richTextBox1.SelectAll();
            // All text is reset to the box's base font, which replaces any fonts carried in by
            // pasted rich text.
            richTextBox1.SelectionFont = richTextBox1.Font;   //设置字体与richTextBox一致
            // This selects from one character before the old end up to the new end. For example,
            // an old length of 10 selects from 9 onward, and an empty box selects from 0.
            richTextBox1.Select((startix > 0) ? (startix - 1) : startix, richTextBox1.TextLength - ((startix > 0) ? (startix - 1) : startix));
        }

        private void 编辑ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The mode is read from the item's own caption, which alternates between "编辑" and
            // "保存".
            if (编辑ToolStripMenuItem.Text == "编辑")
            {
                richTextBox1.ReadOnly = false;
                编辑ToolStripMenuItem.Text = "保存";
                撤销ToolStripMenuItem.Visible = true;
                剪切ToolStripMenuItem.Visible = true;
                粘贴ToolStripMenuItem.Visible = true;
                删除ToolStripMenuItem.Visible = true;
                高亮ToolStripMenuItem.Visible = true;
                if (this.Parent != null)
                {
                    // The key is the parent's name with its first seven characters dropped. The
                    // Opening handler shows this item only when that name starts with "TabPage",
                    // so "TabPage3" gives the key "3".
                    Kernel.Documents[this.Parent.Name.Substring(7)].IsEdit = true;
                }
            }
            else
            {
                // The RTF is saved before the box goes back to read-only and the editing items are
                // hidden.
                FileClass.SaveDocument(this.NodeName, richTextBox1.Rtf);
                richTextBox1.ReadOnly = true;
                编辑ToolStripMenuItem.Text = "编辑";
                撤销ToolStripMenuItem.Visible = false;
                剪切ToolStripMenuItem.Visible = false;
                粘贴ToolStripMenuItem.Visible = false;
                删除ToolStripMenuItem.Visible = false;
                高亮ToolStripMenuItem.Visible = false;
                if (this.Parent != null)
                {
                    Kernel.Documents[this.Parent.Name.Substring(7)].IsEdit = false;
                }
            }
        }

        private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This replaces the selection with nothing. With an empty selection, the text is
            // unchanged.
            richTextBox1.SelectedText = "";
        }

        private void RichTextContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The && short-circuits, so Kernel.Documents is indexed only when a parent exists and
            // its name starts with "TabPage". 编辑 is shown only when that document's ProtectedType
            // is None.
            if (this.Parent != null && this.Parent.Name.IndexOf("TabPage") == 0 && Kernel.Documents[this.Parent.Name.Substring(7)].ProtectedType == ProtectedType.None)
            {
                编辑ToolStripMenuItem.Visible = true;
            }
            else
            {
                编辑ToolStripMenuItem.Visible = false;
            }
            // Copy is enabled only when there is a selection, in both read-only and editing mode.
            if (richTextBox1.SelectedText.Length > 0)
            {
                复制ToolStripMenuItem.Enabled = true;
            }
            else
            {
                复制ToolStripMenuItem.Enabled = false;
            }
            // These checks run on every opening, so they override the visibility that
            // 编辑ToolStripMenuItem_Click set for 删除 and 剪切. 撤销 and 高亮 are changed only by that
            // click handler.
            if (richTextBox1.SelectedText.Length > 0 && !richTextBox1.ReadOnly)
            {
                删除ToolStripMenuItem.Visible = true;
                剪切ToolStripMenuItem.Visible = true;
            }
            else
            {
                删除ToolStripMenuItem.Visible = false;
                剪切ToolStripMenuItem.Visible = false;
            }
            // Paste needs text, an image or a file list on the clipboard, and also an editable
            // box.
            if (Clipboard.ContainsText() || Clipboard.ContainsImage() || Clipboard.ContainsFileDropList())
            {
                if (!richTextBox1.ReadOnly)
                {
                    粘贴ToolStripMenuItem.Visible = true;
                }
                else
                {
                    粘贴ToolStripMenuItem.Visible = false;
                }
            }
            else
            {
                粘贴ToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// This item is shown only when the box is editable and has a selection, so Cut always has
        /// something to remove.
        /// </summary>
        private void 剪切ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            richTextBox1.Cut();
        }

        /// <summary>
        /// The visibility of 撤销 follows only the edit toggle, so Undo is offered throughout
        /// editing.
        /// </summary>
        private void 撤销ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            richTextBox1.Undo();
        }

        /// <summary>
        /// Copy works in read-only mode too, which is why its item is enabled based only on whether
        /// there is a selection.
        /// </summary>
        private void 复制ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            richTextBox1.Copy();
        }

        private void 全选ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            richTextBox1.SelectAll();
        }

        private void richTextBox1_MouseUp(object sender, MouseEventArgs e)
        {

        }
    }
}
