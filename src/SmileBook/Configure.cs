/*
 * Settings dialog with one tab whose check box mirrors a value named "SmileBook" in the current
 * user's Run registry key. The constructor reads the key to set the box, and the handler writes
 * the executable path when the box is checked or deletes the value when it is unchecked.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SmileBook
{
    public class Configure : SkinForm
    {
        private System.ComponentModel.IContainer components = null;
        private FlatTabControl flatTabControl1;
        private TabPage tabPage1;
        private CheckBox runWithComputerCheckBox;

        /// <summary>
        /// Values under this key in HKEY_CURRENT_USER are launched by Windows when the user logs
        /// on.
        /// </summary>
        private const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public Configure()
        {
            InitializeComponent();
            // The box shows whether the program is registered to start with the computer; it is
            // joined to its handler only afterwards, so opening the dialog writes nothing.
            using (RegistryKey runKey = Registry.CurrentUser.OpenSubKey(RunKeyPath))
            {
                // A missing key leaves the box unchecked; any value under the name counts as
                // registered, whatever path it holds.
                runWithComputerCheckBox.Checked = runKey != null && runKey.GetValue("SmileBook") != null;
            }
            runWithComputerCheckBox.CheckedChanged += new System.EventHandler(runWithComputerCheckBox_CheckedChanged);
        }

        private void runWithComputerCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // CreateSubKey opens the key for writing or creates it, so this works even when the
            // key does not exist yet.
            using (RegistryKey runKey = Registry.CurrentUser.CreateSubKey(RunKeyPath))
            {
                if (runWithComputerCheckBox.Checked)
                    runKey.SetValue("SmileBook", Application.ExecutablePath);
                else
                    runKey.DeleteValue("SmileBook", false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flatTabControl1 = new SmileBook.FlatTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.runWithComputerCheckBox = new System.Windows.Forms.CheckBox();
            this.flatTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatTabControl1
            // 
            this.flatTabControl1.Controls.Add(this.tabPage1);
            this.flatTabControl1.ItemSize = new System.Drawing.Size(200, 17);
            this.flatTabControl1.Location = new System.Drawing.Point(6, 27);
            this.flatTabControl1.Name = "flatTabControl1";
            this.flatTabControl1.SelectedColor = System.Drawing.SystemColors.ControlText;
            this.flatTabControl1.SelectedFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flatTabControl1.SelectedIndex = 0;
            this.flatTabControl1.ShowCloseButton = false;
            this.flatTabControl1.Size = new System.Drawing.Size(449, 297);
            this.flatTabControl1.TabForeColor = System.Drawing.Color.Black;
            this.flatTabControl1.TabIndex = 0;
            this.flatTabControl1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.runWithComputerCheckBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(441, 272);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "SmileBook";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // runWithComputerCheckBox
            // 
            this.runWithComputerCheckBox.AutoSize = true;
            this.runWithComputerCheckBox.Location = new System.Drawing.Point(30, 26);
            this.runWithComputerCheckBox.Name = "runWithComputerCheckBox";
            this.runWithComputerCheckBox.Size = new System.Drawing.Size(96, 16);
            this.runWithComputerCheckBox.TabIndex = 0;
            this.runWithComputerCheckBox.Text = "开机自动运行";
            this.runWithComputerCheckBox.UseVisualStyleBackColor = true;
            // 
            // Configure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.CaptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ClientSize = new System.Drawing.Size(461, 330);
            this.Controls.Add(this.flatTabControl1);
            this.MaximizeBox = false;
            this.Name = "Configure";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "用户配置";
            this.flatTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
