/*
 * Draws a push button with a gradient border, a background that changes across three visual
 * states, and centered text. Mouse and focus event handlers switch the State property, whose
 * setter invalidates the control so OnPaint redraws with the matching look: Normal, MouseOn (hover
 * or focus, with a soft glow) or MouseDown (a two-tone split fill). Clicks are left to the
 * inherited Click event, which owners such as AddMail subscribe to.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace SmileBook
{
	public class SmileButton : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		#region ButtonState
		public enum ButtonState
		{
			Normal,
			MouseOn,
			MouseDown
		}
		/// <summary>
		/// Backing field for State; change it through the property so the control repaints.
		/// </summary>
		private ButtonState _State = ButtonState.Normal;
		#endregion

		#region Cleaning Resource
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SmileButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SmileButton";
			this.Size = new System.Drawing.Size(75, 23);
			this.MouseLeave += new System.EventHandler(this.SmileButton_MouseLeave);
			this.Leave += new System.EventHandler(this.SmileButton_Leave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SmileButton_MouseDown);
			this.Enter += new System.EventHandler(this.SmileButton_Enter);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SmileButton_MouseUp);
			this.MouseEnter += new System.EventHandler(this.SmileButton_MouseEnter);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The border gradient runs from this partly transparent color at the top (alpha 150) to
		/// the opaque BottomBorderColor at the bottom row.
		/// </summary>
		private System.Drawing.Color TopBorderColor = Color.FromArgb(150,106,148,176);
		private System.Drawing.Color BottomBorderColor = Color.FromArgb(106,148,176);
		private System.Drawing.Color AngleBorderColor = Color.FromArgb(80,106,148,176);
		public SmileButton()
		{
			InitializeComponent();
			// A transparent background lets the parent show through the corner pixels that the
			// clipped outline leaves undrawn.
			this.BackColor = Color.Transparent;
		}
		/// <summary>
		/// The setter invalidates on every assignment, even to the same value; the event handlers
		/// compare first to avoid needless repaints.
		/// </summary>
		public ButtonState State
		{
			get
			{
				return _State;
			}
			set
			{
				_State = value;	
				this.Invalidate();
			}
		}
		/// <summary>
		/// UserControl hides Text from the designer, so it is overridden only to make it browsable
		/// and serialized; get and set pass straight to the base.
		/// </summary>
		[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// The gradient spans y=0 to the last pixel row, Height-1, so with the default 75x23
			// size it ends at y=22.
			using(Brush bBorder = new LinearGradientBrush(new Point(0,0),new Point(0,this.Height-1),TopBorderColor,BottomBorderColor))
			using(Pen pBorder = new System.Drawing.Pen(bBorder))
			{
				GraphicsPath path = new GraphicsPath();		
				#region Border Path
				// Each AddLine with equal endpoints adds a single point, and together they trace
				// an outline with the four corner pixels cut off; for 75x23 the top edge runs from
				// x=1 to x=73 and the left edge from y=1 to y=21.
				path.AddLine(1,0,1,0);	
				path.AddLine(0,1,0,1);
				path.AddLine(0,this.Height-2,0,this.Height-2);	
				path.AddLine(1,this.Height-1,1,this.Height-1);
				path.AddLine(this.Width-2,this.Height-1,this.Width-2,this.Height-1);	
				path.AddLine(this.Width-1,this.Height-1,this.Width-1,this.Height-1);
				path.AddLine(this.Width-1,1,this.Width-1,1);		
				path.AddLine(this.Width-2,0,this.Width-2,0);
				path.AddLine(1,0,1,0);
				#endregion
				e.Graphics.DrawPath(pBorder,path);
				path.Dispose();				
				// At most one branch runs, and each redraws the interior one pixel inside the
				// border.
				if(State == ButtonState.Normal)
				{
							
					#region BackGround Path
					// Same clipped-corner shape, inset by one pixel, filled with a light vertical
					// gradient and then stroked white.
					path = new GraphicsPath();		
					path.AddLine(2,1,2,1);	
					path.AddLine(1,2,1,2);
					path.AddLine(1,this.Height-3,1,this.Height-3);	
					path.AddLine(2,this.Height-2,2,this.Height-2);
					path.AddLine(this.Width-3,this.Height-2,this.Width-3,this.Height-2);	
					path.AddLine(this.Width-2,this.Height-3,this.Width-2,this.Height-3);
					path.AddLine(this.Width-2,2,this.Width-2,2);		
					path.AddLine(this.Width-3,1,this.Width-3,1);
					path.AddLine(2,1,2,1);
					#endregion
					Brush bBack = new LinearGradientBrush(new Point(0,0),new Point(0,this.Height),Color.FromArgb(250,250,250),Color.FromArgb(212,220,229));
					path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
					e.Graphics.FillPath(bBack,path);	
					e.Graphics.DrawPath(Pens.White,path);
					bBack.Dispose();
					path.Dispose();
				}				
				else if(State == ButtonState.MouseOn)
				{
					#region BackGround Path
					path = new GraphicsPath();		
					path.AddLine(2,1,2,1);	
					path.AddLine(1,2,1,2);
					path.AddLine(1,this.Height-3,1,this.Height-3);	
					path.AddLine(2,this.Height-2,2,this.Height-2);
					path.AddLine(this.Width-3,this.Height-2,this.Width-3,this.Height-2);	
					path.AddLine(this.Width-2,this.Height-3,this.Width-2,this.Height-3);
					path.AddLine(this.Width-2,2,this.Width-2,2);		
					path.AddLine(this.Width-3,1,this.Width-3,1);
					path.AddLine(2,1,2,1);
					#endregion
					Brush bBack = new LinearGradientBrush(new Point(0,0),new Point(0,this.Height),Color.FromArgb(250,250,250),Color.FromArgb(212,220,229));
					// MouseOn fills the same shape and gradient as Normal but skips the white
					// stroke and adds a glow instead.
					path.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
					e.Graphics.FillPath(bBack,path);	
					bBack.Dispose();
					// A near-transparent blue (alpha 10) is stroked four times with widths 5 down
					// to 2, so the tint builds up and is strongest right along the outline, where
					// all four pens overlap.
					using(Brush bGlow = new SolidBrush(Color.FromArgb(10,Color.Blue)))
					using(Pen pGlow5 = new Pen(bGlow,5), pGlow4 = new Pen(bGlow,4), pGlow3 = new Pen(bGlow,3), pGlow2 = new Pen(bGlow,2))
					{
						e.Graphics.DrawPath(pGlow5,path);
						e.Graphics.DrawPath(pGlow4,path);
						e.Graphics.DrawPath(pGlow3,path);
						e.Graphics.DrawPath(pGlow2,path);
					}
					path.Dispose();

				}
				else if(State == ButtonState.MouseDown)
				{
					
					#region BackGround Path
					// MouseDown splits the interior at Height/2 (integer division, 11 for height
					// 23) into a top and a bottom polygon, each filled with its own gradient.
					path = new GraphicsPath();		
					path.AddLine(2,1,2,1);	
					path.AddLine(1,2,1,2);
					path.AddLine(1,this.Height/2,1,this.Height/2);	
					path.AddLine(this.Width-3,this.Height/2,this.Width-3,this.Height/2);	
					path.AddLine(this.Width-2,2,this.Width-2,2);		
					path.AddLine(this.Width-3,1,this.Width-3,1);
					path.AddLine(2,1,2,1);

					#endregion
					Brush bBackTop = new LinearGradientBrush(new Point(0,0),new Point(0,this.Height),Color.FromArgb(219,233,243),Color.FromArgb(206,222,238));
					path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
					e.Graphics.FillPath(bBackTop,path);	
					bBackTop.Dispose();
					path.Dispose();

					// The bottom shape lists no final point back to its start; FillPath closes the
					// figure implicitly.
					path = new GraphicsPath();		
					path.AddLine(1,this.Height/2,1,this.Height/2);
					path.AddLine(1,this.Height-3,1,this.Height-3);	
					path.AddLine(2,this.Height-2,2,this.Height-2);
					path.AddLine(this.Width-3,this.Height-2,this.Width-3,this.Height-2);	
					path.AddLine(this.Width-2,this.Height-3,this.Width-2,this.Height-3);
					path.AddLine(this.Width-2,this.Height/2,this.Width-2,this.Height/2);
					Brush bBackBot = new LinearGradientBrush(new Point(0,0),new Point(0,this.Height),Color.FromArgb(196,215,235),Color.FromArgb(187,216,238));
					path.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
					e.Graphics.FillPath(bBackBot,path);	
					bBackBot.Dispose();
					path.Dispose();
				}
				// Text is centered both ways in the area inside the right and bottom border;
				// LineLimit drops any line that would only partly fit.
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				sf.FormatFlags = StringFormatFlags.LineLimit;

				// Anti-aliased rendering is switched on only for the string and set back to
				// SystemDefault right after drawing it.
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
				using(Brush bText = new SolidBrush(this.ForeColor))
					e.Graphics.DrawString(this.Text,this.Font,bText,new Rectangle(0,0,this.Width-1,this.Height-1),sf);
				sf.Dispose();
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			}	

		}

		/// <summary>
		/// Mouse entry and keyboard focus (Enter) both show MouseOn, and leaving either returns to
		/// Normal, so moving the pointer off a focused button also clears its highlight.
		/// </summary>
		private void SmileButton_MouseEnter(object sender, System.EventArgs e)
		{
			if(this.State != ButtonState.MouseOn)
			{
				this.State = ButtonState.MouseOn;
			}
		}

		private void SmileButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.State != ButtonState.MouseDown)
			{
				this.State = ButtonState.MouseDown;
			}
		}

		/// <summary>
		/// MouseUp always returns to MouseOn, whichever mouse button was released and wherever the
		/// pointer is; a later MouseLeave sets Normal.
		/// </summary>
		private void SmileButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.State != ButtonState.MouseOn)
			{
				this.State = ButtonState.MouseOn;
			}
		}

		private void SmileButton_MouseLeave(object sender, System.EventArgs e)
		{
			if(this.State != ButtonState.Normal)
			{
				this.State = ButtonState.Normal;
			}
		}

		private void SmileButton_Enter(object sender, System.EventArgs e)
		{
			if(this.State != ButtonState.MouseOn)
			{
				this.State = ButtonState.MouseOn;
			}
		}

		private void SmileButton_Leave(object sender, System.EventArgs e)
		{
			if(this.State != ButtonState.Normal)
			{
				this.State = ButtonState.Normal;
			}
		}

	}
}
