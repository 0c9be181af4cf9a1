/*
 * Shows text in a window a script may drive from a worker thread; Show, Hide, Activate, Close and
 * append_text go through ui so they run on the UI thread. While close_inhibit is set, closing only
 * raises close_req for the script to act on. Windows made editable before Load are owned by
 * Form1.form6s until disposed, and their edits set Form1.save6_req. Closing hands the text back to
 * form2 in edit_mode, or to a new Form2 in new_text_mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRA
{
	/// <summary>
	/// 文書ウィンドウ (スクリプトのモニター、文書の表示/編集、文書作成)
	/// </summary>
	public class Form6 : System.Windows.Forms.Form
	{
		public System.Windows.Forms.TextBox textBox1;
		public System.Windows.Forms.PictureBox pictureBox1;

		public Form2 form2 = null;
		public bool edit_mode = false;   // 小窓の文書を編集中
		public bool new_text_mode = false;   // 文書から小窓を新規作成
		public bool close_inhibit = false;   // スクリプト実行中は閉じない
		public bool close_req = false;   // 閉じる要求 (スクリプトは現在の行の後で止まる)
		public bool key_up = false;   // キーが離された
		private bool registered = false;   // Form1.form6s に登録済み

		public Form6()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Cleared first so a second Dispose does not remove the window again.
			if (registered) {
				registered = false;
				Form1.form6s.RemoveOwnedForm(this);
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox1.Location = new System.Drawing.Point(44, 4);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBox1.Size = new System.Drawing.Size(272, 192);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			this.textBox1.WordWrap = false;
			this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(4, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(36, 36);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// Form6
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(320, 200);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.textBox1);
			this.KeyPreview = true;
			this.Name = "Form6";
			this.Text = "文書 - 小窓プロジェクト";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form6_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form6_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form6_KeyUp);
			this.Load += new System.EventHandler(this.Form6_Load);
			this.ResumeLayout(false);
		}
		#endregion

		// スクリプトはワーカースレッドから表示/非表示/閉じる/追記を呼ぶので、UI スレッドで実行する
		private void ui(MethodInvoker method)
		{
			if (InvokeRequired) {
				// BeginInvoke returns at once, so a worker's call may return before the action has
				// run.
				BeginInvoke(method);
			}else {
				method();
			}
		}
		/// <summary>
		/// These hide, not override, the Form methods, so only calls made through a Form6 reference
		/// are marshalled.
		/// </summary>
		public new void Show()
		{
			ui(new MethodInvoker(base.Show));
		}
		public new void Hide()
		{
			ui(new MethodInvoker(base.Hide));
		}
		public new void Activate()
		{
			ui(new MethodInvoker(base.Activate));
		}
		public new void Close()
		{
			ui(new MethodInvoker(base.Close));
		}
		public void append_text(string text)
		{
			ui(delegate { textBox1.AppendText(text); });
		}

		private void Form6_Load(object sender, System.EventArgs e)
		{
			// 編集できる文書は、閉じられるまで Form1.form6s に登録 (KP_#unclosed.txt に保存される)
			if (!textBox1.ReadOnly) {
				// ReadOnly is true from InitializeComponent, so only a caller that clears it
				// before the first Show gets here.
				registered = true;
				Form1.form6s.AddOwnedForm(this);
			}
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			if (registered) {
				Form1.save6_req = true;
			}
		}

		private void Form6_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			key_up = true;   // スクリプトの pause 待ち
		}

		private void Form6_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
		}

		private void Form6_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// スクリプト実行中は閉じずに、現在の行の後で止める様に依頼する
			if (close_inhibit) {
				close_req = true;
				e.Cancel = true;
				return;
			}
			if (edit_mode) {
				form2.text = textBox1.Text;
				form2.text_edited();
			}
			if (new_text_mode && textBox1.Text != "") {
				new Form2().text_created(textBox1.Text);
			}
			if (registered) {
				Form1.save6_req = true;
			}
		}
	}
}
