namespace SmileBook
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.flatTabControl1 = new FlatTabControl();
            this.nodeTabPage = new System.Windows.Forms.TabPage();
            this.smileTreeView1 = new SmileTreeView();
            this.treeViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建书籍ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部折叠ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部展开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.smileCalendar1 = new SmileCalendar();
            this.mutiWebbrowser1 = new MutiWebbrowser();
            this.toolsTabPage = new System.Windows.Forms.TabPage();
            this.toolsBar1 = new ToolsBar();
            this.NodesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文本文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.代码文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.英文文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RTF文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.网页文档ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.我的书籍ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重命名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.加密ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.属性ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更多ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出电子书ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.searchContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.搜索数据库ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.搜索本页面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.搜索互联网ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开互联网ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于SmileBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.configureContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flatTabControl1.SuspendLayout();
            this.nodeTabPage.SuspendLayout();
            this.treeViewContextMenuStrip.SuspendLayout();
            this.toolsTabPage.SuspendLayout();
            this.NodesContextMenuStrip.SuspendLayout();
            this.searchContextMenuStrip.SuspendLayout();
            this.configureContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_word
            // 
            this.tb_word.Location = new System.Drawing.Point(34, 26);
            this.tb_word.Size = new System.Drawing.Size(473, 14);
            this.tb_word.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_word_KeyPress);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(3, 48);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(236)))), ((int)(((byte)(241)))));
            this.splitContainer1.Panel1.Controls.Add(this.flatTabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.smileCalendar1);
            this.splitContainer1.Panel2.Controls.Add(this.mutiWebbrowser1);
            this.splitContainer1.Size = new System.Drawing.Size(590, 410);
            this.splitContainer1.SplitterDistance = 187;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
            // 
            // flatTabControl1
            // 
            this.flatTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flatTabControl1.Controls.Add(this.nodeTabPage);
            this.flatTabControl1.ItemSize = new System.Drawing.Size(68, 17);
            this.flatTabControl1.Location = new System.Drawing.Point(-3, 0);
            this.flatTabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.flatTabControl1.Name = "flatTabControl1";
            this.flatTabControl1.SelectedColor = System.Drawing.SystemColors.ControlText;
            this.flatTabControl1.SelectedFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flatTabControl1.SelectedIndex = 0;
            this.flatTabControl1.SelectedItemIsDifferent = false;
            this.flatTabControl1.ShowCloseButton = false;
            this.flatTabControl1.Size = new System.Drawing.Size(194, 413);
            this.flatTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.flatTabControl1.TabForeColor = System.Drawing.Color.Black;
            this.flatTabControl1.TabIndex = 2;
            this.flatTabControl1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // nodeTabPage
            // 
            this.nodeTabPage.Controls.Add(this.smileTreeView1);
            this.nodeTabPage.Location = new System.Drawing.Point(4, 21);
            this.nodeTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.nodeTabPage.Name = "nodeTabPage";
            this.nodeTabPage.Size = new System.Drawing.Size(186, 388);
            this.nodeTabPage.TabIndex = 0;
            this.nodeTabPage.Text = "目录";
            this.nodeTabPage.UseVisualStyleBackColor = true;
            // 
            // smileTreeView1
            // 
            this.smileTreeView1.AllowDrop = true;
            this.smileTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.smileTreeView1.BackColor = System.Drawing.Color.White;
            this.smileTreeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.smileTreeView1.ContextMenuStrip = this.treeViewContextMenuStrip;
            this.smileTreeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.smileTreeView1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smileTreeView1.FullRowSelect = true;
            this.smileTreeView1.ImageIndex = 0;
            this.smileTreeView1.ImageList = this.treeViewImageList;
            this.smileTreeView1.ItemHeight = 22;
            this.smileTreeView1.Location = new System.Drawing.Point(-4, 0);
            this.smileTreeView1.Margin = new System.Windows.Forms.Padding(0);
            this.smileTreeView1.Name = "smileTreeView1";
            this.smileTreeView1.NormalNodeFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smileTreeView1.NormalNodeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.smileTreeView1.SelectedImageIndex = 0;
            this.smileTreeView1.SelectNodeFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smileTreeView1.SelectNodeForeColor = System.Drawing.Color.White;
            this.smileTreeView1.ShowLines = false;
            this.smileTreeView1.ShowNodeName = "";
            this.smileTreeView1.ShowNodeToolTips = true;
            this.smileTreeView1.ShowPlusMinus = false;
            this.smileTreeView1.ShowRootLines = false;
            this.smileTreeView1.Size = new System.Drawing.Size(189, 392);
            this.smileTreeView1.TabIndex = 1;
            this.smileTreeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.smileTreeView1_NodeMouseDoubleClick);
            this.smileTreeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.smileTreeView1_AfterLabelEdit);
            this.smileTreeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.smileTreeView1_BeforeExpand);
            this.smileTreeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.smileTreeView1_MouseUp);
            this.smileTreeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.smileTreeView1_NodeMouseClick);
            // 
            // treeViewContextMenuStrip
            // 
            this.treeViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建书籍ToolStripMenuItem,
            this.全部折叠ToolStripMenuItem,
            this.全部展开ToolStripMenuItem});
            this.treeViewContextMenuStrip.Name = "treeViewContextMenuStrip";
            this.treeViewContextMenuStrip.Size = new System.Drawing.Size(119, 70);
            // 
            // 新建书籍ToolStripMenuItem
            // 
            this.新建书籍ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.新建书籍ToolStripMenuItem.Name = "新建书籍ToolStripMenuItem";
            this.新建书籍ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.新建书籍ToolStripMenuItem.Text = "新建书籍";
            this.新建书籍ToolStripMenuItem.Click += new System.EventHandler(this.新建书籍ToolStripMenuItem_Click);
            // 
            // 全部折叠ToolStripMenuItem
            // 
            this.全部折叠ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.全部折叠ToolStripMenuItem.Name = "全部折叠ToolStripMenuItem";
            this.全部折叠ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.全部折叠ToolStripMenuItem.Text = "全部折叠";
            this.全部折叠ToolStripMenuItem.Click += new System.EventHandler(this.全部折叠ToolStripMenuItem_Click);
            // 
            // 全部展开ToolStripMenuItem
            // 
            this.全部展开ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.全部展开ToolStripMenuItem.Name = "全部展开ToolStripMenuItem";
            this.全部展开ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.全部展开ToolStripMenuItem.Text = "全部展开";
            this.全部展开ToolStripMenuItem.Click += new System.EventHandler(this.全部展开ToolStripMenuItem_Click);
            // 
            // treeViewImageList
            // 
            this.treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeViewImageList.ImageStream")));
            this.treeViewImageList.TransparentColor = System.Drawing.Color.Empty;
            this.treeViewImageList.Images.SetKeyName(0, "credit-card.png");
            this.treeViewImageList.Images.SetKeyName(1, "address-book.png");
            this.treeViewImageList.Images.SetKeyName(2, "address-book--arrow.png");
            this.treeViewImageList.Images.SetKeyName(3, "address-book--pencil.png");
            this.treeViewImageList.Images.SetKeyName(4, "folder.png");
            this.treeViewImageList.Images.SetKeyName(5, "folder--arrow.png");
            this.treeViewImageList.Images.SetKeyName(6, "folder--pencil.png");
            this.treeViewImageList.Images.SetKeyName(7, "document.png");
            this.treeViewImageList.Images.SetKeyName(8, "document--arrow.png");
            this.treeViewImageList.Images.SetKeyName(9, "document--pencil.png");
            this.treeViewImageList.Images.SetKeyName(10, "credit-card--arrow.png");
            this.treeViewImageList.Images.SetKeyName(11, "credit-card--pencil.png");
            // 
            // smileCalendar1
            // 
            this.smileCalendar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.smileCalendar1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smileCalendar1.Location = new System.Drawing.Point(0, 0);
            this.smileCalendar1.Margin = new System.Windows.Forms.Padding(6);
            this.smileCalendar1.Name = "smileCalendar1";
            this.smileCalendar1.Size = new System.Drawing.Size(400, 410);
            this.smileCalendar1.TabIndex = 2;
            this.smileCalendar1.WeekFont = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smileCalendar1.WeekInEnglish = true;
            // 
            // mutiWebbrowser1
            // 
            this.mutiWebbrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mutiWebbrowser1.Location = new System.Drawing.Point(0, 0);
            this.mutiWebbrowser1.Name = "mutiWebbrowser1";
            this.mutiWebbrowser1.Size = new System.Drawing.Size(400, 410);
            this.mutiWebbrowser1.TabIndex = 1;
            this.mutiWebbrowser1.AfterRemoveTabPage += new System.EventHandler(this.mutiWebbrowser1_AfterRemoveTabPage);
            this.mutiWebbrowser1.AfterAddTabPage += new System.ComponentModel.CancelEventHandler(this.mutiWebbrowser1_AfterAddTabPage);
            this.mutiWebbrowser1.AfterSelectedTabPageChanged += new System.EventHandler(this.mutiWebbrowser1_AfterSelectedTabPageChanged);
            // 
            // toolsTabPage
            // 
            this.toolsTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolsTabPage.Controls.Add(this.toolsBar1);
            this.toolsTabPage.Location = new System.Drawing.Point(4, 21);
            this.toolsTabPage.Name = "toolsTabPage";
            this.toolsTabPage.Size = new System.Drawing.Size(186, 388);
            this.toolsTabPage.TabIndex = 1;
            this.toolsTabPage.Text = "工具";
            // 
            // toolsBar1
            // 
            this.toolsBar1.BackColor = System.Drawing.Color.DimGray;
            this.toolsBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolsBar1.BackgroundImage")));
            this.toolsBar1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolsBar1.Location = new System.Drawing.Point(0, 0);
            this.toolsBar1.Name = "toolsBar1";
            this.toolsBar1.Size = new System.Drawing.Size(777, 25);
            this.toolsBar1.TabIndex = 0;
            this.toolsBar1.Visible = false;
            // 
            // NodesContextMenuStrip
            // 
            this.NodesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.重命名ToolStripMenuItem,
            this.加密ToolStripMenuItem,
            this.删除ToolStripMenuItem1,
            this.属性ToolStripMenuItem,
            this.更多ToolStripMenuItem});
            this.NodesContextMenuStrip.Name = "treeViewContextMenuStrip";
            this.NodesContextMenuStrip.Size = new System.Drawing.Size(107, 136);
            this.NodesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.NodesContextMenuStrip_Opening);
            // 
            // 新建ToolStripMenuItem
            // 
            this.新建ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.新建ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文本文档ToolStripMenuItem,
            this.代码文档ToolStripMenuItem,
            this.英文文档ToolStripMenuItem,
            this.RTF文档ToolStripMenuItem,
            this.网页文档ToolStripMenuItem,
            this.文件夹ToolStripMenuItem,
            this.我的书籍ToolStripMenuItem});
            this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
            this.新建ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.新建ToolStripMenuItem.Text = "新建";
            // 
            // 文本文档ToolStripMenuItem
            // 
            this.文本文档ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.文本文档ToolStripMenuItem.Name = "文本文档ToolStripMenuItem";
            this.文本文档ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.文本文档ToolStripMenuItem.Text = "文本文档";
            this.文本文档ToolStripMenuItem.Click += new System.EventHandler(this.文本文档ToolStripMenuItem_Click);
            // 
            // 代码文档ToolStripMenuItem
            // 
            this.代码文档ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.代码文档ToolStripMenuItem.Name = "代码文档ToolStripMenuItem";
            this.代码文档ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.代码文档ToolStripMenuItem.Text = "代码文档";
            this.代码文档ToolStripMenuItem.Click += new System.EventHandler(this.代码文档ToolStripMenuItem_Click);
            // 
            // 英文文档ToolStripMenuItem
            // 
            this.英文文档ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.英文文档ToolStripMenuItem.Name = "英文文档ToolStripMenuItem";
            this.英文文档ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.英文文档ToolStripMenuItem.Text = "英文文档";
            this.英文文档ToolStripMenuItem.Click += new System.EventHandler(this.英文文档ToolStripMenuItem_Click);
            // 
            // RTF文档ToolStripMenuItem
            // 
            this.RTF文档ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.RTF文档ToolStripMenuItem.Name = "RTF文档ToolStripMenuItem";
            this.RTF文档ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.RTF文档ToolStripMenuItem.Text = "RTF 文档";
            this.RTF文档ToolStripMenuItem.Click += new System.EventHandler(this.RTF文档ToolStripMenuItem_Click);
            // 
            // 网页文档ToolStripMenuItem
            // 
            this.网页文档ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.网页文档ToolStripMenuItem.Name = "网页文档ToolStripMenuItem";
            this.网页文档ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.网页文档ToolStripMenuItem.Text = "网页文档";
            this.网页文档ToolStripMenuItem.Click += new System.EventHandler(this.网页文档ToolStripMenuItem_Click);
            // 
            // 文件夹ToolStripMenuItem
            // 
            this.文件夹ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.文件夹ToolStripMenuItem.Name = "文件夹ToolStripMenuItem";
            this.文件夹ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.文件夹ToolStripMenuItem.Text = "文件夹";
            this.文件夹ToolStripMenuItem.Click += new System.EventHandler(this.文件夹ToolStripMenuItem_Click);
            // 
            // 我的书籍ToolStripMenuItem
            // 
            this.我的书籍ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.我的书籍ToolStripMenuItem.Name = "我的书籍ToolStripMenuItem";
            this.我的书籍ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.我的书籍ToolStripMenuItem.Text = "Smile书籍";
            this.我的书籍ToolStripMenuItem.Click += new System.EventHandler(this.新建书籍ToolStripMenuItem_Click);
            // 
            // 重命名ToolStripMenuItem
            // 
            this.重命名ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.重命名ToolStripMenuItem.Name = "重命名ToolStripMenuItem";
            this.重命名ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.重命名ToolStripMenuItem.Text = "重命名";
            this.重命名ToolStripMenuItem.Click += new System.EventHandler(this.重命名ToolStripMenuItem_Click);
            // 
            // 加密ToolStripMenuItem
            // 
            this.加密ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.加密ToolStripMenuItem.Name = "加密ToolStripMenuItem";
            this.加密ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.加密ToolStripMenuItem.Text = "加密";
            this.加密ToolStripMenuItem.Click += new System.EventHandler(this.加密ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem1
            // 
            this.删除ToolStripMenuItem1.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.删除ToolStripMenuItem1.Name = "删除ToolStripMenuItem1";
            this.删除ToolStripMenuItem1.Size = new System.Drawing.Size(106, 22);
            this.删除ToolStripMenuItem1.Text = "删除";
            this.删除ToolStripMenuItem1.Click += new System.EventHandler(this.删除ToolStripMenuItem1_Click);
            // 
            // 属性ToolStripMenuItem
            // 
            this.属性ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.属性ToolStripMenuItem.Name = "属性ToolStripMenuItem";
            this.属性ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.属性ToolStripMenuItem.Text = "属性";
            this.属性ToolStripMenuItem.Click += new System.EventHandler(this.属性ToolStripMenuItem_Click);
            // 
            // 更多ToolStripMenuItem
            // 
            this.更多ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.更多ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出电子书ToolStripMenuItem});
            this.更多ToolStripMenuItem.Name = "更多ToolStripMenuItem";
            this.更多ToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.更多ToolStripMenuItem.Text = "更多";
            // 
            // 导出电子书ToolStripMenuItem
            // 
            this.导出电子书ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.导出电子书ToolStripMenuItem.Name = "导出电子书ToolStripMenuItem";
            this.导出电子书ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.导出电子书ToolStripMenuItem.Text = "导出电子书";
            this.导出电子书ToolStripMenuItem.Click += new System.EventHandler(this.导出电子书ToolStripMenuItem_Click);
            // 
            // searchContextMenuStrip
            // 
            this.searchContextMenuStrip.BackColor = System.Drawing.Color.White;
            this.searchContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.搜索数据库ToolStripMenuItem,
            this.搜索本页面ToolStripMenuItem,
            this.搜索互联网ToolStripMenuItem,
            this.打开互联网ToolStripMenuItem,
            this.关于SmileBookToolStripMenuItem});
            this.searchContextMenuStrip.Name = "searchContextMenuStrip";
            this.searchContextMenuStrip.ShowCheckMargin = true;
            this.searchContextMenuStrip.ShowImageMargin = false;
            this.searchContextMenuStrip.Size = new System.Drawing.Size(153, 136);
            // 
            // 搜索数据库ToolStripMenuItem
            // 
            this.搜索数据库ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.搜索数据库ToolStripMenuItem.Checked = true;
            this.搜索数据库ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.搜索数据库ToolStripMenuItem.Name = "搜索数据库ToolStripMenuItem";
            this.搜索数据库ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.搜索数据库ToolStripMenuItem.Text = "搜索数据库";
            this.搜索数据库ToolStripMenuItem.Click += new System.EventHandler(this.SearchStyleToolStripMenuItem_Click);
            // 
            // 搜索本页面ToolStripMenuItem
            // 
            this.搜索本页面ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.搜索本页面ToolStripMenuItem.Name = "搜索本页面ToolStripMenuItem";
            this.搜索本页面ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.搜索本页面ToolStripMenuItem.Text = "搜索本页面";
            this.搜索本页面ToolStripMenuItem.Click += new System.EventHandler(this.SearchStyleToolStripMenuItem_Click);
            // 
            // 搜索互联网ToolStripMenuItem
            // 
            this.搜索互联网ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.搜索互联网ToolStripMenuItem.Name = "搜索互联网ToolStripMenuItem";
            this.搜索互联网ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.搜索互联网ToolStripMenuItem.Text = "搜索互联网";
            this.搜索互联网ToolStripMenuItem.Click += new System.EventHandler(this.SearchStyleToolStripMenuItem_Click);
            // 
            // 打开互联网ToolStripMenuItem
            // 
            this.打开互联网ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.打开互联网ToolStripMenuItem.Name = "打开互联网ToolStripMenuItem";
            this.打开互联网ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.打开互联网ToolStripMenuItem.Text = "打开互联网";
            this.打开互联网ToolStripMenuItem.Click += new System.EventHandler(this.SearchStyleToolStripMenuItem_Click);
            // 
            // 关于SmileBookToolStripMenuItem
            // 
            this.关于SmileBookToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.关于SmileBookToolStripMenuItem.Name = "关于SmileBookToolStripMenuItem";
            this.关于SmileBookToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.关于SmileBookToolStripMenuItem.Text = "关于SmileBook";
            this.关于SmileBookToolStripMenuItem.Click += new System.EventHandler(this.关于SmileBookToolStripMenuItem_Click);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // configureContextMenuStrip
            // 
            this.configureContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设置ToolStripMenuItem,
            this.关于ToolStripMenuItem});
            this.configureContextMenuStrip.Name = "configureContextMenuStrip";
            this.configureContextMenuStrip.Size = new System.Drawing.Size(95, 48);
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.设置ToolStripMenuItem.Text = "设置";
            this.设置ToolStripMenuItem.Click += new System.EventHandler(this.设置ToolStripMenuItem_Click);
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.BackgroundImage = global::SmileBook.Properties.Resources.ContextMenu;
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.关于ToolStripMenuItem.Text = "关于";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于SmileBookToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(596, 461);
            this.Controls.Add(this.splitContainer1);
            this.ContextMenuStrip = this.configureContextMenuStrip;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Text = "SmileBook";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ShowNewWordClick += new System.EventHandler(this.ShowNewWord_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Leave += new System.EventHandler(this.MainForm_Leave);
            this.LastPage_Click += new System.EventHandler(this.MainForm_LastPage_Click);
            this.Search_Click += new System.EventHandler(this.MainForm_Search_Click);
            this.SearchStyle_Click += new System.EventHandler(this.MainForm_SearchStyle_Click);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Enter += new System.EventHandler(this.MainForm_Enter);
            this.NextPage_Click += new System.EventHandler(this.MainForm_NextPage_Click);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.tb_word, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.flatTabControl1.ResumeLayout(false);
            this.nodeTabPage.ResumeLayout(false);
            this.treeViewContextMenuStrip.ResumeLayout(false);
            this.toolsTabPage.ResumeLayout(false);
            this.NodesContextMenuStrip.ResumeLayout(false);
            this.searchContextMenuStrip.ResumeLayout(false);
            this.configureContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList treeViewImageList;
        private SmileTreeView smileTreeView1;
        private FlatTabControl flatTabControl1;
        private System.Windows.Forms.TabPage nodeTabPage;
        private System.Windows.Forms.TabPage toolsTabPage;
        private System.Windows.Forms.ContextMenuStrip NodesContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 文本文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RTF文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 网页文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 文件夹ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 我的书籍ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重命名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 加密ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 属性ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip treeViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新建书籍ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部折叠ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部展开ToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ContextMenuStrip searchContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 搜索数据库ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 搜索本页面ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 搜索互联网ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开互联网ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 代码文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 英文文档ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 更多ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出电子书ToolStripMenuItem;
        private System.Windows.Forms.Timer timer2;
        public MutiWebbrowser mutiWebbrowser1;
        private SmileCalendar smileCalendar1;
        private System.Windows.Forms.ContextMenuStrip configureContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于SmileBookToolStripMenuItem;
    }
}
