using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;

namespace SmileBook
{
	class Document
    {
        #region 数据成员
        private string name;
		private string text = "新建文件";
		private DocumentType type = DocumentType.None;
		private bool isEdit = false;
		private bool isOpen = false;
		private ProtectedType protectedType = ProtectedType.None;
		private bool hasModified = false;
		internal string parentName = "";
		private bool initialed = false;

		internal Point bookMark = Point.Empty;
		private Brush brush = Brushes.SkyBlue;
		internal string letterPaper="";
		private string reference="";
		private DateTime modefiTime = DateTime.Now;
		private DateTime browseTime = DateTime.Now;
		private DateTime createTime = DateTime.Now;

		private int iconId = -1;

		private Color foreColor = Color.Red;
		private Color hightLightColor = Color.Yellow;
		private Color backColor = Color.Blue;
        #endregion

		/// <summary>
		/// SQL 字符串转义
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles single quotes so a value fits inside a quoted SQL literal. Null stays null,
			// and concatenation turns it into empty text.
			return value == null ? null : value.Replace("'", "''");
		}

        #region 属性

		/// <summary>
		/// 文档名
		/// </summary>
		public string Name 
		{ 
			get
			{
				return this.name;
			}
		}

		/// <summary>
		/// 文档正文
		/// </summary>
		public string Text 
		{
			get
			{
				return this.text;
			}
			set
			{
				// The database is written only when the value differs, and the field changes only
				// if a row was updated, so the object never holds text the database refused.
				if(this.text!=value)
				{
					string sql="Update [node] Set [text]='"+SqlText(value)+"' Where [name]='"+SqlText(Name)+"'";
					if(myDBO.Update(sql)>0)
						this.text=value;
				}
			}
		}

		/// <summary>
		/// 文档类型
		/// </summary>
		public DocumentType Type 
		{
			get
			{
				return this.type;
			}
			set
			{
				// Type can be set only once: a document still at None takes its first real type,
				// and later changes are ignored both here and in the database.
				if (this.type==DocumentType.None&&value!=DocumentType.None)
				{
					string sql="Update [node] Set [type]='"+value+"' Where [name]='"+SqlText(Name)+"'";
					if(myDBO.Update(sql)>0)
                        this.type=value;
                }
			}
        }

		/// <summary>
		/// 文件内容
		/// </summary>
		public string DocumentText 
		{
			get 
			{
				string sql="SELECT document From node Where name='"+SqlText(Name)+"'";
				DataTable dt=new DataTable();
				if(myDBO.Select(sql,ref dt)&&dt.Rows.Count>0)
				{
					return dt.Rows[0]["document"].ToString();
				}
                // On a failed or empty read the getter returns this message as the content, not
                // null, so callers cannot tell it apart from real text.
                return "读取文档失败！";
			}
			set
			{
				// The body goes in as a LongVarChar parameter instead of quoted text, so long
				// content needs no escaping. OLE DB binds parameters by position, not by the @doc
				// name.
				string sql="Update node SET document=@doc,modifytime=#"+System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"# where [name]='"+SqlText(Name)+"'";
				using (OleDbCommand cmd = new OleDbCommand(sql,myDBO.Connecting))
				{
					cmd.Parameters.Add(new OleDbParameter("@doc", OleDbType.LongVarChar));  
					cmd.Parameters["@doc"].Value = value;
					if (cmd.ExecuteNonQuery() <= 0)
					{
						MessageBox.Show(" 保持失败！");
					}
				}
            }
		}

		/// <summary>
		/// 书签
		/// </summary>
		public Point BookMark 
		{
			get
			{
				return this.bookMark;
			}
			set
			{
				if(this.bookMark!=value)
				{
					string sql="Update [node] Set [bookmark]='"+value.X+","+value.Y+"' Where [name]='"+SqlText(Name)+"'";
					if(myDBO.Update(sql)>0)
						this.bookMark=value;
				}
			}
		}

		/// <summary>
		/// 画笔，可以修改
		/// </summary>
		public Brush Brush 
		{
			get
			{
				return this.brush;
			}
			set
			{
				string sql="Update [node] Set [brush]='"+value.ToString()+"' Where [name]='"+SqlText(Name)+"'";
				if(myDBO.Update(sql)>0)
					this.brush=value;
			}
		}

		/// <summary>
		/// 信纸
		/// </summary>
		public string LetterPaper 
		{
			get
			{
				return this.letterPaper;
			}
			set
			{
                string sql="Update [node] Set [letterpaper]='"+SqlText(value)+"' Where [name]='"+SqlText(Name)+"'";
				if(myDBO.Update(sql)>0)
					this.letterPaper=value;
			}
		}

		/// <summary>
		/// 网址路径
		/// </summary>
		public string Reference 
		{
			get
			{
                return this.reference;
			}
			set
			{
				string sql="Update [node] Set [reference]='"+SqlText(value)+"' Where [name]='"+SqlText(Name)+"'";
				if(myDBO.Update(sql)>0)
                    this.reference=value;
			}
		}

		/// <summary>
		/// 文档是否在编辑
		/// </summary>
		public bool IsEdit 
		{
			get
			{
				return this.isEdit;
			}
			set
			{
				// Editing implies open, and closing implies not editing. Each setter calls the
				// other only on the value that ends the recursion, so the pair cannot loop.
				this.isEdit=value;
				if(value==true)
					IsOpen=true;
			}
		}

		/// <summary>
		/// 文档是否打开
		/// </summary>
		public bool IsOpen 
		{
			get
			{
				return this.isOpen;
			}
			set
			{
				this.isOpen=value;
				if(value==false)
					IsEdit=false;
			}
		}

		/// <summary>
		/// 文档保护类型
		/// </summary>
		public ProtectedType ProtectedType
		{
			get
			{
				// OnceView is never written to the database by the setter. The first read after it
				// is set re-reads the stored level into the field and still reports OnceView; later
				// reads return the stored level, so the view-once state lasts for one read.
				if(this.protectedType==ProtectedType.OnceView)
				{
					string sql="Select [protectedtype] from [node] where [name]='"+SqlText(Name)+"'";
					DataTable dt=new DataTable();
					if(myDBO.Select(sql,ref dt)&&dt.Rows.Count>0)
					{
						protectedType=Kernel.ProtectedTypeFromString(dt.Rows[0][0].ToString());
					}
					else
						MessageBox.Show("应用程序发生错误，请尽快重启应用程序");
					return ProtectedType.OnceView;
				}
				return this.protectedType;
			}
			set
			{
				// OnceView is held in memory only; any other level is stored first and kept in the
				// field only when at least one row was updated.
				if(value==ProtectedType.OnceView)
				{
					this.protectedType=value;
					return;
				}
				string sql="Update [node] Set [protectedtype]='"+value+"' Where [name]='"+SqlText(Name)+"'";
				if(myDBO.Update(sql)>0)
					this.protectedType=value;
			}
		}

		/// <summary>
		/// 文档已修改过，存储操作用
		/// </summary>
		public bool HasModefied
		{
			get
			{
				return this.hasModified;
			}
			set
			{
				this.hasModified=value;
			}
		}

		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime ModefiTime
		{
			get
			{
				return this.modefiTime;
			}
			set
			{
                // Stored as local time with # delimiters, as DocumentText stamps it.
                string sql="Update [node] Set [modifytime]=#"+value.ToString("yyyy-MM-dd HH:mm:ss")+"# Where [name]='"+SqlText(Name)+"'";
				if(myDBO.Update(sql)>0)
					this.modefiTime=value;
			}
		}

		/// <summary>
		/// 创建时间
		/// </summary>
        public DateTime CreateTime
		{
			get
			{
				return this.createTime;
			}
		}

        /// <summary>
        /// 浏览时间
        /// </summary>
        public DateTime BrowseTime
        {
            get
            {
                return browseTime;
            }
            set
            {
                // As with ModefiTime, the time is written as local time.
                string sql = "Update [node] Set [browsetime]=#" + value.ToString("yyyy-MM-dd HH:mm:ss") + "# Where [name]='" + SqlText(Name) + "'";
                if (myDBO.Update(sql) > 0)
                    this.browseTime = value;
            }
        }

		/// <summary>
		/// 父文档名 可以修改
		/// </summary>
		public string ParentName 
		{
			get
			{
				return this.parentName;
			}
			set
			{
                string sql = "Update [node] Set [father]='" + SqlText(value) + "' Where [name]='" + SqlText(Name) + "'";
				if(myDBO.Update(sql)>0)
                    this.parentName=value;
			}
		}

		/// <summary>
		/// iconId idx*3 Opened idx*3+1 Closed idx*3+2
		/// </summary>
		public int IconId 
		{
			get
			{
				// With no stored id, a default comes from the type: Book 1, Folder 4, text-like
				// types 7, anything else 0.
				if(iconId==-1)
				{
					switch(type)
					{
						case DocumentType.Book:return 1;
						case DocumentType.Folder:return 4;
						case DocumentType.TextBox:
						case DocumentType.EnglishTextBox:
						case DocumentType.CodeTextBox:
						case DocumentType.RichTextBox:
						case DocumentType.WebBrowser:
						case DocumentType.Mail:return 7;
						default:return 0;
					}
				}
				return this.iconId;
			}
			set
			{
				// Only ids where id % 3 == 1 are stored: the plain icons of the tree's image list
				// (1 book, 4 folder, 7 document), each followed by its selected and open-tab icons.
				// Any other value, such as 0 from a failed parse, leaves the stored id unchanged.
				if(value % 3 == 1)
				{
					string sql="Update [node] Set [iconid]="+value+" Where [name]='"+SqlText(Name)+"'";
					if(myDBO.Update(sql)>0)
						this.iconId=value;
				}
			}
		}

		/// <summary>
		/// 正文前景色
		/// </summary>
		public Color ForeColor 
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				this.foreColor=value;
			}
		}

		/// <summary>
		/// 正文高亮色
		/// </summary>
		public Color HightLightColor 
		{
			get
			{
				return this.hightLightColor;
			}
			set
			{
				this.hightLightColor=value;
			}
		}

		/// <summary>
		/// 正文背景色
		/// </summary>
		public Color BackColor 
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor=value;
			}
		}

		/// <summary>
		/// 子文档（子集合）
		/// </summary>
		public DocumentCollection SubDocument
		{
			get
			{
                DocumentCollection docs = new DocumentCollection();
                // Child rows become new Document objects. Setting their properties through the
                // setters writes each value back to the database; father, bookmark and letter
                // paper go straight into the fields, as read. Only objects whose name is not yet
                // in Kernel.Documents are registered there.
                string sql = "Select [name],[text],[type],[iconid],[protectedtype],[father],[bookmark],[letterpaper] FROM [node] Where  [father]='" + SqlText(Name) + "' and [name] <> [father] ";
				DataTable dt=new DataTable();
				int parsedIconId=-1;
				if(myDBO.Selects(myDBO.Connecting,sql,ref dt)&&dt.Rows.Count>0)
				{
					for(int i=0;i<dt.Rows.Count;i++)
					{
						Document doc=new Document(dt.Rows[i]["name"].ToString());
						doc.Text=dt.Rows[i]["text"].ToString();
						doc.Type=Kernel.DocumentTypeFromString(dt.Rows[i]["type"].ToString());
						// When the parse fails, parsedIconId becomes 0, which the IconId setter ignores
						// because 0 % 3 != 1.
						int.TryParse(dt.Rows[i]["iconid"].ToString(),out parsedIconId);
						doc.IconId=parsedIconId;
						doc.IsEdit=false;
						doc.IsOpen=false;
						doc.ProtectedType=Kernel.ProtectedTypeFromString(dt.Rows[i]["protectedtype"].ToString());
						doc.parentName=dt.Rows[i]["father"].ToString();
						doc.bookMark=Kernel.BookMarkFromString(dt.Rows[i]["bookmark"].ToString());
						doc.letterPaper=dt.Rows[i]["letterpaper"].ToString();
						docs.Add(doc);
						if(!Kernel.Documents.Contains(doc.Name))
							Kernel.Documents.Add(doc);
					}
				}
                return docs;
            }
        }

        /// <summary>
        /// 子文件名字集
        /// </summary>
        public DataTable SubDocumentsName
        {
            get
            {
                // Returns null instead of an empty table when there are no children.
                string sql = "Select [name] FROM [node] Where  [father]='" + SqlText(Name) + "' and [name] <> [father] ";
                DataTable dt = new DataTable();
                if (myDBO.Selects(myDBO.Connecting, sql , ref dt) && dt.Rows.Count > 0)
                {
                    return dt;                   
                }
                return null;
            }
        }

        /// <summary>
        /// 子文档（取第一个）
        /// </summary>
        public Document TopDocument
        {
            get
            {
                // Without ORDER BY, which child counts as first is left to the database.
                string sql = "Select Top 1 [name],[text],[type],[iconid],[protectedtype],[father],[bookmark],[letterpaper] FROM [node] Where  [father] ='"+SqlText(Name)+"' and [father]<> [name] ";
                DataTable dt = new DataTable();
                int parsedIconId = -1;
                if (myDBO.Selects(myDBO.Connecting, sql, ref dt) && dt.Rows.Count > 0)
                {
                    Document doc = new Document(dt.Rows[0]["name"].ToString());
                    doc.Text = dt.Rows[0]["text"].ToString();
                    doc.Type = Kernel.DocumentTypeFromString(dt.Rows[0]["type"].ToString());
                    int.TryParse(dt.Rows[0]["iconid"].ToString(), out parsedIconId);
                    doc.IconId = parsedIconId;
                    doc.IsEdit = false;
                    doc.IsOpen = false;
                    doc.ProtectedType = Kernel.ProtectedTypeFromString(dt.Rows[0]["protectedtype"].ToString());
                    doc.parentName = dt.Rows[0]["father"].ToString();
                    doc.bookMark = Kernel.BookMarkFromString(dt.Rows[0]["bookmark"].ToString());
                    doc.letterPaper = dt.Rows[0]["letterpaper"].ToString();
                    if (!Kernel.Documents.Contains(doc.Name))
                        Kernel.Documents.Add(doc);
                    return doc ;
                }
                return null;
            }
        }

		/// <summary>
		/// 文档是否已经装载到集合中，防止重入，主要是递归方式查找文档的时候有用
		/// </summary>
		public bool Initialed 
		{
			get
			{
				return this.initialed;
			}
			set
			{
				this.initialed=value;
			}
		}
        #endregion

        /// <summary>
        /// 按文档名构造文档
        /// </summary>
        /// <param name="documentName">文档名</param>
        public Document(string documentName)
		{
			this.name=documentName;
		}

		/// <summary>
		/// Inserts a new node row and then sets the properties. An empty parent makes the document
		/// its own parent, which is how a root is stored; the child queries leave such rows out
		/// with name &lt;&gt; father.
		/// </summary>
		public Document(string documentName,string text,DocumentType documentType,string documentCode,int iconId,string parent)
		{
			if(parent == "")
				parent=documentName;
			string sql="INSERT INTO [node]([name],[text],[type],[document],[iconid],[father],[createtime],[protectedtype]) VALUES('"+ 
				SqlText(documentName) + "','" + SqlText(text) + "','" + documentType + "','" + SqlText(documentCode) + "'," + iconId + ",'" + SqlText(parent) + "',#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,'None')";
			myDBO.Insert(sql);
			
			this.name=documentName;
			// Each setter writes to the database again. Text stays at its default when it equals
			// the given text, and Type is not rewritten when documentType is None, because the
			// field already holds None.
			Text=text;
			Type=documentType;
			IconId=iconId;
			ParentName=parent;
			protectedType=ProtectedType.None;
		}

        public int UpateDatabase()
        {
            // Rewrites every stored column from the in-memory values and returns the count of
            // updated rows. A view-once document keeps the stored protection, since OnceView is
            // never written. penpath receives Brush.ToString(), the type name rather than the
            // colour.
            string sql = "Update [node] Set [text]='" + SqlText(Text) + "',[type]='" + Type + "',[iconid]=" + IconId + ",[protectedtype]=" + (protectedType == ProtectedType.OnceView ? "[protectedtype]" : "'" + protectedType + "'") + ",[father]='" + SqlText(ParentName) + "',[bookmark]='" + BookMark.X + "," + BookMark.Y + "',[letterpaper]='" + SqlText(LetterPaper) + "',[penpath]='" + Brush.ToString() + "' WHERE [name]='" + SqlText(Name) + "'";
            return myDBO.Update(sql);
        }
    }

    
}
