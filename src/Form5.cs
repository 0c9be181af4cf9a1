/*
 * Shows a scaled map of the windows owned by Form1.form2s on label1 and lets the user toggle each
 * window's sel flag by clicking it. It then moves or resizes every selected window to the edge,
 * size or spacing typed in the numeric boxes. Each action button first pushes a snapshot of all
 * windows' bounds onto layouts, and button_prev pops one snapshot per click to undo.
 * form2_last_sel is the base window: clicking it fills the boxes from its bounds, and the spacing
 * buttons start from it. A 500 ms timer reloads the window list when Form1.save_time changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRA
{
	/// <summary>Arrange window 配置</summary>
	public class Form5 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_sel_all;
		private System.Windows.Forms.Button button_sel_image;
		private System.Windows.Forms.Button button_sel_text;
		private System.Windows.Forms.Button button_close;
		private System.Windows.Forms.Button button_H;
		private System.Windows.Forms.Button button_W;
		private System.Windows.Forms.Button button_L;
		private System.Windows.Forms.Button button_T;
		private System.Windows.Forms.Button button_Ws;
		private System.Windows.Forms.Button button_Hs;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button_R;
		private System.Windows.Forms.Button button_B;
		private System.Windows.Forms.NumericUpDown numericUpDown_L;
		private System.Windows.Forms.NumericUpDown numericUpDown_R;
		private System.Windows.Forms.NumericUpDown numericUpDown_T;
		private System.Windows.Forms.NumericUpDown numericUpDown_B;
		private System.Windows.Forms.NumericUpDown numericUpDown_H;
		private System.Windows.Forms.NumericUpDown numericUpDown_Hs;
		private System.Windows.Forms.NumericUpDown numericUpDown_W;
		private System.Windows.Forms.NumericUpDown numericUpDown_Ws;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label_no_sel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label_sel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label_base;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button button_prev;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Scale from screen pixels to map pixels, set in Form5_Load; every map rectangle and hit
		/// test multiplies window bounds by it.
		/// </summary>
		float reduct;
		float ratio_scr;
		float ratio_map;
		System.Drawing.Bitmap bitmap;
		System.Drawing.Graphics grfx;
		System.Drawing.SolidBrush map_back;
		System.Drawing.SolidBrush brush_win_0;
		System.Drawing.SolidBrush brush_win_1;
		System.Drawing.Pen pen_win_last;
		/// <summary>
		/// Undo stack: each entry is an ArrayList of one_piece snapshots, one per window, with the
		/// newest entry last.
		/// </summary>
		ArrayList layouts = new ArrayList ();
		/// <summary>
		/// Set once any window bound is assigned without an exception; read only in Form5_Closed.
		/// </summary>
		bool changed = false;
		/// <summary>
		/// Taken when the dialog is built and replaced by timer1_Tick; the spacing buttons reorder
		/// this array in place by sorting it.
		/// </summary>
		Form[] form2ss = Form1.form2s.OwnedForms;
		/// <summary>
		/// Starts at 0, so the first tick refreshes whenever Form1.save_time is nonzero.
		/// </summary>
		int save_time = 0;
		Form2 form2_last_sel = null;
		/// <summary>
		/// Each of these three flags holds the value its button assigns next and flips after every
		/// click, so the first click selects and the second deselects, regardless of what the other
		/// buttons or map clicks did.
		/// </summary>
		bool sel_all = true;
		bool sel_text = true;
		bool sel_image = true;

		/// <summary>コンストラクタ</summary>
		public Form5 ()
		{
			//
			// Windows Form デザイナ サポートに必須です。
			//
			InitializeComponent();

			// Paired with the reset and decrement in Dispose.
			Form1.arrange_busy = true;
			Form1.dialog_num++;
		}

		/// <summary>使用されているすべてのリソースをクリーンアップします。</summary>
		protected override void Dispose( bool disposing )
		{
			Form1.arrange_busy = false;
			Form1.dialog_num--;

			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// 描画用（Load で作る）
				if (grfx != null)
				{
					// Guarded by grfx alone because Form5_Load creates all six drawing objects
					// together.
					grfx.Dispose();
					bitmap.Dispose();
					map_back.Dispose();
					brush_win_0.Dispose();
					brush_win_1.Dispose();
					pen_win_last.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form5));
			this.button_close = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.button_sel_all = new System.Windows.Forms.Button();
			this.button_sel_image = new System.Windows.Forms.Button();
			this.button_sel_text = new System.Windows.Forms.Button();
			this.button_H = new System.Windows.Forms.Button();
			this.button_W = new System.Windows.Forms.Button();
			this.button_L = new System.Windows.Forms.Button();
			this.button_T = new System.Windows.Forms.Button();
			this.button_Ws = new System.Windows.Forms.Button();
			this.button_Hs = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.button_R = new System.Windows.Forms.Button();
			this.button_B = new System.Windows.Forms.Button();
			this.numericUpDown_L = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_R = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_T = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_B = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_H = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_Hs = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_W = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_Ws = new System.Windows.Forms.NumericUpDown();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label_no_sel = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label_sel = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label_base = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.button_prev = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_L)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_R)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_T)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_H)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_W)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Ws)).BeginInit();
			this.SuspendLayout();
			// 
			// button_close
			// 
			this.button_close.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_close.Location = new System.Drawing.Point(488, 328);
			this.button_close.Name = "button_close";
			this.button_close.Size = new System.Drawing.Size(72, 23);
			this.button_close.TabIndex = 0;
			this.button_close.Text = "閉じる";
			this.button_close.Click += new System.EventHandler(this.button_close_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Lavender;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 320);
			this.label1.TabIndex = 3;
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
			// 
			// button_sel_all
			// 
			this.button_sel_all.BackColor = System.Drawing.SystemColors.Control;
			this.button_sel_all.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_sel_all.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button_sel_all.Location = new System.Drawing.Point(424, 28);
			this.button_sel_all.Name = "button_sel_all";
			this.button_sel_all.Size = new System.Drawing.Size(40, 23);
			this.button_sel_all.TabIndex = 1;
			this.button_sel_all.Text = "全部";
			this.button_sel_all.Click += new System.EventHandler(this.button_sel_all_Click);
			// 
			// button_sel_image
			// 
			this.button_sel_image.BackColor = System.Drawing.SystemColors.Control;
			this.button_sel_image.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_sel_image.Location = new System.Drawing.Point(512, 28);
			this.button_sel_image.Name = "button_sel_image";
			this.button_sel_image.Size = new System.Drawing.Size(40, 23);
			this.button_sel_image.TabIndex = 3;
			this.button_sel_image.Text = "画像";
			this.button_sel_image.Click += new System.EventHandler(this.button_sel_image_Click);
			// 
			// button_sel_text
			// 
			this.button_sel_text.BackColor = System.Drawing.SystemColors.Control;
			this.button_sel_text.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_sel_text.Location = new System.Drawing.Point(468, 28);
			this.button_sel_text.Name = "button_sel_text";
			this.button_sel_text.Size = new System.Drawing.Size(40, 23);
			this.button_sel_text.TabIndex = 2;
			this.button_sel_text.Text = "文書";
			this.button_sel_text.Click += new System.EventHandler(this.button_sel_text_Click);
			// 
			// button_H
			// 
			this.button_H.BackColor = System.Drawing.SystemColors.Control;
			this.button_H.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_H.Location = new System.Drawing.Point(496, 201);
			this.button_H.Name = "button_H";
			this.button_H.Size = new System.Drawing.Size(56, 23);
			this.button_H.TabIndex = 13;
			this.button_H.Text = "高さ";
			this.button_H.Click += new System.EventHandler(this.button_H_Click);
			// 
			// button_W
			// 
			this.button_W.BackColor = System.Drawing.SystemColors.Control;
			this.button_W.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_W.Location = new System.Drawing.Point(496, 228);
			this.button_W.Name = "button_W";
			this.button_W.Size = new System.Drawing.Size(56, 23);
			this.button_W.TabIndex = 15;
			this.button_W.Text = "横幅";
			this.button_W.Click += new System.EventHandler(this.button_W_Click);
			// 
			// button_L
			// 
			this.button_L.BackColor = System.Drawing.SystemColors.Control;
			this.button_L.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_L.Location = new System.Drawing.Point(496, 93);
			this.button_L.Name = "button_L";
			this.button_L.Size = new System.Drawing.Size(56, 23);
			this.button_L.TabIndex = 5;
			this.button_L.Text = "|←";
			this.button_L.Click += new System.EventHandler(this.button_L_Click);
			// 
			// button_T
			// 
			this.button_T.BackColor = System.Drawing.SystemColors.Control;
			this.button_T.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_T.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button_T.Location = new System.Drawing.Point(496, 147);
			this.button_T.Name = "button_T";
			this.button_T.Size = new System.Drawing.Size(56, 23);
			this.button_T.TabIndex = 9;
			this.button_T.Text = "↑";
			this.button_T.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.button_T.Click += new System.EventHandler(this.button_T_Click);
			// 
			// button_Ws
			// 
			this.button_Ws.BackColor = System.Drawing.SystemColors.Control;
			this.button_Ws.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Ws.Location = new System.Drawing.Point(496, 282);
			this.button_Ws.Name = "button_Ws";
			this.button_Ws.Size = new System.Drawing.Size(56, 23);
			this.button_Ws.TabIndex = 19;
			this.button_Ws.Text = "横 間隔";
			this.button_Ws.Click += new System.EventHandler(this.button_Ws_Click);
			// 
			// button_Hs
			// 
			this.button_Hs.BackColor = System.Drawing.SystemColors.Control;
			this.button_Hs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_Hs.Location = new System.Drawing.Point(496, 255);
			this.button_Hs.Name = "button_Hs";
			this.button_Hs.Size = new System.Drawing.Size(56, 23);
			this.button_Hs.TabIndex = 17;
			this.button_Hs.Text = "縦 間隔";
			this.button_Hs.Click += new System.EventHandler(this.button_Hs_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label2.Location = new System.Drawing.Point(416, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 49);
			this.label2.TabIndex = 8;
			this.label2.Text = "選択/非選択";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label3.Location = new System.Drawing.Point(416, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 238);
			this.label3.TabIndex = 9;
			this.label3.Text = "揃える";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button_R
			// 
			this.button_R.BackColor = System.Drawing.SystemColors.Control;
			this.button_R.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_R.Location = new System.Drawing.Point(496, 120);
			this.button_R.Name = "button_R";
			this.button_R.Size = new System.Drawing.Size(56, 23);
			this.button_R.TabIndex = 7;
			this.button_R.Text = "→|";
			this.button_R.Click += new System.EventHandler(this.button_R_Click);
			// 
			// button_B
			// 
			this.button_B.BackColor = System.Drawing.SystemColors.Control;
			this.button_B.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_B.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button_B.Location = new System.Drawing.Point(496, 174);
			this.button_B.Name = "button_B";
			this.button_B.Size = new System.Drawing.Size(56, 23);
			this.button_B.TabIndex = 11;
			this.button_B.Text = "↓";
			this.button_B.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button_B.Click += new System.EventHandler(this.button_B_Click);
			// 
			// numericUpDown_L
			// 
			this.numericUpDown_L.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_L.Location = new System.Drawing.Point(424, 96);
			this.numericUpDown_L.Maximum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.numericUpDown_L.Minimum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 -2147483648});
			this.numericUpDown_L.Name = "numericUpDown_L";
			this.numericUpDown_L.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_L.TabIndex = 4;
			this.numericUpDown_L.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_R
			// 
			this.numericUpDown_R.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_R.Location = new System.Drawing.Point(424, 123);
			this.numericUpDown_R.Maximum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.numericUpDown_R.Minimum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 -2147483648});
			this.numericUpDown_R.Name = "numericUpDown_R";
			this.numericUpDown_R.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_R.TabIndex = 6;
			this.numericUpDown_R.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_T
			// 
			this.numericUpDown_T.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_T.Location = new System.Drawing.Point(424, 150);
			this.numericUpDown_T.Maximum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.numericUpDown_T.Minimum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 -2147483648});
			this.numericUpDown_T.Name = "numericUpDown_T";
			this.numericUpDown_T.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_T.TabIndex = 8;
			this.numericUpDown_T.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_B
			// 
			this.numericUpDown_B.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_B.Location = new System.Drawing.Point(424, 177);
			this.numericUpDown_B.Maximum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.numericUpDown_B.Minimum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 -2147483648});
			this.numericUpDown_B.Name = "numericUpDown_B";
			this.numericUpDown_B.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_B.TabIndex = 10;
			this.numericUpDown_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_H
			// 
			this.numericUpDown_H.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_H.Location = new System.Drawing.Point(424, 204);
			this.numericUpDown_H.Maximum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.numericUpDown_H.Name = "numericUpDown_H";
			this.numericUpDown_H.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_H.TabIndex = 12;
			this.numericUpDown_H.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_Hs
			// 
			this.numericUpDown_Hs.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_Hs.Location = new System.Drawing.Point(424, 258);
			this.numericUpDown_Hs.Maximum = new decimal(new int[] {
																	  9999,
																	  0,
																	  0,
																	  0});
			this.numericUpDown_Hs.Name = "numericUpDown_Hs";
			this.numericUpDown_Hs.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_Hs.TabIndex = 16;
			this.numericUpDown_Hs.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_W
			// 
			this.numericUpDown_W.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_W.Location = new System.Drawing.Point(424, 231);
			this.numericUpDown_W.Maximum = new decimal(new int[] {
																	 9999,
																	 0,
																	 0,
																	 0});
			this.numericUpDown_W.Name = "numericUpDown_W";
			this.numericUpDown_W.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_W.TabIndex = 14;
			this.numericUpDown_W.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDown_Ws
			// 
			this.numericUpDown_Ws.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.numericUpDown_Ws.Location = new System.Drawing.Point(424, 285);
			this.numericUpDown_Ws.Maximum = new decimal(new int[] {
																	  9999,
																	  0,
																	  0,
																	  0});
			this.numericUpDown_Ws.Name = "numericUpDown_Ws";
			this.numericUpDown_Ws.Size = new System.Drawing.Size(64, 20);
			this.numericUpDown_Ws.TabIndex = 18;
			this.numericUpDown_Ws.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label_no_sel
			// 
			this.label_no_sel.BackColor = System.Drawing.Color.Silver;
			this.label_no_sel.Location = new System.Drawing.Point(68, 12);
			this.label_no_sel.Name = "label_no_sel";
			this.label_no_sel.Size = new System.Drawing.Size(44, 16);
			this.label_no_sel.TabIndex = 20;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 21;
			this.label5.Text = "非選択";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(226, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(36, 16);
			this.label6.TabIndex = 21;
			this.label6.Text = "選択";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_sel
			// 
			this.label_sel.BackColor = System.Drawing.Color.Blue;
			this.label_sel.Location = new System.Drawing.Point(182, 12);
			this.label_sel.Name = "label_sel";
			this.label_sel.Size = new System.Drawing.Size(44, 16);
			this.label_sel.TabIndex = 20;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(324, 12);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(36, 16);
			this.label8.TabIndex = 21;
			this.label8.Text = "基準";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_base
			// 
			this.label_base.BackColor = System.Drawing.Color.Coral;
			this.label_base.Location = new System.Drawing.Point(280, 12);
			this.label_base.Name = "label_base";
			this.label_base.Size = new System.Drawing.Size(44, 16);
			this.label_base.TabIndex = 20;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.SystemColors.Control;
			this.label10.Location = new System.Drawing.Point(284, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(36, 8);
			this.label10.TabIndex = 20;
			// 
			// button_prev
			// 
			this.button_prev.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_prev.Location = new System.Drawing.Point(420, 328);
			this.button_prev.Name = "button_prev";
			this.button_prev.Size = new System.Drawing.Size(60, 23);
			this.button_prev.TabIndex = 20;
			this.button_prev.Text = "元に戻す";
			this.button_prev.Click += new System.EventHandler(this.button_prev_Click);
			// 
			// Form5
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_close;
			this.ClientSize = new System.Drawing.Size(570, 361);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_prev,
																		  this.label10,
																		  this.label_base,
																		  this.label5,
																		  this.label_no_sel,
																		  this.numericUpDown_R,
																		  this.numericUpDown_L,
																		  this.button_sel_all,
																		  this.label1,
																		  this.button_close,
																		  this.button_sel_image,
																		  this.button_sel_text,
																		  this.button_H,
																		  this.button_W,
																		  this.button_L,
																		  this.button_T,
																		  this.button_Ws,
																		  this.button_Hs,
																		  this.label2,
																		  this.button_R,
																		  this.button_B,
																		  this.numericUpDown_T,
																		  this.numericUpDown_B,
																		  this.numericUpDown_H,
																		  this.numericUpDown_Hs,
																		  this.numericUpDown_W,
																		  this.numericUpDown_Ws,
																		  this.label3,
																		  this.label6,
																		  this.label_sel,
																		  this.label8});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form5";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "揃える - 小窓プロジェクト";
			this.Load += new System.EventHandler(this.Form5_Load);
			this.Closed += new System.EventHandler(this.Form5_Closed);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_L)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_R)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_T)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_H)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_W)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Ws)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region ロード、タイマー
		private void Form5_Load (object sender, System.EventArgs e)
		{
			map_back     = new System.Drawing.SolidBrush (label1.BackColor);
			// Each legend swatch is coloured the same as the brush or pen it explains.
			brush_win_0  = new System.Drawing.SolidBrush (Color.Silver); label_no_sel.BackColor = Color.Silver;
			brush_win_1  = new System.Drawing.SolidBrush (Color.Blue);   label_sel.BackColor = Color.Blue;
			pen_win_last = new System.Drawing.Pen (Color.Coral, 2);      label_base.BackColor = Color.Coral;

			// 各ボタン
			button_T.Text = "＿\n↑";
			button_B.Text = "↓\n￣";
			// Stays off until save_layout pushes the first snapshot.
			button_prev.Enabled = false;

			// 表示領域調整
			ratio_scr = (float) System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
			ratio_map = (float) label1.Height / label1.Width;
			// Fits the screen's working area into label1 with its aspect ratio kept. If the screen
			// is relatively taller, the height fixes the scale and the width shrinks; otherwise
			// the reverse. For a 1920x1040 area and the 400x320 label, 0.54 < 0.8, so reduct =
			// 400/1920 ≈ 0.208 and the height becomes 216.
			if (ratio_scr > ratio_map) {
				reduct     = (float) label1.Height / System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
				label1.Width = (int) (reduct * System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width);
			} else {
				reduct      = (float) label1.Width / System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
				label1.Height = (int) (reduct * System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
			}

			// ビットマップ作成
			bitmap = new Bitmap (label1.Width, label1.Height);
			// The bitmap is made after label1 is resized so it matches the map exactly; grfx draws
			// into it, and show_all_win's Refresh puts the result on screen.
			label1.Image = bitmap;
			grfx = Graphics.FromImage (label1.Image);

			// タイマー
			timer1.Interval = 500;
			timer1.Start();

			// 窓表示
			show_all_win();
		}

		private void timer1_Tick (object sender, System.EventArgs e)
		{
			// セーブされたとき
			if (save_time != Form1.save_time) {
				save_time = Form1.save_time;
				// Re-reads the owned windows, since the set may differ after a save, then redraws
				// and refills the boxes from the base window.
				form2ss = Form1.form2s.OwnedForms;
				show_all_win();
				set_base_value (form2_last_sel);
			}
		}
		#endregion

		#region サブルーチン
		private void show_all_win ()
		{
			// Clears the whole map, then paints each window filled by its sel state; the base
			// window gets a coral outline on top, which is skipped once that window is disposed.
			grfx.FillRectangle (map_back, 0, 0, label1.Width, label1.Height);
			foreach (Form2 form2 in form2ss) {
				grfx.FillRectangle (form2.sel ? brush_win_1 : brush_win_0, reduct * form2.Left, reduct * form2.Top, reduct * form2.Width, reduct * form2.Height);
			}
			// 基準の窓
			if (form2_last_sel != null && ! form2_last_sel.IsDisposed) {
				grfx.DrawRectangle (pen_win_last, reduct * form2_last_sel.Left, reduct * form2_last_sel.Top, reduct * form2_last_sel.Width, reduct * form2_last_sel.Height);
			}
			label1.Refresh();
		}

		// 選択/非選択
		private void label1_MouseDown (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			form2_last_sel = null;
			foreach (Form2 form2 in form2ss) {
				// The hit test uses the same scaled rectangles as drawing, half-open on the right
				// and bottom. Where windows overlap, the first in form2ss order wins and the loop
				// stops. A click on empty map leaves no base window, so the spacing buttons then
				// do nothing.
				if (e.X >= reduct * form2.Left &&
					e.X <  reduct * (form2.Left + form2.Width) &&
					e.Y >= reduct * form2.Top &&
					e.Y <  reduct * (form2.Top + form2.Height)) {
					form2.sel = ! form2.sel;
					form2_last_sel = form2;
					set_base_value (form2_last_sel);
					break;
				}
			}
			show_all_win();
		}

		// 数値設定
		private void set_base_value (Form2 form2)
		{
			// Assignments run in order, and the first one that throws ends the rest, leaving
			// earlier boxes updated; a null argument lands in the empty catch with no box changed.
			// L, R, T and B accept -9999..9999, while H and W accept 0..9999. R and B hold the
			// last pixel inside the window, so Left 100 and Width 200 give R = 299.
			try {
				numericUpDown_L.Value = form2.Left;
				numericUpDown_R.Value = form2.Left + form2.Width - 1;
				numericUpDown_T.Value = form2.Top;
				numericUpDown_B.Value = form2.Top + form2.Height - 1;
				numericUpDown_H.Value = form2.Height;
				numericUpDown_W.Value = form2.Width;
			} catch {
			}
		}

		// 全部の窓を選択/非選択
		private void button_sel_all_Click (object sender, System.EventArgs e)
		{
			foreach (Form2 form2 in form2ss) {
				form2.sel = sel_all;
			}
			sel_all = ! sel_all;
			show_all_win();
		}

		// 文書の窓を選択/非選択
		private void button_sel_text_Click (object sender, System.EventArgs e)
		{
			foreach (Form2 form2 in form2ss) {
				// Windows with an empty image_file are the ones this button switches; the image
				// button takes all the others.
				if (form2.image_file == "")
					form2.sel = sel_text;
			}
			sel_text = ! sel_text;
			show_all_win();
		}

		// 画像の窓を選択/非選択
		private void button_sel_image_Click (object sender, System.EventArgs e)
		{
			foreach (Form2 form2 in form2ss) {
				if (form2.image_file != "")
					form2.sel = sel_image;
			}
			sel_image = ! sel_image;
			show_all_win();
		}

		// 左端を揃える
		private void button_L_Click (object sender, System.EventArgs e)
		{
			// The snapshot is pushed before any change, even when nothing is selected, so each
			// press adds one undo step.
			save_layout();
			foreach (Form2 form2 in form2ss) {
				if (form2.sel) {
					try {
						// A window whose assignment throws keeps its old bounds and does not set
						// changed.
						form2.Left = (int) numericUpDown_L.Value;
						changed = true;
					} catch {
					}
				}
			}
			show_all_win();
		}

		// 右端を揃える
		private void button_R_Click (object sender, System.EventArgs e)
		{
			save_layout();
			foreach (Form2 form2 in form2ss) {
				if (form2.sel) {
					try {
						// Inverse of set_base_value's R: with R = 299 and Width 50, Left becomes
						// 250, so the window's last column is 299.
						form2.Left = (int) numericUpDown_R.Value - form2.Width + 1;
						changed = true;
					} catch {
					}
				}
			}
			show_all_win();
		}

		// 上端を揃える
		private void button_T_Click (object sender, System.EventArgs e)
		{
			save_layout();
			foreach (Form2 form2 in form2ss) {
				if (form2.sel) {
					try {
						form2.Top = (int) numericUpDown_T.Value;
						changed = true;
					} catch {
					}
				}
			}
			show_all_win();
		}

		// 下端を揃える
		private void button_B_Click (object sender, System.EventArgs e)
		{
			save_layout();
			foreach (Form2 form2 in form2ss) {
				if (form2.sel) {
					try {
						// Same inclusive rule vertically: B = 299 and Height 40 give Top 260.
						form2.Top = (int) numericUpDown_B.Value - form2.Height + 1;
						changed = true;
					} catch {
					}
				}
			}
			show_all_win();
		}

		// 高さを揃える
		private void button_H_Click (object sender, System.EventArgs e)
		{
			save_layout();
			foreach (Form2 form2 in form2ss) {
				if (form2.sel) {
					try {
						form2.Height = (int) numericUpDown_H.Value;
						changed = true;
					} catch {
					}
				}
			}
			show_all_win();
		}

		// 横幅を揃える
		private void button_W_Click (object sender, System.EventArgs e)
		{
			save_layout();
			foreach (Form2 form2 in form2ss) {
				if (form2.sel) {
					try {
						form2.Width = (int) numericUpDown_W.Value;
						changed = true;
					} catch {
					}
				}
			}
			show_all_win();
		}

		// 縦の間隔を揃える
		private void button_Hs_Click (object sender, System.EventArgs e)
		{
			// Needs a base window from a map click; without one, nothing is saved or moved.
			if (form2_last_sel == null) return;
			save_layout();
			// Sorting with compare_top sets the order of the walks below and also leaves form2ss
			// reordered for later hit tests and drawing.
			Array.Sort (form2ss, new compare_top());

			// 開始点を調べる
			int form2_ss_0 = -1;
			for (int i = 0; i < form2ss.Length; i ++) {
				if (form2ss[i].Equals (form2_last_sel)) {
					form2_ss_0 = i;
					break;
				}
			}
			// The base may be missing from the list after the timer reloaded it.
			if (form2_ss_0 == -1) return;

			// 開始点の下部分を順に
			int next = form2ss[form2_ss_0].Top;
			// Walks forward from the base: the base stays at its own Top, and each selected window
			// after it goes at next, which grows by that window's height plus the gap. Base Top
			// 100, Height 50 and gap 10 put the next selected window at 160.
			for (int i = form2_ss_0; i < form2ss.Length; i ++) {
				Form2 form2 = (Form2) form2ss[i];
				if (form2.sel || i == form2_ss_0) {
					try {
						form2.Top = next;
						next += form2.Height + (int) numericUpDown_Hs.Value;
						changed = true;
					} catch {
					}
				}
			}

			// 開始点の上部分を逆順に
			next = form2ss[form2_ss_0].Top;
			// Walks backward, stacking selected windows above the base: a 40-high window goes to
			// 100 - (40 + 10) = 50. Unselected windows are skipped and keep their place.
			for (int i = form2_ss_0 - 1; i >= 0; i --) {
				Form2 form2 = (Form2) form2ss[i];
				if (form2.sel) {
					try {
						next -= form2.Height + (int) numericUpDown_Hs.Value;
						form2.Top = next;
						changed = true;
					} catch {
					}
				}
			}

			show_all_win();
		}

		// 横の間隔を揃える
		private void button_Ws_Click (object sender, System.EventArgs e)
		{
			if (form2_last_sel == null) return;
			save_layout();
			// Same layout as the vertical version along the x axis, in compare_left order.
			Array.Sort (form2ss, new compare_left());

			// 開始点を調べる
			int form2_ss_0 = -1;
			for (int i = 0; i < form2ss.Length; i ++) {
				if (form2ss[i].Equals (form2_last_sel)) {
					form2_ss_0 = i;
					break;
				}
			}
			if (form2_ss_0 == -1) return;

			// 開始点の右部分を順に
			int next = form2ss[form2_ss_0].Left;
			// The base keeps its Left; each selected window after it starts at the previous one's
			// Left plus its Width plus the gap.
			for (int i = form2_ss_0; i < form2ss.Length; i ++) {
				Form2 form2 = (Form2) form2ss[i];
				if (form2.sel || i == form2_ss_0) {
					try {
						form2.Left = next;
						next += form2.Width + (int) numericUpDown_Ws.Value;
						changed = true;
					} catch {
					}
				}
			}

			// 開始点の左部分を逆順に
			next = form2ss[form2_ss_0].Left;
			// Selected windows before the base are placed right to left, each ending one gap
			// before the window placed just before it.
			for (int i = form2_ss_0 - 1; i >= 0; i --) {
				Form2 form2 = (Form2) form2ss[i];
				if (form2.sel) {
					try {
						next -= form2.Width + (int) numericUpDown_Ws.Value;
						form2.Left = next;
						changed = true;
					} catch {
					}
				}
			}

			show_all_win();
		}
		#endregion

		// 直前の状態に戻す
		private void button_prev_Click (object sender, System.EventArgs e)
		{
			load_layout();
		}

		// 閉じる
		private void button_close_Click (object sender, System.EventArgs e)
		{
			this.Close();
		}

		// 閉じたとき（閉じるボタン、Esc、タイトルバー）
		private void Form5_Closed (object sender, System.EventArgs e)
		{
			// changed is never cleared, so a change later undone with button_prev still counts
			// here.
			if (changed) {
				foreach (Form2 form2 in form2ss) {
					// Marks every window, not only selected ones, however the dialog is closed.
					form2.changed_win ++;
				}
			}
		}

		// 配置を層に保存する
		private void save_layout ()
		{
			// Records the bounds of every window, not only selected ones, keyed by id so
			// load_layout can match them after form2ss is reloaded or sorted.
			ArrayList layout = new ArrayList();
			foreach (Form2 form2 in form2ss) {
				one_piece one_layout = new one_piece();
				one_layout.id = form2.id;
				one_layout.X = form2.Left;
				one_layout.Y = form2.Top;
				one_layout.W = form2.Width;
				one_layout.H = form2.Height;
				layout.Add (one_layout);
			}
			layouts.Add (layout);
			button_prev.Enabled = true;
		}

		// 配置を層から戻す
		private void load_layout ()
		{
			if (layouts.Count == 0) return;
			// Pops the newest snapshot; windows with no matching id in it keep their current
			// bounds.
			ArrayList layout = (ArrayList) layouts[layouts.Count - 1];
			foreach (Form2 form2 in form2ss) {
				for (int j = 0; j < layout.Count; j ++) {
					one_piece one_layout = (one_piece) layout[j];
					if (form2.id == one_layout.id) {
						form2.Left   = one_layout.X;
						form2.Top    = one_layout.Y;
						form2.Width  = one_layout.W;
						form2.Height = one_layout.H;
						break;
					}
				}
			}
			layouts.RemoveAt (layouts.Count - 1);
			// Disabled again once the stack is empty; the boxes are then refilled from the base
			// window.
			button_prev.Enabled = (layouts.Count >= 1);
			show_all_win();
			set_base_value (form2_last_sel);
		}
	}
}
