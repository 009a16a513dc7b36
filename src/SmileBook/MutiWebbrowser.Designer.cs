namespace SmileBook
{
    partial class MutiWebbrowser
    {
        private System.ComponentModel.IContainer components = null;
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
            this.components = new System.ComponentModel.Container();
            this.flatTabControl1 = new FlatTabControl();
            this.textContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.richTextContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.webContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.编辑TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选TextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.撤销ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑WebBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.插入HTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textContextMenuStrip.SuspendLayout();
            this.richTextContextMenuStrip.SuspendLayout();
            this.webContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatTabControl1
            // 
            this.flatTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatTabControl1.ItemSize = new System.Drawing.Size(120, 17);
            this.flatTabControl1.Location = new System.Drawing.Point(0, 0);
            this.flatTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.flatTabControl1.Name = "flatTabControl1";
            this.flatTabControl1.SelectedColor = System.Drawing.SystemColors.ControlText;
            this.flatTabControl1.SelectedFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flatTabControl1.SelectedItemIsDifferent = true;
            this.flatTabControl1.ShowCloseButton = true;
            this.flatTabControl1.ShowToolTips = true;
            this.flatTabControl1.Size = new System.Drawing.Size(400, 410);
            this.flatTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.flatTabControl1.TabForeColor = System.Drawing.Color.Black;
            this.flatTabControl1.TabIndex = 0;
            this.flatTabControl1.TabStop = false;
            this.flatTabControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.flatTabControl1.SelectedIndexChanged += new System.EventHandler(this.flatTabControl1_SelectedIndexChanged);
            this.flatTabControl1.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flatTabControl1_ControlRemoved);
            // 
            // textContextMenuStrip
            // 
            this.textContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑TextToolStripMenuItem,
            this.复制TextToolStripMenuItem,
            this.粘贴TextToolStripMenuItem,
            this.剪切TextToolStripMenuItem,
            this.删除TextToolStripMenuItem,
            this.清空TextToolStripMenuItem,
            this.全选TextToolStripMenuItem});
            this.textContextMenuStrip.Name = "textContextMenuStrip";
            this.textContextMenuStrip.Size = new System.Drawing.Size(137, 158);
            this.textContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.textContextMenuStrip_Opening);
            // 
            // 编辑TextToolStripMenuItem
            // 
            this.编辑TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.编辑TextToolStripMenuItem.Name = "编辑TextToolStripMenuItem";
            this.编辑TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.编辑TextToolStripMenuItem.Text = "编辑";
            this.编辑TextToolStripMenuItem.Click += new System.EventHandler(this.编辑TextToolStripMenuItem_Click);
            // 
            // 复制TextToolStripMenuItem
            // 
            this.复制TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.复制TextToolStripMenuItem.Name = "复制TextToolStripMenuItem";
            this.复制TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.复制TextToolStripMenuItem.Tag = "Copy";
            this.复制TextToolStripMenuItem.Text = "复制";
            this.复制TextToolStripMenuItem.Click += new System.EventHandler(this.TextOrderToolStripMenuItem_Click);
            // 
            // 粘贴TextToolStripMenuItem
            // 
            this.粘贴TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.粘贴TextToolStripMenuItem.Name = "粘贴TextToolStripMenuItem";
            this.粘贴TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.粘贴TextToolStripMenuItem.Tag = "Paste";
            this.粘贴TextToolStripMenuItem.Text = "粘贴";
            this.粘贴TextToolStripMenuItem.Click += new System.EventHandler(this.TextOrderToolStripMenuItem_Click);
            // 
            // 剪切TextToolStripMenuItem
            // 
            this.剪切TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.剪切TextToolStripMenuItem.Name = "剪切TextToolStripMenuItem";
            this.剪切TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.剪切TextToolStripMenuItem.Tag = "Cut";
            this.剪切TextToolStripMenuItem.Text = "剪切";
            this.剪切TextToolStripMenuItem.Click += new System.EventHandler(this.TextOrderToolStripMenuItem_Click);
            // 
            // 删除TextToolStripMenuItem
            // 
            this.删除TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.删除TextToolStripMenuItem.Name = "删除TextToolStripMenuItem";
            this.删除TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.删除TextToolStripMenuItem.Tag = "Delete";
            this.删除TextToolStripMenuItem.Text = "删除";
            this.删除TextToolStripMenuItem.Click += new System.EventHandler(this.TextOrderToolStripMenuItem_Click);
            // 
            // 清空TextToolStripMenuItem
            // 
            this.清空TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.清空TextToolStripMenuItem.Name = "清空TextToolStripMenuItem";
            this.清空TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.清空TextToolStripMenuItem.Tag = "DeleteAll";
            this.清空TextToolStripMenuItem.Text = "清空";
            this.清空TextToolStripMenuItem.Click += new System.EventHandler(this.TextOrderToolStripMenuItem_Click);
            // 
            // 全选TextToolStripMenuItem
            // 
            this.全选TextToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.全选TextToolStripMenuItem.Name = "全选TextToolStripMenuItem";
            this.全选TextToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.全选TextToolStripMenuItem.Tag = "SelectAll";
            this.全选TextToolStripMenuItem.Text = "全选";
            this.全选TextToolStripMenuItem.Click += new System.EventHandler(this.TextOrderToolStripMenuItem_Click);
            // 
            // richTextContextMenuStrip
            // 
            this.richTextContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑ToolStripMenuItem,
            this.撤销ToolStripMenuItem,
            this.剪切ToolStripMenuItem,
            this.复制ToolStripMenuItem,
            this.粘贴ToolStripMenuItem,
            this.全选ToolStripMenuItem});
            this.richTextContextMenuStrip.Name = "richTextContextMenuStrip";
            this.richTextContextMenuStrip.Size = new System.Drawing.Size(137, 136);
            this.richTextContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.richTextContextMenuStrip_Opening);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // 撤销ToolStripMenuItem
            // 
            this.撤销ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.撤销ToolStripMenuItem.Name = "撤销ToolStripMenuItem";
            this.撤销ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.撤销ToolStripMenuItem.Text = "撤销";
            this.撤销ToolStripMenuItem.Click += new System.EventHandler(this.撤销ToolStripMenuItem_Click);
            // 
            // 剪切ToolStripMenuItem
            // 
            this.剪切ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            this.剪切ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.剪切ToolStripMenuItem.Text = "剪切";
            this.剪切ToolStripMenuItem.Click += new System.EventHandler(this.剪切ToolStripMenuItem_Click);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // webContextMenuStrip
            // 
            this.webContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.编辑WebBrowserToolStripMenuItem,
            this.插入HTMLToolStripMenuItem});
            this.webContextMenuStrip.Name = "webContextMenuStrip";
            this.webContextMenuStrip.Size = new System.Drawing.Size(137, 48);
            this.webContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.webContextMenuStrip_Opening);
            // 
            // 编辑WebBrowserToolStripMenuItem
            // 
            this.编辑WebBrowserToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.编辑WebBrowserToolStripMenuItem.Name = "编辑WebBrowserToolStripMenuItem";
            this.编辑WebBrowserToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.编辑WebBrowserToolStripMenuItem.Text = "编辑";
            this.编辑WebBrowserToolStripMenuItem.Click += new System.EventHandler(this.编辑WebBrowserToolStripMenuItem_Click);
            // 
            // 插入HTMLToolStripMenuItem
            // 
            this.插入HTMLToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.插入HTMLToolStripMenuItem.Name = "插入HTMLToolStripMenuItem";
            this.插入HTMLToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.插入HTMLToolStripMenuItem.Text = "插入HTML代码";
            this.插入HTMLToolStripMenuItem.Click += new System.EventHandler(this.插入HTMLToolStripMenuItem_Click);
            // 
            // MutiWebbrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.flatTabControl1);
            this.Name = "MutiWebbrowser";
            this.Size = new System.Drawing.Size(400, 410);
            this.textContextMenuStrip.ResumeLayout(false);
            this.richTextContextMenuStrip.ResumeLayout(false);
            this.webContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FlatTabControl flatTabControl1;
        private System.Windows.Forms.ContextMenuStrip textContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip richTextContextMenuStrip;
        private System.Windows.Forms.ContextMenuStrip webContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 编辑TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 剪切TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全选TextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 撤销ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 剪切ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑WebBrowserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 插入HTMLToolStripMenuItem;
    }
}
