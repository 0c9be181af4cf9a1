/*
 * Shows a dialog over a text file of brace-delimited window records, whose path and encoding come
 * from the public fields del_file and encoding. disp_list parses each record into a Form2_mini,
 * kept in al_form2 in the same order as the list box rows. Selecting a row previews its text or
 * image. The restore and erase buttons only mark records. The close buttons then rewrite the file
 * without the marked records and delete any capture images chosen for erasing. Form1's static
 * fields tie in here: the constructor and Dispose set and clear the busy flag and the dialog
 * count, and restoring hands the record's raw text to Form1 through undel_win_data and
 * undel_win_req.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;

namespace IXRIRA
{
	/// <summary>
	/// Form4 の概要の説明です。
	/// </summary>
	public class Form4 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;	// 必要なデザイナ変数です。

		private System.Windows.Forms.TextBox textBox_info2;
		private System.Windows.Forms.Button button_del_cancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;

		/// <summary>
		/// Parsed records; index i here always matches row i of listBox1, which every button
		/// handler relies on.
		/// </summary>
		private System.Collections.ArrayList al_form2 = new System.Collections.ArrayList();
		/// <summary>
		/// Original row text for each record, used to put a row back after an erase is cancelled.
		/// </summary>
		private System.Collections.ArrayList list_bak = new System.Collections.ArrayList();
		private System.Windows.Forms.Button button_close;
		private System.Windows.Forms.Button button_ESC;
		private System.Windows.Forms.TextBox textBox_info1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button_recycle;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button_copy;
		private System.Windows.Forms.Label label_message_copy;
		private System.Windows.Forms.Button button_del;

		/// <summary>
		/// Must be set before the form loads, since Form4_Load reads it through disp_list.
		/// </summary>
		public string del_file;
		public Encoding encoding;
		/// <summary>
		/// When true, erase controls are hidden, list dates use date_write, and closing never
		/// rewrites del_file.
		/// </summary>
		public bool keep = false;

		public Form4()
		{
			InitializeComponent();
			// ゴミ箱と復元ダイアログは、終了時に上書き保存されるため、二重起動を禁止する。
			Form1.undel_busy = true;
			Form1.dialog_num++;
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Undoes the constructor's flag and counter; this runs whether or not disposing is
			// true.
			Form1.undel_busy = false;
			Form1.dialog_num--;
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form4));
			this.button_del = new System.Windows.Forms.Button();
			this.label_message_copy = new System.Windows.Forms.Label();
			this.button_copy = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button_recycle = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox_info1 = new System.Windows.Forms.TextBox();
			this.button_ESC = new System.Windows.Forms.Button();
			this.button_close = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.button_del_cancel = new System.Windows.Forms.Button();
			this.textBox_info2 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// button_del
			// 
			this.button_del.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_del.BackColor = System.Drawing.SystemColors.Control;
			this.button_del.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_del.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button_del.Location = new System.Drawing.Point(372, 287);
			this.button_del.Name = "button_del";
			this.button_del.Size = new System.Drawing.Size(88, 23);
			this.button_del.TabIndex = 9;
			this.button_del.Text = "完全消去(&Z)";
			this.toolTip1.SetToolTip(this.button_del, "ゴミ箱から完全に消去する");
			this.button_del.Click += new System.EventHandler(this.button_del_Click);
			// 
			// label_message_copy
			// 
			this.label_message_copy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label_message_copy.BackColor = System.Drawing.SystemColors.Control;
			this.label_message_copy.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label_message_copy.ForeColor = System.Drawing.Color.Blue;
			this.label_message_copy.Location = new System.Drawing.Point(96, 276);
			this.label_message_copy.Name = "label_message_copy";
			this.label_message_copy.Size = new System.Drawing.Size(196, 36);
			this.label_message_copy.TabIndex = 5;
			this.label_message_copy.Text = "テキスト コピー 完了！";
			this.label_message_copy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_copy
			// 
			this.button_copy.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_copy.BackColor = System.Drawing.SystemColors.Control;
			this.button_copy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_copy.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button_copy.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_copy.Location = new System.Drawing.Point(372, 252);
			this.button_copy.Name = "button_copy";
			this.button_copy.Size = new System.Drawing.Size(88, 23);
			this.button_copy.TabIndex = 8;
			this.button_copy.Text = "テキストコピー(&C)";
			this.toolTip1.SetToolTip(this.button_copy, "文書をクリップボードへコピー");
			this.button_copy.Click += new System.EventHandler(this.button_copy_Click);
			this.toolTip1.ShowAlways = true;
			// 
			// button_recycle
			// 
			this.button_recycle.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_recycle.BackColor = System.Drawing.SystemColors.Control;
			this.button_recycle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_recycle.Location = new System.Drawing.Point(372, 223);
			this.button_recycle.Name = "button_recycle";
			this.button_recycle.Size = new System.Drawing.Size(88, 23);
			this.button_recycle.TabIndex = 7;
			this.button_recycle.Text = "復元(&R)";
			this.toolTip1.SetToolTip(this.button_recycle, "削除する前の状態に戻す");
			this.button_recycle.Click += new System.EventHandler(this.button_recycle_Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox1.Location = new System.Drawing.Point(68, 228);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(264, 44);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "textBox1";
			// 
			// textBox_info1
			// 
			this.textBox_info1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textBox_info1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textBox_info1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_info1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox_info1.Location = new System.Drawing.Point(8, 186);
			this.textBox_info1.Name = "textBox_info1";
			this.textBox_info1.ReadOnly = true;
			this.textBox_info1.Size = new System.Drawing.Size(456, 12);
			this.textBox_info1.TabIndex = 1;
			this.textBox_info1.Text = "textBox_info1";
			// 
			// button_ESC
			// 
			this.button_ESC.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.button_ESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_ESC.Location = new System.Drawing.Point(308, 340);
			this.button_ESC.Name = "button_ESC";
			this.button_ESC.Size = new System.Drawing.Size(36, 23);
			this.button_ESC.TabIndex = 6;
			this.button_ESC.TabStop = false;
			this.button_ESC.Text = "ESC";
			this.button_ESC.Click += new System.EventHandler(this.button_ESC_Click);
			// 
			// button_close
			// 
			this.button_close.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_close.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_close.Location = new System.Drawing.Point(372, 352);
			this.button_close.Name = "button_close";
			this.button_close.Size = new System.Drawing.Size(88, 23);
			this.button_close.TabIndex = 11;
			this.button_close.Text = "閉じる";
			this.toolTip1.SetToolTip(this.button_close, "閉じる");
			this.button_close.Click += new System.EventHandler(this.button_close_Click);
			// 
			// listBox1
			// 
			this.listBox1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.listBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(6, 5);
			this.listBox1.Name = "listBox1";
			this.listBox1.ScrollAlwaysVisible = true;
			this.listBox1.Size = new System.Drawing.Size(462, 172);
			this.listBox1.TabIndex = 0;
			this.listBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox1_KeyPress);
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(6, 221);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(358, 154);
			this.label1.TabIndex = 3;
			this.label1.Text = "label1";
			// 
			// button_del_cancel
			// 
			this.button_del_cancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button_del_cancel.BackColor = System.Drawing.SystemColors.Control;
			this.button_del_cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_del_cancel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button_del_cancel.Location = new System.Drawing.Point(372, 316);
			this.button_del_cancel.Name = "button_del_cancel";
			this.button_del_cancel.Size = new System.Drawing.Size(88, 23);
			this.button_del_cancel.TabIndex = 10;
			this.button_del_cancel.Text = "消去中止(&S)";
			this.toolTip1.SetToolTip(this.button_del_cancel, "完全消去するのを止める");
			this.button_del_cancel.Click += new System.EventHandler(this.button_del_cancel_Click);
			// 
			// textBox_info2
			// 
			this.textBox_info2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textBox_info2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.textBox_info2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_info2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox_info2.Location = new System.Drawing.Point(8, 201);
			this.textBox_info2.Name = "textBox_info2";
			this.textBox_info2.ReadOnly = true;
			this.textBox_info2.Size = new System.Drawing.Size(456, 12);
			this.textBox_info2.TabIndex = 2;
			this.textBox_info2.Text = "textBox_info2";
			// 
			// Form4
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_ESC;
			this.ClientSize = new System.Drawing.Size(474, 388);
			this.Controls.Add(this.textBox_info1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button_ESC);
			this.Controls.Add(this.label_message_copy);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_del);
			this.Controls.Add(this.button_recycle);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.button_close);
			this.Controls.Add(this.button_copy);
			this.Controls.Add(this.button_del_cancel);
			this.Controls.Add(this.textBox_info2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form4";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ゴミ箱 - 小窓プロジェクト";
			this.Load += new System.EventHandler(this.Form4_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void Form4_Load(object sender, System.EventArgs e)
		{
			// button_ESC overlaps label1, so sending it to the back keeps it out of view while it
			// still serves as CancelButton.
			button_ESC.SendToBack();
			label1.Text = "";
			label_message_copy.Visible = false;
			textBox_info1.Text = "";
			textBox_info2.Text = "";
			textBox1.Text = "";
			disp_list();
			if (listBox1.Items.Count >= 1) {
				// Selecting the last row raises SelectedIndexChanged, so the newest record is
				// previewed at once.
				listBox1.SelectedIndex = listBox1.Items.Count - 1;
			}
			if (keep) {
				button_del.Visible = false;
				button_del_cancel.Visible = false;
			}
			// textBox1 takes label1's place, and the two are shown alternately: textBox1 for text
			// and label1 for images.
			textBox1.Bounds = label1.Bounds;
			// -------------------------------
			// ウィンドウ最小サイズ
			this.MinimumSize = this.Size;
		}

		private void disp_list()
		{
			al_form2.Clear();
			list_bak.Clear();
			listBox1.Items.Clear();
			// A missing file leaves the list empty rather than failing.
			if (!File.Exists(del_file)) {
				return;
			}

			// ウィンドウ情報をロード
			StreamReader sr = new StreamReader(del_file, encoding);
			int i;
			string phrase;
			while ((phrase = sr.ReadLine()) != null) 
			{
				// Form2_mini オブジェクト検出
				if (phrase == "{") {
					// Form2_mini オブジェクトを収集する
					Form2_mini ow = new Form2_mini();
					al_form2.Add(ow);
					// all keeps every raw line, braces included, so the close handlers can write a
					// record back unchanged.
					ow.all += phrase + "\r\n";
					// デフォルト値を置いておく
					ow.fore_color = label1.ForeColor;
					ow.back_color = label1.BackColor;
					// Form2_mini オブジェクト設定プロセス
					int read_line_count = 0;
					while ((phrase = sr.ReadLine()) != null) 
					{
						ow.all += phrase + "\r\n";
						// After a text=N key, the next N lines are body text and are not parsed as
						// keys, so a line "}" inside the text does not end the record.
						if (read_line_count >= 1)
						{
							if (ow.title == "") {
								ow.title = phrase.Trim();
							}
							// No line break is added after the last line: with text=2 and lines
							// "A" and "B", text becomes "A\r\nB".
							ow.text += phrase + (read_line_count > 1 ? "\r\n" : "");
							--read_line_count;
							continue;
						}
						if (phrase == "}") {
							break;
						}
						i = phrase.IndexOf("=");
						string val;
						// The key needs at least one character before '='; a line without '=' or
						// starting with it keeps the whole line as its key, with an empty value.
						if (i >= 1) {
							val = phrase.Substring(i+1);
							phrase = phrase.Substring(0,i);
						} else {
							val = "";
						}
						try {
						if (phrase == "back_color") {
							ow.back_color = Color.FromArgb(hex2int(val));
						} else if (phrase == "color") {
							ow.back_color = Color.FromArgb(hex2int(val));
						} else if (phrase == "text") {
							// A non-numeric count throws here, and the catch below warns about
							// that one line and keeps reading.
							read_line_count = int.Parse(val);
						} else if (phrase == "text_align") {
							ow.text_align = Form1.align_from_str(val);
						} else if (phrase == "fore_color") {
							ow.fore_color = Color.FromArgb(hex2int(val));
						} else if (phrase == "font_color") {
							ow.fore_color = Color.FromArgb(hex2int(val));
						} else if (phrase == "image_file") {
							ow.image_file = val.Trim();
						} else if (phrase == "app") {
							ow.app = val.Trim();
						} else if (phrase == "app_arg") {
							ow.app_arg = val.Trim();
						} else if (phrase == "special_tab") {
							ow.special_tab = val;
						} else if (phrase == "special_tokei") {
							ow.special_tokei = val;
						} else if (phrase == "special_cpu") {
							ow.special_cpu = val;
						} else if (phrase == "special_memory") {
							ow.special_memory = val;
						} else if (phrase == "special_URL") {
							ow.special_URL = val.Trim();
						} else if (phrase == "date_write") {
							ow.date_write = val;
						} else if (phrase == "date_delete") {
							ow.date_delete = val;
						}
						}
						catch {
							MessageBox.Show("ゴミ箱が、壊れています。\n\""+ phrase + "=" + val + "\"\nこれを無視して、続行します。", "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					// ｒｃファイルに書かれている 日付のまま（ゴミ箱から消さない場合）
					string date = (keep) ? ow.date_write : ow.date_delete;
					// リストボックスに設置
					string title;
					if (ow.special_tab == "tabPage_tokei") {
						title = "DAY = " + ow.special_tokei;
					} else if (ow.special_tab == "tabPage_cpu") {
						title = "CPU = " + ow.special_cpu;
					} else if (ow.special_tab == "tabPage_memory") {
						title = "MEM = " + ow.special_memory;
					} else if (ow.special_tab == "tabPage_URL") {
						title = ((str_get_file_name(ow.special_URL) != "") ? "URL = " + str_get_file_name(ow.special_URL) : "URL = /");
					} else if (ow.image_file != "") {
						title = "IMG = " + str_get_file_name(ow.image_file); 
					} else {
						title = "TXT = " + ow.title; 
					}
					// The number is the 1-based position, so the first record shows "0001 | " plus
					// the date padded to 16 Shift_JIS bytes.
					string item = al_form2.Count.ToString("d4") + " | " + str_len_adjust_L(date,16) 
						+ " | " + title;
					listBox1.Items.Add(item);
					list_bak.Add(item);
				}
			}
			sr.Close();
		}

		/// <summary>
		/// Reads hex digits with an optional 0x prefix, e.g. "0x1a" gives 1*16+10 = 26.
		/// </summary>
		private int hex2int(string x)
		{
			x = x.ToLower();
			if (x.IndexOf("0x") == 0) {
				x = x.Substring(2);
			}
			int result = 0;
			string chars = "0123456789abcdef";
			for (int i = 0; i < x.Length; i++) {
				result = result*16 + chars.IndexOf(x[i]);
			}
			return result;
		}

		private int len_byte(string str)
		{
			return Encoding.GetEncoding("Shift_JIS").GetByteCount(str);
		}

		private string str_get_file_name(string str)
		{
			Match match = Regex.Match(str, @"(.+)[\\/](.*)");
			if (!match.Success) {
				return str;
			} else {
				return match.Groups[2].Value;
			}
		}

		/// <summary>
		/// Pads to len characters, then cuts characters from the end until the Shift_JIS byte count
		/// fits. For "a" plus nine double-byte characters and len 16, cutting to 8 characters gives
		/// 15 bytes, so one space makes it 16.
		/// </summary>
		private string str_len_adjust_L(string str, int len)
		{
			int len_real;
			int l = len;
			string result = str.PadRight(len);
			while (l > 0) {
				result = result.Substring(0,l);
				len_real = Encoding.GetEncoding("Shift_JIS").GetByteCount(result);
				if (len_real == len) {
					break;
				}
				else if (len_real <= len) {	// len_real < len
					result += " ";
					break;
				}
				l--;
			}
			return result;
		}

		/// <summary>
		/// Right-aligns the text, trims leading whitespace, then keeps only the part after the last
		/// backslash or slash, unless that separator is the final character.
		/// </summary>
		private string str_len_adjust_R2(string str, int len)
		{
			string result = str_len_adjust_R(str, len).TrimStart(new char[0]);
			int l = result.LastIndexOf(@"\");
			if (l != -1 && l < result.Length-1) {
				result = result.Substring(l+1);
			}
			l = result.LastIndexOf(@"/");
			if (l != -1 && l < result.Length-1) {
				result = result.Substring(l+1);
			}
			return result;
		}

		/// <summary>
		/// Mirror of str_len_adjust_L: it keeps the last l characters of the left-padded string and
		/// adds one leading space when a double-byte character leaves it a byte short.
		/// </summary>
		private string str_len_adjust_R(string str, int len)
		{
			int len_real;
			int l = len;
			string result = null;
			string str_pad = str.PadLeft(len);
			while (l > 0) {
				result = str_pad.Substring(str_pad.Length-l);
				len_real = Encoding.GetEncoding("Shift_JIS").GetByteCount(result);
				if (len_real == len) {
					break;
				}
				else if (len_real <= len) {	// len_real < len
					result = " " + result;
					break;
				}
				l--;
			}
			return result;
		}

		// ##### ウィンドウ一覧をクリックしたとき、表示する#####
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = listBox1.SelectedIndex;
			if (index == -1) {
				return;
			}
			Form2_mini f = (Form2_mini)al_form2[index];
			label1.Text = f.text;
			label1.TextAlign = f.text_align;
			label1.ForeColor = f.fore_color;
			label1.BackColor = f.back_color;
			textBox1.Text = f.text;
			textBox1.ForeColor = f.fore_color;
			textBox1.BackColor = f.back_color;
			textBox1.Visible = (f.image_file == "");
			label1.Visible = (f.image_file != "");

			string str_info = "";

			if (f.image_file != "") {
				str_info += "IMG = " + f.image_file + "\n";
			}
			if (f.app != "") {
				str_info += "APP = " + f.app + ((f.app_arg != "") ? " " + f.app_arg : "") + "\n";
			}
			if (f.special_URL != "") {
				str_info += "URL = " + f.special_URL + "\n";
			}
			textBox_info1.Text = "";
			textBox_info2.Text = "";
			// Only the first two info lines fit, so a record with an image, an app and a URL loses
			// the URL line.
			string[] str_info_list = str_info.Split('\n');
			if (str_info_list.Length >= 1) {
				textBox_info1.Text = str_info_list[0];
			}
			if (str_info_list.Length >= 2) {
				textBox_info2.Text = str_info_list[1];
			}

			if (f.image_file != "") {
				// 画像を読み込み、表示できるかチェック
				bool flag_not_found = false;
				string file = f.image_file;
				// A temp file is always created and deleted at the end, even for local images, so
				// the http branch has a download target.
				string dl = Path.GetTempFileName();
				string url = "";
				if (file.IndexOf("http") == 0) {
					url = file;
					file = dl;
					WebClient wc = new WebClient();
					listBox1.Cursor = Cursors.WaitCursor;
					try {
						wc.DownloadFile(url, file);
					}
					catch {
						flag_not_found = true;
					}
					listBox1.Cursor = Cursors.Default;
					wc.Dispose();
				} else {
					try {
						if (!File.Exists(file)) {
							flag_not_found = true;
						}
					}
					catch {
						
					}
				}

				Bitmap bmp = null;
				try {
					// If the file is missing or the download fails, an embedded placeholder image
					// is shown instead.
					bmp = ((flag_not_found) ? new Bitmap(GetType(), "KP_image_not_found.png") :  new Bitmap(file));
					float scale_w = (float) label1.Width / bmp.Width;
					float scale_h = (float) label1.Height / bmp.Height;
					// Images are only shrunk, never enlarged: a 716x154 image in a 358x154 label
					// scales by 0.5 to 358x77.
					float scale = Math.Min(scale_w, scale_h);
					if (scale > 1.0f) {
						scale = 1.0f;
					}
					Bitmap bmp2 = new Bitmap((int)(bmp.Width * scale), (int)(bmp.Height * scale));
					Graphics gra2 = Graphics.FromImage(bmp2);
					gra2.DrawImage(bmp, 0, 0, bmp2.Width, bmp2.Height);
					gra2.Dispose();
					// The previous preview image is disposed before being replaced, so repeated
					// selections do not pile up bitmaps.
					if (label1.Image != null) {
						label1.Image.Dispose();
					}
					label1.Image = bmp2;
					bmp.Dispose();
				} catch {
					label1.Image = null;
					// 読込んだ画像を放し、一時ファイルを消せるようにする
					if (bmp != null) {
						bmp.Dispose();
					}
				}
				// 一時ファイルは消す
				File.Delete(dl);
			} else {
				label1.Image = null;
			}
			this.Refresh();
		}

		// ##### 復元（vir取り出し）ボタンをクリックしたとき、表示する #####
		private void button_recycle_Click(object sender, System.EventArgs e)
		{
			int index = listBox1.SelectedIndex;
			if (index == -1) {
				return;
			}
			Form2_mini f = (Form2_mini)al_form2[index];
			// Each record can be restored once, and not while it is marked for erasing.
			if (!f.erased && !f.undeleted) {
				f.undeleted = true;
				listBox1.Items[index] = (!keep) ? "   *** 復元済み ***" : "   *** 復元(コピー)済み ***";
				// Form1 reads these coordinates together with undel_win_data once undel_win_req is
				// set; they point to the bottom centre of the list.
				Form1.form4_X = listBox1.PointToScreen(new Point(0,0)).X + listBox1.Width / 2;
				Form1.form4_Y = listBox1.PointToScreen(new Point(0,0)).Y + listBox1.Height - 7;
				Form1.undel_win_data = f.all;
				Form1.undel_win_req = true;
			}
		}

		// ##### 消去ボタンをクリックしたとき、表示する #####
		private void button_del_Click(object sender, System.EventArgs e)
		{
			int index = listBox1.SelectedIndex;
			if (index == -1) {
				return;
			}
			Form2_mini f = (Form2_mini)al_form2[index];
			if (!f.erased && !f.undeleted) {
				// Adding the separator matches only files inside cap_dir, not sibling folders that
				// share the prefix. The question defaults to No.
				if (f.image_file.IndexOf(Form1.cap_dir+Path.DirectorySeparatorChar) == 0 
					&& MessageBox.Show("キャプチャ画像ファイルも消去しますか？　　\n\n　　"+ Path.GetFileName(f.image_file), "小窓プロジェクト", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.Yes) {
					f.erased_cap_file = true;
				}
				f.erased = true;
				listBox1.Items[index] = "   *** 消去済み ***" + (f.erased_cap_file ? " with キャプチャ画像ファイル" : "");
			}
		}

		// ##### 消去を止めるボタンをクリックしたとき、表示する #####
		private void button_del_cancel_Click(object sender, System.EventArgs e)
		{
			int index = listBox1.SelectedIndex;
			if (index == -1) {
				return;
			}
			Form2_mini f = (Form2_mini)al_form2[index];
			if (f.erased && !f.undeleted) {
				f.erased = false;
				f.erased_cap_file = false;
				// list_bak restores the row text that the erase mark replaced.
				listBox1.Items[index] = (string)list_bak[index];
			}
		}

		// ##### テキストコピーボタンをクリックしたとき、表示する #####
		private void button_copy_Click(object sender, System.EventArgs e)
		{
			if (label1.Text == "") {
				return;
			}
		    try {
		        Clipboard.SetDataObject(label1.Text, false);
			}
			catch{
				// 失敗したら、コピー完了を表示しない
				return;
			}
			label_message_copy.Visible = true;
			// Refresh paints the message before Sleep, which blocks the UI thread for half a
			// second.
			label_message_copy.Refresh();
			System.Threading.Thread.Sleep (500);
			label_message_copy.Visible = false;
		}

		// ##### 閉じるボタンをクリックしたとき、表示する #####
		private void button_close_Click(object sender, System.EventArgs e)
		{
			// Rewrites the file only if some record was restored or erased, keeping just the
			// untouched records in their original order.
			if (!keep) {
				bool flag_erased = false;
				foreach (Form2_mini f2 in al_form2) {
					if (f2.undeleted || f2.erased) {
						flag_erased = true;
						break;
					}
				}
				if (flag_erased) {
					StreamWriter sw = new StreamWriter(del_file, false, encoding);
					foreach (Form2_mini f2 in al_form2) {
						if (!f2.undeleted && !f2.erased) {
							sw.Write(f2.all);
						}
						// Capture images are deleted only here, so leaving through ESC keeps them.
						if (f2.erased_cap_file) {
							// A file that can't be deleted is reported, and the rest is still written.
							try {
								File.Delete(f2.image_file);
							} catch {
								MessageBox.Show("キャプチャ画像ファイルを、消去できませんでした。　　\n\n　　"+ Path.GetFileName(f2.image_file), "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}				
					sw.Close();
				}
			}
			this.Close();
		}

		// ##### ESCボタンをクリックしたとき、表示する #####
		private void button_ESC_Click(object sender, System.EventArgs e)
		{
			// Escape keeps erase marks from taking effect but still drops restored records, since
			// those have already been handed to Form1.
			if (!keep) {
				bool flag_erased = false;
				foreach (Form2_mini f2 in al_form2) {
					if (f2.undeleted) {
						flag_erased = true;
						break;
					}
				}
				if (flag_erased) {
					StreamWriter sw = new StreamWriter(del_file, false, encoding);
					foreach (Form2_mini f2 in al_form2) {
						if (!f2.undeleted) {
							sw.Write(f2.all);
						}
					}				
					sw.Close();
				}
			}
			this.Close();
		}

		private void listBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The keys match the buttons' mnemonics: Z erase, S cancel erase, R restore, C copy.
			char input_key = Char.ToUpper(e.KeyChar);
			if (input_key == 'Z') {
				button_del.PerformClick();
			}
			else if (input_key == 'S') {
				button_del_cancel.PerformClick();
			}
			else if (input_key == 'R') {
				button_recycle.PerformClick();
			}
			else if (input_key == 'C') {
				button_copy.PerformClick();
			}
		}
	}
}
