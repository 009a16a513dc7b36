/*
 * Collects a mail account name and password in a dialog. On confirmation it stores a login URL
 * built from them, together with the name and password as typed, in Kernel.MailTempData and closes
 * with DialogResult.OK. The constructor presets DialogResult.Cancel, so closing through the other
 * button or the window frame reports cancel, and callers should read Kernel.MailTempData only
 * after an OK result.
 */
using System;
using System.Windows.Forms;
namespace SmileBook
{
	/// <summary>
	/// Summary description for AddMail.
	/// </summary>
	public class AddMail : SkinForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.TextBox tbName;
		private SmileBook.SmileButton btnCreate;
		private SmileButton smileButton2;
		private System.ComponentModel.IContainer components;

		public AddMail()
		{
			InitializeComponent();
			this.DialogResult = DialogResult.Cancel;
		}
		public string GetAction(string name,string password)
		{
			// Takes everything after the first '@'. With no '@', IndexOf returns -1 and
			// Substring(0) yields the whole name, so "bob" gives domain "bob", which falls to the
			// default case; name must not be null here, as the null guards below come after this
			// call.
			string domain = name.Substring(name.IndexOf("@")+1);
			string url = "";
			// Escaping keeps characters such as '&' or '=' in the credentials from splitting the
			// query string.
			string login = Uri.EscapeDataString(name ?? "");
			string passwd = Uri.EscapeDataString(password ?? "");
			switch(domain)
			{
				case "yahoo.com":
					url = "https://login.yahoo.com/config/login?.intl=cn&.done=http://us.mg2.mail.yahoo.com/dc/launch?.gx=1&.rand=dflqamvghuvuv&.src=ym&.challenge=yVKxUyefFQjwZchwnEAp_8fZrWd5&login="+login+"&passwd="+passwd;
					break;
				case "yahoo.com.cn":
					url = "http://edit.bjs.yahoo.com/config/login?.intl=cn&.done=http%3A//cn.mail.yahoo.com/inset.html%3Frr%3D1474710818&.src=ym&.challenge=SNbMW0EYAxYzJZXzUqOUmMwS9Aqb&login="+login+"&passwd="+passwd;
					break;
				// Any domain other than the two matched above leaves url empty, and that value is
				// what the click handler stores.
				default :
					break;
			}
			return url;
		}
		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			// The URL is built before the raw fields are copied, so all three MailTempData values
			// come from the same text box contents.
			Kernel.MailTempData.Url = GetAction(tbName.Text,tbPassword.Text);
			Kernel.MailTempData.Name = tbName.Text;
			Kernel.MailTempData.Password = tbPassword.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void smileButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.smileButton2 = new SmileButton();
			this.btnCreate = new SmileButton();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.tbName = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.smileButton2);
			this.panel1.Controls.Add(this.btnCreate);
			this.panel1.Controls.Add(this.tbPassword);
			this.panel1.Controls.Add(this.tbName);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(421, 253);
			this.panel1.TabIndex = 0;
			// 
			// smileButton2
			// 
			this.smileButton2.BackColor = System.Drawing.Color.Transparent;
			this.smileButton2.Location = new System.Drawing.Point(108, 161);
			this.smileButton2.Name = "smileButton2";
			this.smileButton2.Size = new System.Drawing.Size(75, 23);
			this.smileButton2.State = SmileBook.SmileButton.ButtonState.Normal;
			this.smileButton2.TabIndex = 5;
			this.smileButton2.Text = "取消";
			this.smileButton2.Click += new System.EventHandler(this.smileButton2_Click);
			// 
			// btnCreate
			// 
			this.btnCreate.BackColor = System.Drawing.Color.Transparent;
			this.btnCreate.Location = new System.Drawing.Point(191, 161);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(75, 23);
			this.btnCreate.State = SmileBook.SmileButton.ButtonState.Normal;
			this.btnCreate.TabIndex = 4;
			this.btnCreate.Text = "创建";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(108, 110);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.Size = new System.Drawing.Size(158, 21);
			this.tbPassword.TabIndex = 3;
			this.tbPassword.UseSystemPasswordChar = true;
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(108, 73);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(158, 21);
			this.tbName.TabIndex = 2;
			// 
			// AddMail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CanResize = false;
			this.CaptionFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ClientSize = new System.Drawing.Size(427, 280);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.Name = "AddMail";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "添加邮箱账户";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
