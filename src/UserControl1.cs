/*
 * Hosts a web browser control that is usually wider than this control and pans it sideways by
 * moving its Left offset (0 or negative), while vertical position is read and written as the page
 * body's scrollTop through late-bound reflection calls. A host sets the public set_ fields and
 * margin, then calls disp_ini once the parent form is sized and navi to load a page.
 * DocumentComplete then captures the document and body, restores the saved position and refreshes
 * which buttons are enabled. Arrow buttons step once on mouse down, then timer1 repeats until
 * mouse up or an edge, and timer2 rechecks the arrow buttons every 500 ms. Vertical offsets are
 * kept as negative numbers, measured from the top or from the bottom of the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Reflection;
using System.Text.RegularExpressions;

/*
該当バージョンでは、IEのバージョンは、6.0.5730.0015だったが、
他のバージョンでは変化があった模様で、
`this.html_body' is null などの例外が発生した。
対策として、mshtml.dll への参照を止めて、
動的メソッド呼出しに変更した*/
    
namespace IXRIRA
{
	/// <summary>
	/// UserControl1 の概要の説明です。
	/// </summary>
	public class UserControl1 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Panned horizontally by changing Left, so Left of -220 means the view starts 220 px into
		/// the page; its width may exceed this control's width.
		/// </summary>
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.Button button_left;
		private System.Windows.Forms.Button button_right;
		private System.Windows.Forms.Button button_up;
		private System.Windows.Forms.Button button_down;
		private System.Windows.Forms.Button button_memory_write;
		private System.Windows.Forms.Button button_memory_read;
		private System.Windows.Forms.Button button_step;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label_wait;
		private System.Windows.Forms.Button button_topLeft;
		private System.Windows.Forms.Button button_URL_get;
		private System.Windows.Forms.Button button_URL_set;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button button_bottomLeft;
		private System.Windows.Forms.Button button_width;
		private System.Windows.Forms.Timer timer2;
		private System.Drawing.Font font_normal;
		private System.Drawing.Font font_bold;

		/// <summary>
		/// Scroll steps in pixels; step toggles between these two, and timer1 halves step_normal to
		/// 20 while an arrow is held.
		/// </summary>
		private const int step_little = 1;
		private const int step_normal = 40;
		/// <summary>
		/// COM type obtained in axWebBrowser1_complete; every InvokeMember call goes through it, so
		/// it is null until the first document completes.
		/// </summary>
		private System.Type typ;
		/// <summary>
		/// Browser width used when set_W is 0.
		/// </summary>
		private int BW = 800;
		private int step = step_normal;
		/// <summary>
		/// Which arrow timer1 keeps repeating, one of the four scroll_direct_ constants below.
		/// </summary>
		private int scroll_direct = scroll_direct_left;
		private const int scroll_direct_left  = 0;
		private const int scroll_direct_right = 1;
		private const int scroll_direct_up    = 2;
		private const int scroll_direct_down  = 3;
		/// <summary>
		/// Milliseconds: scroll_T1 is the delay before repeating starts, scroll_T2 the interval
		/// between repeats.
		/// </summary>
		private const int scroll_T1 = 300;
		private const int scroll_T2 =  80;

		/// <summary>
		/// One-shot request that the next navigation completes at the top-left corner instead of
		/// the saved position; cleared on that completion.
		/// </summary>
		private bool set_zero_location = false;
		/// <summary>
		/// Set by navi and navi_blank so that only their completions restore the position and hide
		/// the wait label; completions without these calls leave the position alone.
		/// </summary>
		private bool set_navi_call = false;
		private object html_doc = null;
		/// <summary>
		/// Late-bound document and body; html_body stays null until a page completes, and
		/// check_button_arrow_enable returns early while it is null.
		/// </summary>
		private object html_body = null;


		/// <summary>
		/// Gap in pixels kept on every side between this control and its parent form, applied by
		/// disp_ini.
		/// </summary>
		public  int    margin = 0;

		/// <summary>
		/// Saved view: set_X is the browser Left, set_Y the negative vertical offset, set_W the
		/// browser width (0 means BW), and set_bottom tells whether set_Y is measured from the page
		/// bottom.
		/// </summary>
		public  int    set_X = 0;
		public  int    set_Y = 0;
		public  int    set_W = 0;
		public  bool   set_bottom = false;
		/// <summary>
		/// Anchor for the page being shown: copied from set_bottom in navi and changed by the
		/// corner buttons; get_Y and get_bottom read this one.
		/// </summary>
		private bool   set_bottom2 = false;
		public  string set_URL = "";
		/// <summary>
		/// Raised here for the host to read; this control never clears either flag.
		/// </summary>
		public  bool   memory_write_req = false;
		public  bool   memory_write_req_only_width = false;

		public bool   disp_menu_flag = true;
		/// <summary>
		/// When true, the next navi completion skips the position restore once and resets the flag.
		/// </summary>
		public bool   keep_pos = false;
		/// <summary>
		/// Cleared at each navi or navi_blank and set by NavigateError.
		/// </summary>
		public bool   error_navi = false;
		/// <summary>
		/// One-shot: the next completion focuses the page body and clears it.
		/// </summary>
		public bool   focus_req = false;

		private			System.ComponentModel.IContainer	components = null;
      
		public UserControl1()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The designer container owns toolTip1, timer1 and timer2, so disposing it releases them.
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

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControl1));
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.button_left = new System.Windows.Forms.Button();
			this.button_right = new System.Windows.Forms.Button();
			this.button_up = new System.Windows.Forms.Button();
			this.button_down = new System.Windows.Forms.Button();
			this.button_memory_write = new System.Windows.Forms.Button();
			this.button_memory_read = new System.Windows.Forms.Button();
			this.button_step = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button_topLeft = new System.Windows.Forms.Button();
			this.button_URL_get = new System.Windows.Forms.Button();
			this.button_URL_set = new System.Windows.Forms.Button();
			this.button_bottomLeft = new System.Windows.Forms.Button();
			this.button_width = new System.Windows.Forms.Button();
			this.label_wait = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.SuspendLayout();
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(16, 16);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(348, 192);
			this.axWebBrowser1.TabIndex = 0;
			this.axWebBrowser1.NavigateError += new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(this.axWebBrowser1_NavigateError);
			this.axWebBrowser1.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.axWebBrowser1_NavigateComplete2);
			this.axWebBrowser1.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.axWebBrowser1_DocumentComplete);
			// 
			// button_left
			// 
			this.button_left.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_left.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_left.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_left.Location = new System.Drawing.Point(280, 204);
			this.button_left.Name = "button_left";
			this.button_left.Size = new System.Drawing.Size(20, 20);
			this.button_left.TabIndex = 10;
			this.button_left.Text = "←";
			this.button_left.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.button_left, "左へスクロール");
			this.button_left.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_left_MouseUp);
			this.button_left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_left_MouseDown);
			// 
			// button_right
			// 
			this.button_right.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_right.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_right.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_right.Location = new System.Drawing.Point(340, 204);
			this.button_right.Name = "button_right";
			this.button_right.Size = new System.Drawing.Size(20, 20);
			this.button_right.TabIndex = 13;
			this.button_right.Text = "→";
			this.button_right.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.button_right, "右へスクロール");
			this.button_right.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_right_MouseUp);
			this.button_right.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_right_MouseDown);
			// 
			// button_up
			// 
			this.button_up.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_up.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_up.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_up.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_up.Location = new System.Drawing.Point(300, 204);
			this.button_up.Name = "button_up";
			this.button_up.Size = new System.Drawing.Size(20, 20);
			this.button_up.TabIndex = 11;
			this.button_up.Text = "↑";
			this.button_up.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.button_up, "上へスクロール");
			this.button_up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_up_MouseUp);
			this.button_up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_up_MouseDown);
			// 
			// button_down
			// 
			this.button_down.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_down.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_down.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_down.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_down.Location = new System.Drawing.Point(320, 204);
			this.button_down.Name = "button_down";
			this.button_down.Size = new System.Drawing.Size(20, 20);
			this.button_down.TabIndex = 12;
			this.button_down.Text = "↓";
			this.button_down.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.button_down, "下へスクロール");
			this.button_down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_down_MouseUp);
			this.button_down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_down_MouseDown);
			// 
			// button_memory_write
			// 
			this.button_memory_write.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_memory_write.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_memory_write.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_memory_write.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_memory_write.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_memory_write.Location = new System.Drawing.Point(128, 204);
			this.button_memory_write.Name = "button_memory_write";
			this.button_memory_write.Size = new System.Drawing.Size(40, 20);
			this.button_memory_write.TabIndex = 4;
			this.button_memory_write.Text = "mark";
			this.toolTip1.SetToolTip(this.button_memory_write, "次回は このページの このスクロール位置から 表示開始");
			this.button_memory_write.MouseEnter += new System.EventHandler(this.button_memory_write_MouseEnter);
			this.button_memory_write.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_memory_write_MouseDown);
			// 
			// button_memory_read
			// 
			this.button_memory_read.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_memory_read.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_memory_read.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_memory_read.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_memory_read.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_memory_read.Location = new System.Drawing.Point(168, 204);
			this.button_memory_read.Name = "button_memory_read";
			this.button_memory_read.Size = new System.Drawing.Size(32, 20);
			this.button_memory_read.TabIndex = 5;
			this.button_memory_read.Text = "ret";
			this.toolTip1.SetToolTip(this.button_memory_read, "mark の場所へ戻る");
			this.button_memory_read.MouseEnter += new System.EventHandler(this.button_memory_read_MouseEnter);
			this.button_memory_read.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_memory_read_MouseDown);
			// 
			// button_step
			// 
			this.button_step.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_step.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_step.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_step.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_step.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_step.Location = new System.Drawing.Point(200, 204);
			this.button_step.Name = "button_step";
			this.button_step.Size = new System.Drawing.Size(20, 20);
			this.button_step.TabIndex = 6;
			this.button_step.Text = "=";
			this.toolTip1.SetToolTip(this.button_step, "スクロール幅 切替え");
			this.button_step.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_step_MouseDown);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			this.toolTip1.ShowAlways = true;
			// 
			// button_topLeft
			// 
			this.button_topLeft.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_topLeft.BackColor = System.Drawing.SystemColors.Control;
			this.button_topLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_topLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_topLeft.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_topLeft.Location = new System.Drawing.Point(240, 204);
			this.button_topLeft.Name = "button_topLeft";
			this.button_topLeft.Size = new System.Drawing.Size(20, 20);
			this.button_topLeft.TabIndex = 8;
			this.button_topLeft.Text = "Γ";
			this.toolTip1.SetToolTip(this.button_topLeft, "左上隅へスクロール");
			this.button_topLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_topLeft_MouseDown);
			// 
			// button_URL_get
			// 
			this.button_URL_get.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_URL_get.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_URL_get.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_URL_get.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_URL_get.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_URL_get.Location = new System.Drawing.Point(96, 204);
			this.button_URL_get.Name = "button_URL_get";
			this.button_URL_get.Size = new System.Drawing.Size(32, 20);
			this.button_URL_get.TabIndex = 3;
			this.button_URL_get.Text = "get";
			this.toolTip1.SetToolTip(this.button_URL_get, "このページの URL をクリップボードへコピー");
			this.button_URL_get.MouseEnter += new System.EventHandler(this.button_URL_get_MouseEnter);
			this.button_URL_get.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_URL_get_MouseDown);
			// 
			// button_URL_set
			// 
			this.button_URL_set.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_URL_set.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.button_URL_set.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_URL_set.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_URL_set.Font = new System.Drawing.Font("MS UI Gothic", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_URL_set.Location = new System.Drawing.Point(56, 204);
			this.button_URL_set.Name = "button_URL_set";
			this.button_URL_set.Size = new System.Drawing.Size(40, 20);
			this.button_URL_set.TabIndex = 2;
			this.button_URL_set.Text = "move";
			this.toolTip1.SetToolTip(this.button_URL_set, "クリップボードが示す URL へ移動");
			this.button_URL_set.MouseEnter += new System.EventHandler(this.button_URL_set_MouseEnter);
			this.button_URL_set.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_URL_set_MouseDown);
			// 
			// button_bottomLeft
			// 
			this.button_bottomLeft.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_bottomLeft.BackColor = System.Drawing.SystemColors.Control;
			this.button_bottomLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_bottomLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_bottomLeft.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_bottomLeft.Location = new System.Drawing.Point(260, 204);
			this.button_bottomLeft.Name = "button_bottomLeft";
			this.button_bottomLeft.Size = new System.Drawing.Size(20, 20);
			this.button_bottomLeft.TabIndex = 9;
			this.button_bottomLeft.Text = "Ｌ";
			this.toolTip1.SetToolTip(this.button_bottomLeft, "左下隅へスクロール");
			this.button_bottomLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_bottomLeft_MouseDown);
			// 
			// button_width
			// 
			this.button_width.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_width.BackColor = System.Drawing.SystemColors.Control;
			this.button_width.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_width.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_width.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.button_width.Location = new System.Drawing.Point(220, 204);
			this.button_width.Name = "button_width";
			this.button_width.Size = new System.Drawing.Size(20, 20);
			this.button_width.TabIndex = 7;
			this.button_width.Text = "⇔";
			this.toolTip1.SetToolTip(this.button_width, "ブラウザ幅を小窓に合わせる");
			this.button_width.MouseEnter += new System.EventHandler(this.button_width_MouseEnter);
			this.button_width.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_width_MouseDown);
			// 
			// label_wait
			// 
			this.label_wait.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.label_wait.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label_wait.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.label_wait.ForeColor = System.Drawing.Color.Blue;
			this.label_wait.Location = new System.Drawing.Point(92, 82);
			this.label_wait.Name = "label_wait";
			this.label_wait.Size = new System.Drawing.Size(196, 60);
			this.label_wait.TabIndex = 1;
			this.label_wait.Text = " しばらく、お待ちください。";
			this.label_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// UserControl1
			// 
			this.Controls.Add(this.button_width);
			this.Controls.Add(this.label_wait);
			this.Controls.Add(this.button_bottomLeft);
			this.Controls.Add(this.button_URL_get);
			this.Controls.Add(this.button_URL_set);
			this.Controls.Add(this.button_topLeft);
			this.Controls.Add(this.button_left);
			this.Controls.Add(this.button_right);
			this.Controls.Add(this.button_up);
			this.Controls.Add(this.button_down);
			this.Controls.Add(this.button_memory_write);
			this.Controls.Add(this.button_memory_read);
			this.Controls.Add(this.button_step);
			this.Controls.Add(this.axWebBrowser1);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Millimeter, ((System.Byte)(128)));
			this.Name = "UserControl1";
			this.Size = new System.Drawing.Size(380, 224);
			this.Resize += new System.EventHandler(this.UserControl1_Resize);
			this.Load += new System.EventHandler(this.UserControl1_Load);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void UserControl1_Load(object sender, System.EventArgs e)
		{
			// The browser stays hidden until disp_ini sizes and shows it.
			axWebBrowser1.Hide();
			
			axWebBrowser1.Left = 0;
			axWebBrowser1.Top = 0;
			
			disp_menu(false);
			
			label_wait.BringToFront();
			label_wait.Hide();
			
			// The designer gives button_topLeft a bold font and button_bottomLeft a regular one;
			// both are kept so set_button_bold can swap them.
			font_bold   = button_topLeft.Font;
			font_normal = button_bottomLeft.Font;
			
			button_step_toolTip();
			
			timer2.Interval = 500;
			timer2.Start();
		}

		/// <summary>
		/// Stopping before the work and restarting after keeps ticks from overlapping; failures are
		/// swallowed because the late-bound calls throw while no document is ready.
		/// </summary>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			timer2.Stop();
			
			try
			{
				check_button_arrow_enable();
			}
			catch
			{
			}
			
			timer2.Start();
		}

		/// <summary>
		/// Needs ParentForm. Example: a 600x400 form with margin 10 gives location (10,10) and size
		/// 580x380; the browser then gets set_W, or 800 when set_W is 0, widened to 580 only if
		/// narrower. Math.Max keeps the size from going negative.
		/// </summary>
		public void disp_ini()
		{
			this.Location = new System.Drawing.Point(margin, margin);
			this.Size  = new System.Drawing.Size(
				System.Math.Max(0, this.ParentForm.Width  - margin*2),
				System.Math.Max(0, this.ParentForm.Height - margin*2)
			);
			this.BackColor = this.ParentForm.BackColor;
			
			axWebBrowser1.Width  = set_W == 0 ? BW : set_W;
			if( this.Width > axWebBrowser1.Width )
			{
				axWebBrowser1.Width = this.Width;
			}
			
			axWebBrowser1.Height = this.Height;
			// Not anchored on the right, so resizing changes only its height; UserControl1_Resize
			// handles its width and Left.
			axWebBrowser1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			axWebBrowser1.Show();
			
			label_wait.Location = new System.Drawing.Point(0, 0);
			label_wait.Size     = this.Size;
		}


		public void navi()
                {
			// Fixes the anchor for this page now, so later changes to set_bottom do not alter how
			// get_Y measures it.
			set_bottom2 = set_bottom;
			set_button_bold();
			
			label_wait.Show();
			set_navi_call = true;
			object blankObj = null;
			
			error_navi = false;
			// Navigation is asynchronous: the wait label stays up until axWebBrowser1_complete
			// hides it.
			axWebBrowser1.Navigate(set_URL, ref blankObj, ref blankObj, ref blankObj, ref blankObj);
		}
		
		/// <summary>
		/// Unlike navi, keeps set_bottom2 and the button fonts; the completion still applies set_X,
		/// set_Y and set_bottom.
		/// </summary>
		public void navi_blank()
                {
			label_wait.Show();
			set_navi_call = true;
			object blankObj = null;
			
			error_navi = false;
			axWebBrowser1.Navigate("about:blank", ref blankObj, ref blankObj, ref blankObj, ref blankObj);
		}
		
		private void axWebBrowser1_NavigateError(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
		{
			error_navi = true;
		}

		private void axWebBrowser1_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
				{
			axWebBrowser1_complete();
		}

		private void axWebBrowser1_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
		}

		/// <summary>
		/// Runs for each DocumentComplete. It refreshes the document and body references, sets the
		/// body's scroll property to "auto", restores the position for navigations started by navi
		/// or navi_blank, then updates the buttons and any pending focus request.
		/// </summary>
		private void axWebBrowser1_complete()
                {
			del_web_unwanted_object() ;

			typ = Type.GetTypeFromProgID("mhtmlfile") ;
			html_doc = axWebBrowser1.Document;
			html_body = typ.InvokeMember(
				"body",
				BindingFlags.GetProperty,
				null,
				html_doc,
				null
			);
			typ.InvokeMember(
				"scroll",
				BindingFlags.SetProperty,
				null,
				html_body,
				new object[1] { "auto" }
			);
			
			if( set_navi_call )
                        {
				set_navi_call = false;
				
				if( ! keep_pos )
                                {
					if( set_zero_location )
                                        {
						set_left_top(0, 0, false);
					}
					else
                                        {
						set_left_top(set_X, set_Y, set_bottom);
					}
				}
				else
                                {
					keep_pos = false;
				}
				// Cleared even when keep_pos skipped the restore, so a later navigation does not
				// inherit the request.
				set_zero_location = false;
					
				label_wait.Hide();
			}
			
			check_button_width_enable();
			check_button_arrow_enable();
			
			if( focus_req)
                        {
				focus_req = false;
				ie_focus();
			}
		}

		/// <summary>
		/// The late-bound result is cast to int, so a non-integer return throws
		/// InvalidCastException.
		/// </summary>
		private int html_body_scrollHeight()
                {
			return (int)typ.InvokeMember(
				"scrollHeight",
				BindingFlags.GetProperty,
				null,
				html_body,
				null
			);
		}
		

		private int html_body_scrollTop()
                {
			return (int)typ.InvokeMember(
				"scrollTop",
				BindingFlags.GetProperty,
				null,
				html_body,
				null
			);
		}
		/// <summary>
		/// Setter overload of the getter above; both act on the body element.
		/// </summary>
		private void html_body_scrollTop(int x)
                {
			typ.InvokeMember(
				"scrollTop",
				BindingFlags.SetProperty,
				null,
				html_body,
				new object[1] { x }
			);
		}

		/// <summary>
		/// Parameters shadow the fields of the same names. Left is clamped so the browser's right
		/// edge stays at or beyond this control's right edge: width 580, browser 800 and set_X -300
		/// give 300+580=880&gt;800, so Left becomes -220. Vertically a top anchor sets scrollTop to
		/// -set_Y; a bottom anchor sets it to scrollHeight+set_Y, so 3000 and -500 give 2500.
		/// </summary>
		private void set_left_top(int set_X, int set_Y, bool set_bottom)
                {
			axWebBrowser1.Left = set_X;
			if( -axWebBrowser1.Left + this.Width > axWebBrowser1.Width )
                        {
				axWebBrowser1.Left = this.Width - axWebBrowser1.Width;
			}
			
			html_body_scrollTop(set_bottom ?
				html_body_scrollHeight() +           set_Y :
				                          -          set_Y
			);
		}

		private void del_web_unwanted_object()
                {
		}

		public int get_X()
                {
			return axWebBrowser1.Left;
		}
		
		/// <summary>
		/// Inverse of set_left_top: with scrollHeight 3000 and scrollTop 2500, a bottom anchor
		/// returns -(3000-2500) = -500 and a top anchor returns -2500.
		/// </summary>
		public int get_Y()
                {
			int sct = html_body_scrollTop();
			return set_bottom2 ? -(html_body_scrollHeight() - sct) : -sct;
		}
		
		public int get_W()
                {
			return axWebBrowser1.Width;
		}
		
		public bool get_bottom()
                {
			return set_bottom2;
		}
		
		/// <summary>
		/// Falls back to set_URL if reading LocationURL throws.
		/// </summary>
		public string get_URL()
                {
			string URL = set_URL;
			try
                        {
				URL = axWebBrowser1.LocationURL;
			}
			catch
                        {
			}
			
			return URL;
		}
		
		// menu
		private void disp_menu(bool flag)
                {
			// Shows or hides all twelve menu buttons together; the wait label is not affected.
			disp_menu_flag           = flag;
			button_left.Visible      = flag;
			button_right.Visible     = flag;
			button_up.Visible        = flag;
			button_down.Visible      = flag;
			button_step.Visible      = flag;
			button_width.Visible     = flag;
			button_memory_read.Visible  = flag;
			button_memory_write.Visible = flag;
			button_topLeft.Visible      = flag;
			button_bottomLeft.Visible   = flag;
			button_URL_get.Visible      = flag;
			button_URL_set.Visible      = flag;
		}
		
		
		/// <summary>
		/// Keeps the browser covering this control horizontally: it is widened and reset to Left 0
		/// when the control grows past it, Left is pulled back to 0 if positive, and otherwise the
		/// right edge is clamped as in set_left_top.
		/// </summary>
		private void UserControl1_Resize(object sender, System.EventArgs e)
                {
			if( this.Width > axWebBrowser1.Width )
                        {
				axWebBrowser1.Width = this.Width;
				axWebBrowser1.Left  = 0;
			}
			else if( axWebBrowser1.Left > 0 )
                        {
				axWebBrowser1.Left = 0;
			}
			else if( -axWebBrowser1.Left + this.Width > axWebBrowser1.Width )
                        {
				axWebBrowser1.Left = this.Width - axWebBrowser1.Width;
			}
			check_button_width_enable();
			check_button_arrow_enable();
		}


		public void ie_disp_menu()
                {
			disp_menu(! disp_menu_flag);
		}
		
		public void ie_reload()
                {
			try
			{
				Object how = 3;
				axWebBrowser1.Refresh2(ref how);
			}
			catch{}
		}
		
		/// <summary>
		/// Exceptions are swallowed, including the NullReferenceException when typ is still null
		/// before the first page completes.
		/// </summary>
		public void ie_focus()
                {
			try
                        {
				typ.InvokeMember(
					"focus",
					BindingFlags.InvokeMethod,
					null,
					html_body,
					null
				);
			}
			catch
                        {
			}
		}

		/// <summary>
		/// Returns the page title, "No Title" for a blank or whitespace title, or the initial
		/// fallback when the late-bound call throws.
		/// </summary>
		public string ie_get_title()
                {
			string title = "Unkown Title";
			try
                        {
				title =	(string)typ.InvokeMember(
					"title",
					BindingFlags.GetProperty,
					null,
					html_doc,
					null
				);
				if( title.Trim() == "" )
                                {
					title = "No Title";
				}
			}
			catch
                        {
			}
			return title;
		}
		
		/// <summary>
		/// Blocks the UI thread for one second; Refresh forces the label to paint before Sleep,
		/// since no messages are processed while sleeping. The previous text is restored
		/// afterwards.
		/// </summary>
		private void message_label(string text)
                {
			string oldText = label_wait.Text;
			label_wait.Text = text;
			label_wait.Show();
			label_wait.Refresh();
			
			System.Threading.Thread.Sleep(1000);
			
			label_wait.Hide();
			label_wait.Text = oldText;
		}


		// tooltip
		private string get_tooltip_1st_line(Control control)
                {
			// Returns the text before the first newline, so MouseEnter handlers rebuild the tip
			// from the fixed first line each time and do not pile up old URLs.
			string tip = toolTip1.GetToolTip(control);
			int    pos = tip.IndexOf("\n");
			return pos < 0 ? tip : tip.Substring(0, pos);
		}

		private void button_memory_write_MouseEnter(object sender, System.EventArgs e)
                {
			toolTip1.Active = false;
			toolTip1.SetToolTip((Control)sender, get_tooltip_1st_line((Control)sender) + "\n" + get_URL());
			toolTip1.Active = true;
		}

		private void button_memory_write_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// Stores the current view into the saved fields; set_bottom takes the current page's
			// anchor from set_bottom2.
			set_X       = get_X();
			set_Y       = get_Y();
			set_W       = get_W();
			set_bottom  = get_bottom();
			set_URL     = get_URL();
			message_label("mark しました！");
			memory_write_req = true;
			ie_focus();
		}

		private void button_memory_read_MouseEnter(object sender, System.EventArgs e)
                {
			toolTip1.Active = false;
			toolTip1.SetToolTip((Control)sender, get_tooltip_1st_line((Control)sender) + "\n" + set_URL);
			toolTip1.Active = true;
		}

		private void button_memory_read_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// Reloads the marked URL; navi's completion restores the marked position and then
			// focuses the page.
			focus_req = true;
			navi();
		}
		
		private void button_URL_get_MouseEnter(object sender, System.EventArgs e)
                {
			toolTip1.Active = false;
			toolTip1.SetToolTip((Control)sender, get_tooltip_1st_line((Control)sender) + "\n" + get_URL());
			toolTip1.Active = true;
		}
		
		private void button_URL_get_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// The false argument means the clipboard data is not kept after the application exits.
			Clipboard.SetDataObject(get_URL(), false);
			message_label("URL を get しました！");
			ie_focus();
		}

		private void button_URL_set_MouseEnter(object sender, System.EventArgs e)
                {
			toolTip1.Active = false;
			toolTip1.SetToolTip((Control)sender, get_tooltip_1st_line((Control)sender) + "\n" + get_URL_from_clipboard());
			toolTip1.Active = true;
		}
		
		private void button_URL_set_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// navi reads set_URL and set_bottom, so they are swapped in only for the call and then
			// restored, keeping the marked URL and anchor unchanged.
			string URL_bak = set_URL;
			bool bottom_bak = set_bottom;
			set_URL = get_URL_from_clipboard();
			// navi returns before the page completes, so set_X and set_Y are already restored when
			// the completion runs; this flag is what makes it open at top-left.
			set_zero_location = true;
			set_bottom = false;
			focus_req = true;
			navi();
			set_URL = URL_bak;
			set_bottom = bottom_bak;
		}

		private string get_URL_from_clipboard()
                {
			string URL = "about:blank";
			
			try
			{
				IDataObject iData = Clipboard.GetDataObject();
				if( iData.GetDataPresent(DataFormats.Text) )
                                {
					string cb = (string)iData.GetData(DataFormats.Text);

					if(
						cb.IndexOf("http://" ) == 0 ||
						cb.IndexOf("https://") == 0 ||
						cb.IndexOf("file:///") == 0 ||
						Regex.Match(cb, @"^[a-zA-Z]:\\").Success
					)
                                        {
						URL = cb.Trim();
					}
				}
			}
			catch {}
			
			return URL;
		}
		
		private void button_step_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// Toggles between 40 px and 1 px; the button shows "=" for 40 and "-" for 1.
			step = step == step_normal ? step_little : step_normal;
			button_step.Text = step == step_normal ? "=" : "-";
			button_step_toolTip();
			ie_focus();
		}

		private void button_step_toolTip()
                {
			// The tip reads current size to next size, for example "40px → 1px" while step is 40.
			toolTip1.SetToolTip(
				button_step,
				"スクロール幅 切替え\n　　" +
				(step != step_normal ?
					step_little + "px → " + step_normal + "px" :
					step_normal + "px → " + step_little + "px"
				)
			);
		}

		private void button_width_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			axWebBrowser1.Width = this.Width;
			axWebBrowser1.Left  = 0;
			check_button_width_enable();
			check_button_arrow_enable();
			// Lets the host know that only the width changed, as opposed to memory_write_req from
			// the mark button.
			memory_write_req_only_width = true;
			ie_focus();
		}

		private void button_width_MouseEnter(object sender, System.EventArgs e)
		{
			toolTip1.Active = false;
			toolTip1.SetToolTip(
				button_width,
				"ブラウザ幅を小窓に合わせる\n　　" +
					axWebBrowser1.Width + "px → " +
					this.Width         + "px"
			);
			toolTip1.Active = true;
		}

		private void check_button_width_enable()
                {
			// Enabled only when the browser width differs from this control's width.
			button_width.Enabled = ! (axWebBrowser1.Width == this.Width);
		}
		
		/// <summary>
		/// Derives enablement from geometry. Example: control 580 wide, browser 800, Left -100
		/// gives 580+100=680&lt;800, so right is enabled, and left too since Left&lt;0. Down
		/// compares scrollTop plus this control's height with scrollHeight.
		/// </summary>
		private void check_button_arrow_enable()
                {
			if( html_body == null )
                        {
				return;
			}
			
			// right
			button_right.Enabled     = this.Width - axWebBrowser1.Left       < axWebBrowser1.Width;

			// left
			button_left.Enabled      = axWebBrowser1.Left    < 0;
			
			// down
			button_down.Enabled      = html_body_scrollTop() + this.Height   < html_body_scrollHeight();
			
			// up
			button_up.Enabled        = html_body_scrollTop() > 0;
			
			// Each corner button is enabled when the view can still move toward that corner.
			button_topLeft .Enabled  = button_left.Enabled || button_up.Enabled;
			button_bottomLeft.Enabled = button_left.Enabled || button_down.Enabled;
			
			button_step.Enabled      = button_right.Enabled || button_left.Enabled || button_down.Enabled || button_up.Enabled;
		}

		// left
		private void button_left_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Steps once at once, then timer1 starts repeating after scroll_T1; the other three
			// arrows follow the same pattern.
			scroll_left();
			scroll_direct = scroll_direct_left;
			timer1.Interval = scroll_T1;
			timer1.Start();
			ie_focus();
		}
		
		private void scroll_left()
                {
			// Adds step to Left but never past 0: Left -30 with step 40 gives 0.
			if( axWebBrowser1.Left + step < 0 )
                        {
				axWebBrowser1.Left += step;
				
			}
			else
                        {
				axWebBrowser1.Left = 0;
			}
			check_button_arrow_enable();
		}

		// right
		private void button_right_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			scroll_right();
			scroll_direct = scroll_direct_right;
			timer1.Interval = scroll_T1;
			timer1.Start();
			ie_focus();
		}
		
		private void scroll_right()
                {
			// Most negative Left allowed: 580-800 = -220 in the running example.
			int limit_right = this.Width - axWebBrowser1.Width;
			if( axWebBrowser1.Left - step > limit_right )
                        {
				axWebBrowser1.Left -= step;
			}
			else
                        {
				axWebBrowser1.Left = limit_right;
			}
			
			check_button_arrow_enable();
		}

		// up
		private void button_up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			scroll_up();
			scroll_direct = scroll_direct_up;
			timer1.Interval = scroll_T1;
			timer1.Start();
			ie_focus();
		}
		
		private void scroll_up()
                {
			// Moving up raises a top-anchored Y (scrollTop 100, Y -100 becomes -60) but lowers a
			// bottom-anchored Y, which counts distance from the bottom (Y -500 becomes -540,
			// scrollTop 2460 of 3000).
			int sub = get_bottom() ? -step : step;
			
			set_left_top(
				get_X(),
				get_Y() + sub,
				get_bottom()
			);
			
			check_button_arrow_enable();
		}

		// down
		private void button_down_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			scroll_down();
			scroll_direct = scroll_direct_down;
			timer1.Interval = scroll_T1;
			timer1.Start();
			ie_focus();
		}
		
		private void scroll_down()
                {
			// Mirror of scroll_up: the sign of the step depends on the anchor the same way.
			int sub = get_bottom() ? -step : step;
			
			set_left_top(
				get_X(),
				get_Y() - sub,
				get_bottom()
			);
			
			check_button_arrow_enable();
		}
		
		/// <summary>
		/// Stops repeating once the held direction's button is disabled, that is, at an edge. The
		/// first repeat halves step 40 to 20, and later ticks keep 20 because it no longer equals
		/// step_normal; a 1 px step stays 1.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
                {
			timer1.Stop();
			
			if(
				(   scroll_direct == scroll_direct_left  && ! button_left .Enabled) ||
				(   scroll_direct == scroll_direct_right && ! button_right.Enabled) ||
				(   scroll_direct == scroll_direct_up    && ! button_up   .Enabled) ||
				(   scroll_direct == scroll_direct_down  && ! button_down .Enabled)
			){
				if( step != step_little )
                                {
					// Restores the halved 20 back to 40; the 1 px fine step is left alone.
					step = step_normal;
				}
				return;
			}
			
			if( step == step_normal )
                        {
				step /= 2;
			}
			if(     scroll_direct == scroll_direct_left ) {scroll_left();}
			else if(scroll_direct == scroll_direct_right) {scroll_right();}
			else if(scroll_direct == scroll_direct_up   ) {scroll_up();}
			else if(scroll_direct == scroll_direct_down ) {scroll_down();}
			
			timer1.Interval = scroll_T2;
			timer1.Start();
		}

		private void button_left_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing any arrow undoes the repeat halving and stops timer1; the next three
			// handlers do the same.
			if( step != step_little )
                        {
				step = step_normal;
			}
			timer1.Stop();
		}

		private void button_right_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( step != step_little )
                        {
				step = step_normal;
			}
			timer1.Stop();
		}

		private void button_up_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( step != step_little )
                        {
				step = step_normal;
			}
			timer1.Stop();
		}

		private void button_down_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( step != step_little )
                        {
				step = step_normal;
			}
			timer1.Stop();
		}

		private void button_topLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// Switches the current page to a top anchor, so later get_Y values are measured from
			// the top.
			set_bottom2 = false;
			set_button_bold();
			set_left_top(0, 0, false);
			check_button_arrow_enable();
			ie_focus();
		}

		private void button_bottomLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
                {
			// A bottom anchor with offset 0 sets scrollTop to scrollHeight.
			set_bottom2 = true;
			set_button_bold();
			set_left_top(0, 0, true);
			check_button_arrow_enable();
			ie_focus();
		}

		private void set_button_bold()
                {
			// The bold corner button shows which anchor is active.
			button_topLeft   .Font = set_bottom2 ? font_normal : font_bold;
			button_bottomLeft.Font = set_bottom2 ? font_bold : font_normal;
		}

		/// <summary>
		/// Exceptions from the browser are swallowed here and in ie_forward.
		/// </summary>
		public void ie_back()
                {
			try
                        {
				axWebBrowser1.GoBack();
			}
			catch{}
		}
		
		public void ie_forward()
                {
			try
                        {
				axWebBrowser1.GoForward();
			}
			catch{}
		}
		
		/// <summary>
		/// Same resize as button_width, but it neither refreshes the buttons nor raises
		/// memory_write_req_only_width.
		/// </summary>
		public void ie_width()
                {
			try
                        {
				axWebBrowser1.Width = this.Width;
				axWebBrowser1.Left  = 0;
			}
			catch{}
		}

		/// <summary>
		/// Same test as check_button_width_enable; returns false if it throws.
		/// </summary>
		public bool ie_width_enable()
                {
			bool flag = false;
			try
                        {
				flag = ! (axWebBrowser1.Width == this.Width);
			}
			catch{}
			
			return flag;
		}
	}
}
