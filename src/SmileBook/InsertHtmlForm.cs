/*
 * A dialog that pastes the HTML typed into its box over the current selection of the WebBrowser
 * passed in through Tag. The insert button pastes, reports OK and closes; the cancel button only
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mshtml;

namespace SmileBook
{
    /// <summary>
    /// Takes a piece of HTML and puts it in place of the selection of the web document being
    /// edited. MainForm.InsertHtml opens it with that document's WebBrowser in Tag.
    /// </summary>
    public class InsertHtmlForm : SkinForm
    {
        private IContainer components;
        private Panel panel1;
        private TextBox htmlTextBox;
        private SmileButton smileButton1;
        private SmileButton smileButton2;

        public InsertHtmlForm()
        {
            this.InitializeComponent();
            this.DialogResult = DialogResult.Cancel;
        }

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
            this.panel1 = new Panel();
            this.htmlTextBox = new TextBox();
            this.smileButton1 = new SmileButton();
            this.smileButton2 = new SmileButton();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.htmlTextBox.Location = new Point(10, 10);
            this.htmlTextBox.Multiline = true;
            this.htmlTextBox.Name = "htmlTextBox";
            this.htmlTextBox.ScrollBars = ScrollBars.Vertical;
            this.htmlTextBox.Size = new Size(380, 180);
            this.htmlTextBox.TabIndex = 0;
            this.smileButton1.BackColor = Color.Transparent;
            this.smileButton1.Location = new Point(234, 200);
            this.smileButton1.Name = "smileButton1";
            this.smileButton1.Size = new Size(75, 23);
            this.smileButton1.State = SmileButton.ButtonState.Normal;
            this.smileButton1.TabIndex = 1;
            this.smileButton1.Text = "插入";
            this.smileButton1.Click += new EventHandler(this.smileButton1_Click);
            this.smileButton2.BackColor = Color.Transparent;
            this.smileButton2.Location = new Point(315, 200);
            this.smileButton2.Name = "smileButton2";
            this.smileButton2.Size = new Size(75, 23);
            this.smileButton2.State = SmileButton.ButtonState.Normal;
            this.smileButton2.TabIndex = 2;
            this.smileButton2.Text = "取消";
            this.smileButton2.Click += new EventHandler(this.smileButton2_Click);
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.smileButton2);
            this.panel1.Controls.Add(this.smileButton1);
            this.panel1.Controls.Add(this.htmlTextBox);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CanResize = false;
            base.CaptionFont = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            base.ClientSize = new Size(400, 260);
            base.Controls.Add(this.panel1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "InsertHtmlForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "插入HTML代码";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// pasteHTML replaces the selected text, or inserts at the caret.
        /// </summary>
        private void smileButton1_Click(object sender, EventArgs e)
        {
            // Tag must already hold the WebBrowser when this button is clicked, or the cast fails.
            WebBrowser webBrowser = (WebBrowser)this.Tag;
            if (webBrowser.Document != null)
            {
                // The selection's text range is reached through the MSHTML interfaces behind the
                // managed document.
                IHTMLDocument2 doc = (IHTMLDocument2)webBrowser.Document.DomDocument;
                ((IHTMLTxtRange)doc.selection.createRange()).pasteHTML(this.htmlTextBox.Text);
            }
            // OK is reported even when the browser had no document and nothing was pasted.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void smileButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
