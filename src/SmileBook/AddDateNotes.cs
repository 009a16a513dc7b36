/*
 * Lets the user view and edit the memo note stored for one calendar day, loading it from the
 * DayNote table when the form opens and writing it back when the form closes. The constructor
 * keeps the date in theTime, and both the load and the save queries format it as yyyy-MM-dd inside
 * # delimiters. On closing, whether a row exists and whether the editor is empty decide between an
 * update, a delete or an insert. Any failure turns the dialog result to Cancel and shows an error
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SmileBook
{
    public class AddDateNotes : SkinForm
    {
        private IContainer components;
        private RichTextBox richTextBox1;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        /// <summary>
        /// Day the note belongs to; set once in the constructor and reused as the key of every
        /// query run on close.
        /// </summary>
        private DateTime theTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.richTextBox1 = new RichTextBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.粘贴ToolStripMenuItem = new ToolStripMenuItem();
            this.复制ToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richTextBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.richTextBox1.Location = new Point(3, 21);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new Size(389, 227);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.复制ToolStripMenuItem, this.粘贴ToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 70);
            this.粘贴ToolStripMenuItem.BackgroundImage = Properties.Resources.ContextMenu;
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new Size(152, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Click += new EventHandler(this.粘贴ToolStripMenuItem_Click);
            this.复制ToolStripMenuItem.BackgroundImage = Properties.Resources.ContextMenu;
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new Size(152, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new EventHandler(this.复制ToolStripMenuItem_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xed, 0xf7, 0xff);
            base.CaptionFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            base.ClientSize = new Size(397, 253);
            base.Controls.Add(this.richTextBox1);
            this.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AddDateNotes";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SmileBook";
            base.TopMost = true;
            base.FormClosing += new FormClosingEventHandler(this.AddDateNotes_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public AddDateNotes(DateTime dateTime)
        {
            this.InitializeComponent();
            this.theTime = dateTime;
            DataTable table = new DataTable();
            // Only the first column of the first returned row is shown, so any further row for the
            // same day is ignored here.
            string sql = "Select [note] from DayNote where day=#" + this.theTime.ToString("yyyy-MM-dd") + "#";
            if (myDBO.Select(sql, ref table) && (table.Rows.Count > 0))
            {
                this.richTextBox1.Text = table.Rows[0][0].ToString();
            }
            this.Text = dateTime.ToString("yyyy年MM月dd日备忘录");
        }

        private void AddDateNotes_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Starts as OK and is lowered to Cancel by any failed step below; with no stored row
            // and an empty editor nothing is written and OK stays.
            this.DialogResult = DialogResult.OK;
            DataTable table = new DataTable();
            string sql = "Select [note] from DayNote where day=#" + this.theTime.ToString("yyyy-MM-dd") + "#";
            // The row is looked up again at close time rather than reusing the load result, so the
            // update, delete or insert choice follows what is stored now.
            if (myDBO.Select(sql, ref table))
            {
                if (table.Rows.Count > 0)
                {
                    if (this.richTextBox1.TextLength > 0)
                    {
                        // Single quotes are doubled so a note such as it's stays inside the SQL
                        // string literal; the insert below does the same.
                        sql = "UPDATE [DayNote] SET [note]='" + this.richTextBox1.Text.Replace("'", "''") + "' Where day=#" + this.theTime.ToString("yyyy-MM-dd") + "#";
                        // Zero affected rows counts as a failure, the same as an error result.
                        if (myDBO.Update(sql) <= 0)
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        // An emptied editor with an existing row removes the row instead of
                        // storing an empty note.
                        sql = "Delete From [DayNote]  Where day=#" + this.theTime.ToString("yyyy-MM-dd") + "#";
                        if (myDBO.Delete(sql) <= 0)
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                }
                else if (this.richTextBox1.TextLength > 0)
                {
                    sql = "Insert into [DayNote] ([day],[note]) values (#" + this.theTime.ToString("yyyy-MM-dd") + "#,'" + this.richTextBox1.Text.Replace("'", "''") + "')";
                    if (!myDBO.Insert(sql))
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                }
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            // The form still closes after this; the message only tells the user that the note was
            // not saved.
            if (this.DialogResult == DialogResult.Cancel)
            {
                MessageBox.Show("对不起，备忘录保存数据不成功");
            }
        }

        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.richTextBox1.Paste();
        }

        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.richTextBox1.Copy();
        }
    }
}
