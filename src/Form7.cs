/*
 * A borderless popup window that stays out of the taskbar and shows text in label1 over a colored
 * frame. The user can drag it to move it, drag its bottom-right edges to resize it, and use a
 * context menu to change the font size. The menu can also switch to a selectable textBox1 for
 * copying, and closing hands foreground focus to the next visible window below. Mouse events from
 * the form and all its child labels and the textbox go through xMouseDown, xMouseMove and
 * xMouseUp, which share the mouse_* fields and the two start flags. The owning form2 supplies tab
 * state and browser controls and gets a size-adjust call on every label1 font change, so form2
 * must be assigned before menus open or fonts change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web;

namespace IXRIRA
{
	/// <summary>
	/// 小窓
	/// </summary>
	public class Form7 : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem_16pt;
		private System.Windows.Forms.MenuItem menuItem_28pt;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuItem menuItem_font_large;
		/// <summary>メニュー表示用ラベル</summary>
		public System.Windows.Forms.Label label_menu;
		private System.Windows.Forms.MenuItem menuItem_text;
		/// <summary>小窓横リサイズ用右辺</summary>
		public System.Windows.Forms.Label label3;
		/// <summary>小窓メイン部</summary>
		public System.Windows.Forms.Label label2;
		/// <summary>テキスト表示用</summary>
		public System.Windows.Forms.Label label1;
		/// <summary>進みボタン</summary>
		public System.Windows.Forms.Label label_forward;
		private System.Windows.Forms.MenuItem menuItem_9pt;
		/// <summary>小窓縦リサイズ用底辺ラベル</summary>
		public System.Windows.Forms.Label label4;
		/// <summary>戻りボタン</summary>
		public System.Windows.Forms.Label label_back;
		private System.Windows.Forms.MenuItem menuItem_11pt;
		private System.Windows.Forms.MenuItem menuItem_18pt;
		/// <summary>
		/// A separator shown and hidden together with the browser-width item.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem_split_ie;
		private System.Windows.Forms.MenuItem menuItem_20pt;
		private System.Windows.Forms.MenuItem menuItem_32pt;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.MenuItem menuItem_copy;
		private System.Windows.Forms.MenuItem menuItem_ie_width;
		private System.Windows.Forms.MenuItem menuItem_12pt;
		private System.Windows.Forms.MenuItem menuItem_14pt;
		/// <summary>
		/// Parent of the point-size submenu; its caption is rewritten to the current size each time
		/// the context menu opens.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItem3;
		private MenuItem menuItem2;
		private MenuItem menuItem1;
		private MenuItem menuItem7;
		private MenuItem menuItem6;
		private MenuItem menuItem4;
		private MenuItem menuItem_font_small;
		private MenuItem menuItem_24pt;
		private MenuItem menuItem_10pt;
		private MenuItem menuItem_36pt;
		private MenuItem menuItem_8pt;

		/// <summary>親</summary>
		public Form2 form2;
		
		/// <summary>テキストモードか</summary>
		public bool text_mode = false;
		/// <summary>最終行より下にドラッグしたか</summary>
		public bool setting_end = false;

		/// <summary>マウス横↔</summary>
		int mouse_X,
		/// <summary>マウス縦↕</summary>
			mouse_Y,
		/// <summary>小窓幅↔</summary>
			mouse_W,
		/// <summary>小窓高さ↕</summary>
			mouse_H;
		/// <summary>テキストモードを維持するために最大行文字数を保持しておく</summary>
		public int line_char_max=0;
		/// <summary>フォームを移動開始したなら</summary>
		private bool form_move_start = false;
		/// <summary>フォームをリサイズ開始したなら</summary>
		private bool form_resize_start = false;
		/// <summary>フォームの縦横リサイズのつかみ（隅）</summary>
		private int grip = 6;
		/// <summary>枠から余裕を開ける量</summary>
		int rim_pad = 2;
		/// <summary>
		/// Horizontal inset, on each side, of textBox1 inside label1's bounds; it is also counted
		/// in the selection-mode width.
		/// </summary>
		int text_spc = 2;
		/// <summary>
		/// Form width saved on entering text selection mode and restored on leaving it.
		/// </summary>
		int prev_this_width = 0;
		/// <summary>
		/// Stays true until the first entry into selection mode, so the caret is reset to the start
		/// only once.
		/// </summary>
		bool text_1st = true;

		/// <summary>
		/// Makes GetWindow step to the window just below in Z order.
		/// </summary>
		private const uint GW_HWNDNEXT = 2;

		[DllImport("user32")]
		private static extern IntPtr GetWindow(IntPtr hWnd,  uint uCmd);
		[DllImport("user32")]
		private static extern bool IsWindowVisible(IntPtr hWnd);
		[DllImport("user32")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>小窓テキスト表示と小窓移動・リサイズ
		/// </summary>
		public Form7()
		{
			// form2 is not set here, yet the menu, font and button handlers dereference it.
			InitializeComponent();
		}

		/// <summary>使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1, so disposing it releases the tooltip.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないで下さい。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuItem_8pt = new System.Windows.Forms.MenuItem();
			this.menuItem_36pt = new System.Windows.Forms.MenuItem();
			this.menuItem_10pt = new System.Windows.Forms.MenuItem();
			this.menuItem_24pt = new System.Windows.Forms.MenuItem();
			this.menuItem_font_small = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem_14pt = new System.Windows.Forms.MenuItem();
			this.menuItem_12pt = new System.Windows.Forms.MenuItem();
			this.menuItem_ie_width = new System.Windows.Forms.MenuItem();
			this.menuItem_copy = new System.Windows.Forms.MenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.menuItem_32pt = new System.Windows.Forms.MenuItem();
			this.menuItem_20pt = new System.Windows.Forms.MenuItem();
			this.menuItem_split_ie = new System.Windows.Forms.MenuItem();
			this.menuItem_18pt = new System.Windows.Forms.MenuItem();
			this.menuItem_11pt = new System.Windows.Forms.MenuItem();
			this.label_back = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.menuItem_9pt = new System.Windows.Forms.MenuItem();
			this.label_forward = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.menuItem_text = new System.Windows.Forms.MenuItem();
			this.label_menu = new System.Windows.Forms.Label();
			this.menuItem_font_large = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.menuItem_28pt = new System.Windows.Forms.MenuItem();
			this.menuItem_16pt = new System.Windows.Forms.MenuItem();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.SuspendLayout();
			// 
			// menuItem_8pt
			// 
			this.menuItem_8pt.Index = 0;
			this.menuItem_8pt.Text = " 8 pt";
			this.menuItem_8pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_36pt
			// 
			this.menuItem_36pt.Index = 12;
			this.menuItem_36pt.Text = "36 pt";
			this.menuItem_36pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_10pt
			// 
			this.menuItem_10pt.Index = 2;
			this.menuItem_10pt.Text = "10 pt";
			this.menuItem_10pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_24pt
			// 
			this.menuItem_24pt.Index = 9;
			this.menuItem_24pt.Text = "24 pt";
			this.menuItem_24pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_font_small
			// 
			this.menuItem_font_small.Index = 9;
			this.menuItem_font_small.Text = "文字を小さく(&D)";
			this.menuItem_font_small.Click += new System.EventHandler(this.menuItem_font_small_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 6;
			this.menuItem4.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 10;
			this.menuItem6.Text = "-";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "閉じる(&X)  Wclick";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 11;
			this.menuItem2.Text = "最前面に表示(&T)";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 7;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_8pt,
            this.menuItem_9pt,
            this.menuItem_10pt,
            this.menuItem_11pt,
            this.menuItem_12pt,
            this.menuItem_14pt,
            this.menuItem_16pt,
            this.menuItem_18pt,
            this.menuItem_20pt,
            this.menuItem_24pt,
            this.menuItem_28pt,
            this.menuItem_32pt,
            this.menuItem_36pt});
			this.menuItem3.Text = "文字サイズ変更";
			this.menuItem3.Popup += new System.EventHandler(this.menuItem3_Popup);
			// 
			// menuItem_14pt
			// 
			this.menuItem_14pt.Index = 5;
			this.menuItem_14pt.Text = "14 pt";
			this.menuItem_14pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_12pt
			// 
			this.menuItem_12pt.Index = 4;
			this.menuItem_12pt.Text = "12 pt";
			this.menuItem_12pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_ie_width
			// 
			this.menuItem_ie_width.Index = 2;
			this.menuItem_ie_width.Text = "ブラウザ幅を小窓に合わせる(&F)";
			this.menuItem_ie_width.Click += new System.EventHandler(this.menuItem_ie_width_Click);
			// 
			// menuItem_copy
			// 
			this.menuItem_copy.Index = 5;
			this.menuItem_copy.Text = "テキストコピー(&C)  Ctrl+C";
			this.menuItem_copy.Click += new System.EventHandler(this.menuItem_copy_Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.ContextMenu = this.contextMenu1;
			this.textBox1.Location = new System.Drawing.Point(68, 88);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(208, 96);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "textBox1";
			this.textBox1.Visible = false;
			this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
			this.textBox1.DoubleClick += new System.EventHandler(this.textBox1_DoubleClick);
			this.textBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseUp);
			this.textBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseMove);
			// 
			// menuItem_32pt
			// 
			this.menuItem_32pt.Index = 11;
			this.menuItem_32pt.Text = "32 pt";
			this.menuItem_32pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_20pt
			// 
			this.menuItem_20pt.Index = 8;
			this.menuItem_20pt.Text = "20 pt";
			this.menuItem_20pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_split_ie
			// 
			this.menuItem_split_ie.Index = 1;
			this.menuItem_split_ie.Text = "-";
			// 
			// menuItem_18pt
			// 
			this.menuItem_18pt.Index = 7;
			this.menuItem_18pt.Text = "18 pt";
			this.menuItem_18pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_11pt
			// 
			this.menuItem_11pt.Index = 3;
			this.menuItem_11pt.Text = "11 pt";
			this.menuItem_11pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// label_back
			// 
			this.label_back.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label_back.BackColor = System.Drawing.Color.RoyalBlue;
			this.label_back.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.label_back.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label_back.ForeColor = System.Drawing.Color.White;
			this.label_back.Location = new System.Drawing.Point(107, 0);
			this.label_back.Name = "label_back";
			this.label_back.Size = new System.Drawing.Size(24, 15);
			this.label_back.TabIndex = 0;
			this.label_back.Text = "＜";
			this.label_back.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.label_back, "戻る");
			this.label_back.Visible = false;
			this.label_back.Click += new System.EventHandler(this.label_back_Click);
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.BackColor = System.Drawing.Color.Yellow;
			this.label4.Location = new System.Drawing.Point(285, 195);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(15, 5);
			this.label4.TabIndex = 7;
			this.label4.Visible = false;
			this.label4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label4_MouseUp);
			this.label4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label4_MouseMove);
			this.label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label4_MouseDown);
			// 
			// menuItem_9pt
			// 
			this.menuItem_9pt.Index = 1;
			this.menuItem_9pt.Text = " 9 pt";
			this.menuItem_9pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// label_forward
			// 
			this.label_forward.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label_forward.BackColor = System.Drawing.Color.RoyalBlue;
			this.label_forward.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.label_forward.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label_forward.ForeColor = System.Drawing.Color.White;
			this.label_forward.Location = new System.Drawing.Point(169, 0);
			this.label_forward.Name = "label_forward";
			this.label_forward.Size = new System.Drawing.Size(24, 15);
			this.label_forward.TabIndex = 2;
			this.label_forward.Text = "＞";
			this.label_forward.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.toolTip1.SetToolTip(this.label_forward, "進む");
			this.label_forward.Visible = false;
			this.label_forward.Click += new System.EventHandler(this.label_forward_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.LemonChiffon;
			this.label1.ContextMenu = this.contextMenu1;
			this.label1.Location = new System.Drawing.Point(44, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(212, 104);
			this.label1.TabIndex = 4;
			this.label1.Text = "label1";
			this.label1.UseMnemonic = false;
			this.label1.FontChanged += new System.EventHandler(this.label1_FontChanged);
			this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
			this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
			this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.BackColor = System.Drawing.Color.LemonChiffon;
			this.label2.Location = new System.Drawing.Point(20, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(208, 116);
			this.label2.TabIndex = 3;
			this.label2.Text = "label2";
			this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label2_MouseUp);
			this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label2_MouseMove);
			this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.BackColor = System.Drawing.Color.Yellow;
			this.label3.Location = new System.Drawing.Point(295, 185);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(5, 15);
			this.label3.TabIndex = 6;
			this.label3.Visible = false;
			this.label3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label3_MouseUp);
			this.label3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label3_MouseMove);
			this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
			// 
			// menuItem_text
			// 
			this.menuItem_text.Index = 4;
			this.menuItem_text.Text = "テキスト選択モード(&S)";
			this.menuItem_text.Click += new System.EventHandler(this.menuItem_text_Click);
			// 
			// label_menu
			// 
			this.label_menu.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.label_menu.BackColor = System.Drawing.Color.RoyalBlue;
			this.label_menu.ContextMenu = this.contextMenu1;
			this.label_menu.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label_menu.ForeColor = System.Drawing.Color.White;
			this.label_menu.Location = new System.Drawing.Point(133, 0);
			this.label_menu.Name = "label_menu";
			this.label_menu.Size = new System.Drawing.Size(34, 15);
			this.label_menu.TabIndex = 1;
			this.label_menu.Text = "menu";
			this.label_menu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_menu.Visible = false;
			this.label_menu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_menu_MouseUp);
			this.label_menu.DoubleClick += new System.EventHandler(this.label_menu_DoubleClick);
			this.label_menu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_menu_MouseMove);
			this.label_menu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_menu_MouseDown);
			// 
			// menuItem_font_large
			// 
			this.menuItem_font_large.Index = 8;
			this.menuItem_font_large.Text = "文字を大きく(&F)";
			this.menuItem_font_large.Click += new System.EventHandler(this.menuItem_font_large_Click);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 10000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			this.toolTip1.ShowAlways = true;
			// 
			// menuItem_28pt
			// 
			this.menuItem_28pt.Index = 10;
			this.menuItem_28pt.Text = "28 pt";
			this.menuItem_28pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// menuItem_16pt
			// 
			this.menuItem_16pt.Index = 6;
			this.menuItem_16pt.Text = "16 pt";
			this.menuItem_16pt.Click += new System.EventHandler(this.menuItem_Npt_Click);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem_split_ie,
            this.menuItem_ie_width,
            this.menuItem7,
            this.menuItem_text,
            this.menuItem_copy,
            this.menuItem4,
            this.menuItem3,
            this.menuItem_font_large,
            this.menuItem_font_small,
            this.menuItem6,
            this.menuItem2});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// Form7
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.Color.Green;
			this.ClientSize = new System.Drawing.Size(300, 200);
			this.Controls.Add(this.label_forward);
			this.Controls.Add(this.label_menu);
			this.Controls.Add(this.label_back);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(10, 10);
			this.Name = "Form7";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form7";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form7_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form7_MouseDown);
			this.Load += new System.EventHandler(this.Form7_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form7_MouseUp);
			this.Activated += new System.EventHandler(this.Form7Activated);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form7_MouseMove);
			this.Deactivate += new System.EventHandler(this.Form7Deactivate);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>小窓初めて開いた時
		/// </summary>
		private void Form7_Load(object sender, System.EventArgs e)
		{
			// Starts collapsed at the screen origin and above other windows; the 10x10 MinimumSize
			// from InitializeComponent limits how small it actually gets.
			this.Left = 0;
			this.Top = 0;
			this.Width = 0;
			this.Height = 0;
			this.TopMost = true;
		}

		/// <summary>小窓メニュー見出し右クリック
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// True while selection mode is showing textBox1.
			bool text_selecting = textBox1.Visible;
			menuItem7.Visible = this.text_mode;
			menuItem_text.Visible = this.text_mode;
			// Copy appears only in selection mode and is enabled only when some text is selected.
			menuItem_copy.Visible = menuItem_text.Checked;
			menuItem_copy.Enabled = textBox1.SelectionLength > 0;
			// Font items are hidden while selecting, because textBox1 got its font once on entry
			// and would not follow later label1 changes.
			menuItem4.Visible = this.text_mode && ! text_selecting;
			menuItem3.Visible = this.text_mode && ! text_selecting;
			menuItem_font_large.Visible = this.text_mode && ! text_selecting;
			menuItem_font_small.Visible = this.text_mode && ! text_selecting;
			// The topmost toggle and its separator are hidden during selection mode.
			menuItem6.Visible = ! menuItem_text.Checked;
			menuItem2.Visible = ! menuItem_text.Checked;
			// Rounds to the nearest whole point: 11.25 + 0.5 = 11.75 gives 11pt, and 10.5 + 0.5
			// gives 11pt.
			menuItem3.Text = "文字サイズ = " + ((int)(label1.Font.Size + 0.5)) + "pt";
			// Browser items appear only when form2.special_tab equals "tabPage_URL", and the width
			// item is enabled only if control_ie2 allows it.
			menuItem_split_ie.Visible = form2.special_tab == "tabPage_URL";
			menuItem_ie_width.Visible = form2.special_tab == "tabPage_URL";
			menuItem_ie_width.Enabled = menuItem_ie_width.Visible && form2.control_ie2.ie_width_enable();
		}

		/// <summary>小窓を閉じる
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e) { close_exe(); }
		/// <summary>小窓を閉じる
		/// </summary>
		private void label1_DoubleClick(object sender, System.EventArgs e) { close_exe(); }
		/// <summary>小窓を閉じる
		/// </summary>
		private void textBox1_DoubleClick(object sender, System.EventArgs e) { close_exe(); }
		/// <summary>小窓を閉じる
		/// </summary>
		private void label_menu_DoubleClick(object sender, System.EventArgs e) { close_exe(); }

		/// <summary>小窓を閉じる
		/// </summary>
		private void close_exe()
		{
			form2.toolTip_show_by_menu = false;
			// Runs before Close, while this.Handle still exists, because the Z-order walk starts
			// from it.
			this.prev_window_activate();
			this.Close();
		}

		/// <summary>直前にアクティブだったウィンドウをアクティブにする
		/// </summary><remarks>
		/// http://support.microsoft.com/?scid=kb%3Ben-us%3B186702&x=12&y=16</remarks>
		private void prev_window_activate()
		{
			// Steps down the Z order from this window, skipping hidden ones. It stops at the first
			// visible window, or at IntPtr.Zero if none remains, which is then passed to
			// SetForegroundWindow.
			IntPtr i_hWnd = this.Handle;
			do	{
				i_hWnd = GetWindow(i_hWnd, GW_HWNDNEXT);
			} while (i_hWnd != IntPtr.Zero && ! IsWindowVisible(i_hWnd));
			SetForegroundWindow(i_hWnd);
		}

		/// <summary>小窓最前面
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// Load sets TopMost true while this item starts unchecked, so the first click checks
			// it and leaves TopMost true. The second click turns both off.
			menuItem2.Checked = ! menuItem2.Checked;
			this.TopMost = menuItem2.Checked;
		}

		/// <summary>小窓移動・リサイズ判定
		/// </summary>
		private void xMouseDown(object sender, MouseEventArgs e)
		{
			// Converts to form client coordinates, since a child's e.X is relative to the child. A
			// press at e.X = 5 on label1 at Left 44 gives 49.
			int MouseMoveX = (sender == this ? 0 : ((Control)sender).Left) + e.X;
			int MouseMoveY = (sender == this ? 0 : ((Control)sender).Top) + e.Y;
			if (e.Button == MouseButtons.Left)
			{
				mouse_X = MouseMoveX;
				mouse_Y = MouseMoveY;
				// The current cursor decides the drag kind. Default, set by hover away from the
				// edges, starts a move; any resize cursor starts a resize from the recorded width
				// and height.
				if (this.Cursor == Cursors.Default)
				{
					// textBox1 cannot start a move, so drags there select text, but it can still
					// start a resize when a resize cursor is showing.
					if (sender != textBox1) // テキストは選択するから移動・リサイズはしない
					{
						form_move_start = true;
						this.Cursor = Cursors.Hand;
					}
				}
				else
				{
					form_resize_start = true;
					mouse_W = this.Width;
					mouse_H = this.Height;
				}
			}
		}

		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void xMouseMove(object sender, MouseEventArgs e)
		{
			int MouseMoveX = (sender == this ? 0 : ((Control)sender).Left) + e.X;
			int MouseMoveY = (sender == this ? 0 : ((Control)sender).Top) + e.Y;
			if (form_move_start)
			{
				// The press point is kept in client coordinates, and the window moves with the
				// pointer, so adding the offset each time keeps the same spot under the mouse.
				this.Left = this.Left + MouseMoveX - mouse_X;
				this.Top = this.Top + MouseMoveY - mouse_Y;
			}
			else if (form_resize_start)
			{
				// SizeNS locks the width, SizeWE locks the height, and SizeNWSE changes both. With
				// mouse_W = 300 and a press at X = 297, moving to X = 320 gives Width 323.
				if (this.Cursor != Cursors.SizeNS)
					this.Width = mouse_W + (MouseMoveX - mouse_X);
				if (this.Cursor != Cursors.SizeWE)
					this.Height = mouse_H + (MouseMoveY - mouse_Y);
			}
			else if (MouseMoveX > this.Width - grip && MouseMoveY > this.Height - grip)
			{
				this.Cursor = Cursors.SizeNWSE;
			}
			else if (MouseMoveX > this.Width - grip && MouseMoveY > this.Height - grip*3)
			{
				this.Cursor = Cursors.SizeWE;
			}
			else if (MouseMoveX > this.Width - grip*3 && MouseMoveY > this.Height - grip)
			{
				this.Cursor = Cursors.SizeNS;
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>小窓移動・リサイズ終了
		/// </summary>
		private void xMouseUp(object sender, MouseEventArgs e)
		{
			// Resetting to Default makes the next press pick move or resize afresh from hover.
			if (form_move_start)
			{
				form_move_start = false;
				this.Cursor = Cursors.Default;
			}
			else if (form_resize_start)
			{
				form_resize_start = false;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void Form7_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void Form7_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void Form7_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label3_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label3_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label4_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label4_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }

		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void textBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void textBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void textBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }

		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label_menu_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseDown(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label_menu_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseMove(sender, e); }
		/// <summary>小窓移動・リサイズ
		/// </summary>
		private void label_menu_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { xMouseUp(sender, e); }

		/// <summary>小窓コピー
		/// </summary>
		private void menuItem_copy_Click(object sender, System.EventArgs e) { textBox1.Copy(); }

		/// <summary>小窓文字大
		/// </summary>
		private void menuItem_font_large_Click(object sender, System.EventArgs e)
		{
			// Raises the size by one point, capped at 1000. Assigning Font fires
			// label1_FontChanged.
			label1.Font = new System.Drawing.Font(label1.Font.FontFamily, Math.Min(label1.Font.Size + 1.0f, 1000.0f), label1.Font.Unit);
		}

		/// <summary>小窓文字小
		/// </summary>
		private void menuItem_font_small_Click(object sender, System.EventArgs e)
		{
			// Lowers the size by one point, never below 1.
			label1.Font = new System.Drawing.Font(label1.Font.FontFamily, Math.Max(label1.Font.Size - 1.0f, 1.0f), label1.Font.Unit);
		}

		/// <summary>小窓リサイズ
		/// </summary>
		private void Form7_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets arrow keys reach here during a drag to nudge by one pixel. During a
			// resize, shifting mouse_X or mouse_Y the opposite way keeps the nudge on the next
			// mouse move, since size is computed from mouse_W + (X - mouse_X).
			if (this.form_resize_start)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Left ) { this.Width--; mouse_X++; }
				else if (e.KeyCode == System.Windows.Forms.Keys.Right) { this.Width++; mouse_X--; }
				else if (e.KeyCode == System.Windows.Forms.Keys.Up   ) { this.Height--; mouse_Y++; }
				else if (e.KeyCode == System.Windows.Forms.Keys.Down ) { this.Height++; mouse_Y--; }
			}
			// During a move, after Left-- the same screen point has a client X one larger, and the
			// mouse_X++ offsets that, so the next mouse move does not jump.
			if (this.form_move_start)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Left ) { this.Left--; mouse_X++; }
				else if (e.KeyCode == System.Windows.Forms.Keys.Right) { this.Left++; mouse_X--; }
				else if (e.KeyCode == System.Windows.Forms.Keys.Up   ) { this.Top--; mouse_Y++; }
				else if (e.KeyCode == System.Windows.Forms.Keys.Down ) { this.Top++; mouse_Y--; }
			}
		}

		/// <summary>小窓文字サイズ指定
		/// </summary>
		private void menuItem_Npt_Click(object sender, System.EventArgs e)
		{
			// Takes the size from the item caption: " 8 pt" becomes " 8 " after removing "pt",
			// then "8" after Trim, then 8.0. Captions must keep this number-then-pt form.
			label1.Font = new System.Drawing.Font(label1.Font.FontFamily, float.Parse(((MenuItem)sender).Text.Replace("pt", "").Trim()), label1.Font.Unit);
		}

		/// <summary>小窓文字サイズ指定の直前
		/// </summary>
		private void menuItem3_Popup(object sender, System.EventArgs e)
		{
		}

		/// <summary>小窓文字サイズ変更で必要に応じてリサイズ提案
		/// </summary>
		private void label1_FontChanged(object sender, System.EventArgs e)
		{
			// Each font change goes through here, including size picks and the larger/smaller
			// items.
			form2.form7_size_adjust(1);
		}

		/// <summary>テキスト選択モード
		/// </summary>
		private void menuItem_text_Click(object sender, System.EventArgs e) {
			// The Checked state is flipped at the end, so this branch tests the mode before the
			// click; unchecked means entering selection mode.
			if ( ! menuItem_text.Checked) {
				int font_size = (int)(label1.Font.Size + 0.5);
				// The textbox uses ＭＳ ゴシック at the rounded label size, so selection mode does not
				// inherit label1's font family.
				textBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", font_size, label1.Font.Unit);
				// Converts CRLF to LF first, then every LF to CRLF, so lone LFs gain a CR without
				// doubling existing ones: "a\r\nb\nc" becomes "a\r\nb\r\nc".
				textBox1.Text = label1.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
				textBox1.Bounds = label1.Bounds;
				textBox1.Width  -= text_spc*2;
				textBox1.Left   += text_spc;
				// A character is estimated as two thirds of the point size, rounded up. Size 12
				// gives 8 px, and with line_char_max 30 the need is 240 px. Adding padding 4 + 4
				// gives 248, which beats 300 * 12 / 10 = 360, so Width becomes 248.
				int char_width = (int)Math.Ceiling(font_size * 2.0f / 3.0f);
				int width_need = char_width * line_char_max;
				prev_this_width = this.Width;
				this.Width = Math.Min(width_need + rim_pad*2 + text_spc*2, this.Width * 12 / 10);
				if (text_1st) {
					text_1st = false;
					textBox1.SelectionStart = 0;
				}
				label1.Hide();
				// The frame label takes the textbox color so the window looks uniform while
				// selecting.
				label2.BackColor = textBox1.BackColor;
				textBox1.Show();
				textBox1.Focus();
			} else {
				// Leaving restores the label, its frame color and the width saved on entry.
				label1.Show();
				label2.BackColor = label1.BackColor;
				textBox1.Hide();
				this.Width = prev_this_width;
			}
			menuItem_text.Checked = ! menuItem_text.Checked;
		}

		/// <summary>戻るボタン
		/// </summary>
		private void label_back_Click(object sender, System.EventArgs e) { form2.control_ie2.ie_back(); }

		/// <summary>進むボタン
		/// </summary>
		private void label_forward_Click(object sender, System.EventArgs e) { form2.control_ie2.ie_forward(); }

		/// <summary>ブラウザ幅を小窓に合わせる
		/// </summary>
		private void menuItem_ie_width_Click(object sender, System.EventArgs e) { form2.control_ie2.ie_width(); }

		/// <summary>アクティベーション
		/// </summary>
		private void Form7Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>ディアクティベーション
		/// </summary>
		private void Form7Deactivate(object sender, System.EventArgs e)
		{
		}
	}
}
