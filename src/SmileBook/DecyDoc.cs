/*
 * Asks for a password to unlock one protected document and offers two outcomes over the same
 * decryption step. The key is the first 8 characters of SecurityClass.EnMd5 of a 6-to-20 character
 * password. The DecryptDES result goes into the shared Kernel.DeCypherDocumentText with the
 * #SmileBookASP# placeholder replaced by the application folder. The decrypt button also stores
 * the plain text in the document entry and clears its protection, while the browse button only
 * marks it OnceView. The caller reads DialogResult, which stays Cancel unless one succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace SmileBook
{
    public class DecyDoc : SkinForm
    {
        private IContainer components;
        private TextBox textBox1;
        private Label label1;
        private Panel panel1;
        private SmileButton smileButton2;
        private SmileButton smileButton1;
        /// <summary>
        /// Its Name is the key into Kernel.Documents for the document being unlocked.
        /// </summary>
        private TreeNode theNode;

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
            this.textBox1 = new TextBox();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.smileButton1 = new SmileButton();
            this.smileButton2 = new SmileButton();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.textBox1.Location = new Point(60, 32);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(220, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.UseSystemPasswordChar = true;
            this.label1.Location = new Point(58, 56);
            this.label1.Name = "label1";
            this.label1.Size = new Size(222, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.smileButton2);
            this.panel1.Controls.Add(this.smileButton1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(335, 136);
            this.panel1.TabIndex = 4;
            this.smileButton1.BackColor = Color.Transparent;
            this.smileButton1.Location = new Point(205, 100);
            this.smileButton1.Name = "smileButton1";
            this.smileButton1.Size = new Size(75, 23);
            this.smileButton1.State = SmileButton.ButtonState.Normal;
            this.smileButton1.TabIndex = 4;
            this.smileButton1.Text = "浏览文档";
            this.smileButton1.Click += new EventHandler(this.button1_Click);
            this.smileButton2.BackColor = Color.Transparent;
            this.smileButton2.Location = new Point(116, 100);
            this.smileButton2.Name = "smileButton2";
            this.smileButton2.Size = new Size(75, 23);
            this.smileButton2.State = SmileButton.ButtonState.Normal;
            this.smileButton2.TabIndex = 5;
            this.smileButton2.Text = "解密文档";
            this.smileButton2.Click += new EventHandler(this.button2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CanResize = false;
            base.CaptionFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            base.ClientSize = new Size(341, 163);
            base.Controls.Add(this.panel1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DecyDoc";
            base.RightToLeftLayout = true;
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "文档解密";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Encrypted text from the caller; it is never changed here, so a wrong password can simply
        /// be retried.
        /// </summary>
        private string document = string.Empty;
        public DecyDoc(TreeNode node, string iniDocument)
        {
            this.InitializeComponent();
            this.theNode = node;
            this.document = iniDocument;
            // Preset so that closing the window without a successful decrypt reports Cancel to the
            // caller.
            this.DialogResult = DialogResult.Cancel;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if ((this.textBox1.Text.Length < 6) || (this.textBox1.Text.Length > 20))
            {
                this.label1.Text = "密码长度不对，请重新输入!";
                this.label1.Visible = true;
            }
            else
            {
                string enPassWord = SecurityClass.EnMd5(this.textBox1.Text).Substring(0, 8);
                Kernel.DeCypherDocumentText = SecurityClass.DecryptDES(document, enPassWord).Replace("#SmileBookASP#", Application.StartupPath);
                // DecryptDES reports failure with this exact text, so success is judged by
                // comparing against it after the placeholder swap.
                if (Kernel.DeCypherDocumentText != "Decrypt Failed!")
                {
                    this.textBox1.Text = "";
                    // Writing the plain text into the entry and setting None leaves the document
                    // unprotected after this dialog.
                    Kernel.Documents[this.theNode.Name].DocumentText = Kernel.DeCypherDocumentText;
                    Kernel.Documents[this.theNode.Name].ProtectedType = ProtectedType.None;
                    this.DialogResult = DialogResult.OK;
                    base.Close();
                }
                else
                {
                    this.label1.Text = "密码错误！";
                    this.label1.Visible = true;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.Length < 6 || textBox1.Text.Length > 20)
            {
                this.label1.Text = "密码长度不对，请重新输入!";
                this.label1.Visible = true;
            }
            else
            {
                string enPassWord = SecurityClass.EnMd5(this.textBox1.Text).Substring(0, 8);
                Kernel.DeCypherDocumentText = SecurityClass.DecryptDES(document, enPassWord).Replace("#SmileBookASP#", Application.StartupPath);
                if (Kernel.DeCypherDocumentText != "Decrypt Failed!")
                {
                    // DocumentText is left as it was, so the plain text is reachable only through
                    // Kernel.DeCypherDocumentText for this viewing.
                    Kernel.Documents[this.theNode.Name].ProtectedType = ProtectedType.OnceView;
                    this.DialogResult = DialogResult.OK;
                    base.Close();
                }
                else
                {
                    this.label1.Text = "密码错误！";
                    this.label1.Visible = true;
                }
            }
        }
    }
}
