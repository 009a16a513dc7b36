/*
 * Asks twice for a password. When it is 6 to 20 characters and both entries match, it replaces the
 * node's document text with a DES-encrypted form and marks it ProtectedType.DES. The node comes in
 * through the constructor and is looked up in Kernel.Documents by its Name on click. DialogResult
 * starts as Cancel and becomes OK only after encrypting, so the caller can tell whether the text
 * changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmileBook
{
    /// <summary>
    /// 文档加密，与 DecyDoc 的解密相对。
    /// </summary>
    public class Encryption : SkinForm
    {
        private IContainer components;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Panel panel1;
        private SmileButton smileButton1;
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
            this.textBox2 = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.smileButton1 = new SmileButton();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.label2.Location = new Point(16, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "密码：";
            this.textBox1.Location = new Point(60, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(220, 21);
            this.textBox1.TabIndex = 0;
            this.textBox1.UseSystemPasswordChar = true;
            this.label3.Location = new Point(16, 45);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "确认：";
            this.textBox2.Location = new Point(60, 42);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(220, 21);
            this.textBox2.TabIndex = 1;
            this.textBox2.UseSystemPasswordChar = true;
            this.label1.Location = new Point(58, 68);
            this.label1.Name = "label1";
            this.label1.Size = new Size(222, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.smileButton1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label2);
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
            this.smileButton1.TabIndex = 2;
            this.smileButton1.Text = "加密文档";
            this.smileButton1.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CanResize = false;
            base.CaptionFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            base.ClientSize = new Size(341, 163);
            base.Controls.Add(this.panel1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Encryption";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "文档加密";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        public Encryption(TreeNode node)
        {
            this.InitializeComponent();
            this.theNode = node;
            this.DialogResult = DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Both bounds are inclusive: 6 and 20 characters pass, while 5 or 21 show the message
            // and leave the form open for another try.
            if ((this.textBox1.Text.Length < 6) || (this.textBox1.Text.Length > 20))
            {
                this.label1.Text = "密码长度不对，请重新输入!";
                this.label1.Visible = true;
            }
            else if (this.textBox1.Text != this.textBox2.Text)
            {
                this.label1.Text = "两次输入的密码不一致！";
                this.label1.Visible = true;
            }
            else
            {
                // The same key DecyDoc derives; the program's folder is stored as a marker that
                // DecyDoc replaces with the folder the program runs from then.
                string enPassWord = SecurityClass.EnMd5(this.textBox1.Text).Substring(0, 8);
                // The document is found by the node's Name, the same key Attribute uses for the
                // node table.
                Document doc = Kernel.Documents[this.theNode.Name];
                // The marker goes into the plain text before encryption; once the text is
                // encrypted, the folder path inside it could no longer be replaced.
                doc.DocumentText = SecurityClass.EncryptDES(doc.DocumentText.Replace(Application.StartupPath, "#SmileBookASP#"), enPassWord);
                doc.ProtectedType = ProtectedType.DES;
                // The password boxes are emptied before the form closes.
                this.textBox1.Text = "";
                this.textBox2.Text = "";
                this.DialogResult = DialogResult.OK;
                base.Close();
            }
        }
    }
}
