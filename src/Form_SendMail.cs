/*
 * Builds a mailto: link from the three boxes and opens it, first by handing it to iexplore.exe
 * and, if starting that throws, by giving it to the shell as a link; the form then closes. Cancel,
 * or Escape through CancelButton, closes without sending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRA
{
	/// <summary>
	/// 文書→メール送信: 宛先・件名・本文を mailto: でメールソフトへ渡す
	/// </summary>
	public class Form_SendMail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label_to;
		private System.Windows.Forms.Label label_subject;
		private System.Windows.Forms.Label label_body;
		private System.Windows.Forms.TextBox textBox_to;
		public System.Windows.Forms.TextBox textBox_subject;
		public System.Windows.Forms.TextBox textBox_body;
		private System.Windows.Forms.Button button_send;
		private System.Windows.Forms.Button button_cancel;

		public Form_SendMail()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.label_to = new System.Windows.Forms.Label();
			this.label_subject = new System.Windows.Forms.Label();
			this.label_body = new System.Windows.Forms.Label();
			this.textBox_to = new System.Windows.Forms.TextBox();
			this.textBox_subject = new System.Windows.Forms.TextBox();
			this.textBox_body = new System.Windows.Forms.TextBox();
			this.button_send = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_to
			// 
			this.label_to.Location = new System.Drawing.Point(8, 11);
			this.label_to.Name = "label_to";
			this.label_to.Size = new System.Drawing.Size(48, 16);
			this.label_to.TabIndex = 0;
			this.label_to.Text = "宛先(&T)";
			// 
			// textBox_to
			// 
			this.textBox_to.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_to.Location = new System.Drawing.Point(60, 8);
			this.textBox_to.Name = "textBox_to";
			this.textBox_to.Size = new System.Drawing.Size(372, 19);
			this.textBox_to.TabIndex = 1;
			this.textBox_to.Text = "";
			// 
			// label_subject
			// 
			this.label_subject.Location = new System.Drawing.Point(8, 37);
			this.label_subject.Name = "label_subject";
			this.label_subject.Size = new System.Drawing.Size(48, 16);
			this.label_subject.TabIndex = 2;
			this.label_subject.Text = "件名(&J)";
			// 
			// textBox_subject
			// 
			this.textBox_subject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_subject.Location = new System.Drawing.Point(60, 34);
			this.textBox_subject.Name = "textBox_subject";
			this.textBox_subject.Size = new System.Drawing.Size(372, 19);
			this.textBox_subject.TabIndex = 3;
			this.textBox_subject.Text = "";
			// 
			// label_body
			// 
			this.label_body.Location = new System.Drawing.Point(8, 63);
			this.label_body.Name = "label_body";
			this.label_body.Size = new System.Drawing.Size(48, 16);
			this.label_body.TabIndex = 4;
			this.label_body.Text = "本文(&B)";
			// 
			// textBox_body
			// 
			this.textBox_body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_body.Location = new System.Drawing.Point(60, 60);
			this.textBox_body.Multiline = true;
			this.textBox_body.Name = "textBox_body";
			this.textBox_body.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_body.Size = new System.Drawing.Size(372, 196);
			this.textBox_body.TabIndex = 5;
			this.textBox_body.Text = "";
			// 
			// button_send
			// 
			this.button_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_send.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_send.Location = new System.Drawing.Point(276, 264);
			this.button_send.Name = "button_send";
			this.button_send.Size = new System.Drawing.Size(76, 23);
			this.button_send.TabIndex = 6;
			this.button_send.Text = "送信(&S)";
			this.button_send.Click += new System.EventHandler(this.button_send_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_cancel.Location = new System.Drawing.Point(356, 264);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(76, 23);
			this.button_cancel.TabIndex = 7;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// Form_SendMail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_cancel;
			this.ClientSize = new System.Drawing.Size(440, 295);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_send);
			this.Controls.Add(this.textBox_body);
			this.Controls.Add(this.label_body);
			this.Controls.Add(this.textBox_subject);
			this.Controls.Add(this.label_subject);
			this.Controls.Add(this.textBox_to);
			this.Controls.Add(this.label_to);
			this.Name = "Form_SendMail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "メール送信 - 小窓プロジェクト";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// まだ入力されていない宛先から入力を始める
		/// </summary>
		public void focus_ini()
		{
			this.Activate();
			textBox_to.Focus();
		}

		private void button_send_Click(object sender, System.EventArgs e)
		{
			// mailto:宛先?subject=件名&body=本文 (件名と本文はエスケープ、改行は %0D%0A のまま渡る)
			string url = "mailto:" + textBox_to.Text.Trim()
				+ "?subject=" + Uri.EscapeDataString(textBox_subject.Text)
				+ "&body=" + Uri.EscapeDataString(textBox_body.Text);

			// start
			try
			{
				System.Diagnostics.Process.Start("iexplore.exe", url);
			}
			catch
			{
				System.Diagnostics.Process.Start(url);
			}

			//close
			this.Close();
		}

		private void button_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
