/*
 * Runs a tray-resident program that keeps a set of note windows (Form2) owned by a hidden Form,
 * restoring them from a text ini file and writing them back after changes. A one-second timer
 * drives almost everything. The first tick loads the ini through resume_win and make_win. Later
 * ticks serve request flags set on static fields or on each window, create or dispose windows,
 * refresh special displays and schedule saves. get_form2_data writes a window as a "type{ ... }"
 * block of key=value lines and make_win parses the same format, so a key added to one must be
 * handled by the other.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Resources;


namespace IXRIRA
{
	/// <summary>
	/// Serves as the version dialog, shown at start and hidden on the third tick; the tray icon and
	/// its context menu are the everyday interface.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem_arrange;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MenuItem menuItem_disclose;
		private System.Windows.Forms.MenuItem menuItem_ver;
		private System.Windows.Forms.MenuItem menuItem_load;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem_exit;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem_recycle;
		private System.Windows.Forms.LinkLabel linkLabel_homepage;
		private System.Windows.Forms.MenuItem menuItem_watch;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem_manual;
		private System.Windows.Forms.MenuItem menuItem_hide;
		private System.Windows.Forms.MenuItem menuItem_new;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.MenuItem menuItem_move_shift;
		/// <summary>
		/// Window data in the block format, parsed by the timer with mode 1 when undel_win_req is
		/// true.
		/// </summary>
		public static string undel_win_data;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.MenuItem menuItem_save;
		private System.Windows.Forms.NotifyIcon notifyIcon1;

		public Form1()
		{
			InitializeComponent();
		}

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

		/// <summary>
		/// Builds the dialog controls and the tray context menu; each menu item's Index matches its
		/// position in the AddRange array, and separators are items whose text is "-".
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.menuItem_save = new System.Windows.Forms.MenuItem();
			this.button_OK = new System.Windows.Forms.Button();
			this.menuItem_move_shift = new System.Windows.Forms.MenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.menuItem_new = new System.Windows.Forms.MenuItem();
			this.menuItem_hide = new System.Windows.Forms.MenuItem();
			this.menuItem_manual = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.menuItem_watch = new System.Windows.Forms.MenuItem();
			this.linkLabel_homepage = new System.Windows.Forms.LinkLabel();
			this.menuItem_recycle = new System.Windows.Forms.MenuItem();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem_exit = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.menuItem_load = new System.Windows.Forms.MenuItem();
			this.menuItem_ver = new System.Windows.Forms.MenuItem();
			this.menuItem_disclose = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.menuItem_arrange = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();

			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "小窓プロジェクト 1.31 正式版";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);

			this.menuItem_save.Index = 10;
			this.menuItem_save.Text = "「現在」 の状態を記録(&S)";
			this.menuItem_save.Click += new System.EventHandler(this.menuItem_save_Click);

			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_OK.Location = new System.Drawing.Point(276, 60);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(68, 23);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "Ｏ Ｋ";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);

			this.menuItem_move_shift.Index = 5;
			this.menuItem_move_shift.Text = "移動は Shift キーも必要";
			this.menuItem_move_shift.Click += new System.EventHandler(this.menuItem_move_shift_Click);

			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(50, 47);
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;

			this.menuItem_new.Index = 0;
			this.menuItem_new.Text = "新規作成(&N)...";
			this.menuItem_new.Click += new System.EventHandler(this.menuItem_new_Click);

			this.menuItem_hide.Index = 4;
			this.menuItem_hide.Text = "全ての小窓を一時隠す(&H)";
			this.menuItem_hide.Click += new System.EventHandler(this.menuItem_hide_Click);

			this.menuItem_manual.Index = 12;
			this.menuItem_manual.Text = "取扱説明書(&M)";
			this.menuItem_manual.Click += new System.EventHandler(this.menuItem_manual_Click);

			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(68, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(284, 19);
			this.label1.TabIndex = 2;
			this.label1.Text = "ver.1.31 正式版 2005年4月10日版";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

			this.label2.BackColor = System.Drawing.SystemColors.Control;
			this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(127, 68);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 22);
			this.label2.TabIndex = 3;
			this.label2.Text = "(C)サンプル作者";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.menuItem_watch.Index = 8;
			this.menuItem_watch.Text = "記録から一部復元(&C)...";
			this.menuItem_watch.Click += new System.EventHandler(this.menuItem_watch_Click);

			this.linkLabel_homepage.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.linkLabel_homepage.Location = new System.Drawing.Point(112, 46);
			this.linkLabel_homepage.Name = "linkLabel_homepage";
			this.linkLabel_homepage.Size = new System.Drawing.Size(143, 16);
			this.linkLabel_homepage.TabIndex = 1;
			this.linkLabel_homepage.TabStop = true;
			this.linkLabel_homepage.Text = "作者ホームページ";
			this.linkLabel_homepage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.linkLabel_homepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_homepage_LinkClicked);

			this.menuItem_recycle.Index = 7;
			this.menuItem_recycle.Text = "ゴミ箱(&R)...";
			this.menuItem_recycle.Click += new System.EventHandler(this.menuItem_recycle_Click);

			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem_new,
																						 this.menuItem3,
																						 this.menuItem_arrange,
																						 this.menuItem_disclose,
																						 this.menuItem_hide,
																						 this.menuItem_move_shift,
																						 this.menuItem2,
																						 this.menuItem_recycle,
																						 this.menuItem_watch,
																						 this.menuItem_load,
																						 this.menuItem_save,
																						 this.menuItem1,
																						 this.menuItem_manual,
																						 this.menuItem_ver,
																						 this.menuItem5,
																						 this.menuItem_exit});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);

			this.menuItem5.Index = 14;
			this.menuItem5.Text = "-";

			this.menuItem_exit.Index = 15;
			this.menuItem_exit.Text = "小窓プロジェクト 終了(&X)...";
			this.menuItem_exit.Click += new System.EventHandler(this.menuItem_exit_Click);

			this.menuItem1.Index = 11;
			this.menuItem1.Text = "-";

			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";

			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";

			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);

			this.menuItem_load.Index = 9;
			this.menuItem_load.Text = "「過去」 の状態に戻す(&L)...";
			this.menuItem_load.Click += new System.EventHandler(this.menuItem_load_Click);

			this.menuItem_ver.Index = 13;
			this.menuItem_ver.Text = "バージョン情報(&V)";
			this.menuItem_ver.Click += new System.EventHandler(this.menuItem_ver_Click);

			this.menuItem_disclose.Index = 3;
			this.menuItem_disclose.Text = "隠れ小窓を一時表示(&D)";
			this.menuItem_disclose.Click += new System.EventHandler(this.menuItem_disclose_Click);

			this.menuItem_arrange.Index = 2;
			this.menuItem_arrange.Text = "揃える(&A)...";
			this.menuItem_arrange.Click += new System.EventHandler(this.menuItem_arrange_Click);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(366, 95);
			this.ControlBox = false;
			this.Controls.Add(this.linkLabel_homepage);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "バージョン情報 - 小窓プロジェクト";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms clipboard access and file dialogs need a single-threaded apartment.
		/// </summary>
		[STAThread]
			static void Main() 
		{
			// The message loop lives as long as this form, so hiding it does not end the program;
			// menuItem_exit_Click ends it with Application.Exit.
			Application.Run(new Form1());
		}

		//load
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// startup option
			for (int i = 1; i < Environment.GetCommandLineArgs().Length; i++) // [0] is the exe name.
			{
				// Any argument equal to "startup_off" suppresses the startup script even when its
				// file exists; other arguments are ignored.
				string p = Environment.GetCommandLineArgs()[i];
				if (p == "startup_off")
				{
					startup_off = true;
				}
			}

			// rename 
			if (!File.Exists(del_file) && File.Exists(del_old))
			{
				// The older delete-log name is moved only when the new one is absent, so an
				// existing log is never overwritten.
				File.Move(del_old, del_file);
			}

			// save past status
			if (File.Exists(ini_file))
			{
				// Copied before anything rewrites the ini, so the previous run's state stays
				// available as the "last" file offered by the load and watch dialogs.
				File.Copy(ini_file, las_file, true);
			}

			// form1
			form1 = this;

			// delete management control
			form2s = new Form();
			// Two Forms that are never shown act as owners; the timer, save routines and menu
			// handlers find note windows and Form6 windows by iterating their OwnedForms.
			form6s = new Form();

			// model
			form2_model = new Form2();
			// The model holds the defaults that new windows copy; its type keeps make_win from
			// showing it and makes get_form2_data write it as a "model{" block.
			form2_model.type = "model";

			// starup start
			if (File.Exists(sta_file) && ! startup_off)
			{
				// The timer then runs the startup script before it loads the ini.
				startup_busy = true;
			}

			// start
			timer1.Interval = 1000;
			// Further work happens on timer ticks; the first counted tick (monitor_time 0) loads
			// the ini.
			timer1.Start();
		}

		/// <summary>
		/// Replaces the current windows with those in file_name. The existing windows are disposed
		/// first, so a missing file leaves no windows at all. The file is read with the Shift_JIS
		/// encoding field and parsed in mode 0, which honours hide_start.
		/// </summary>
		private void resume_win(string file_name)
		{
			// forms
			foreach (Form2 f in form2s.OwnedForms)
			{
				f.Dispose();
			}

			// check
			if (!File.Exists(file_name))
			{
				return;
			}

			// read file
			StreamReader sr = new StreamReader(file_name, encoding);
			string data = sr.ReadToEnd();
			sr.Close();
			make_win(data, 0);
		}
		/// <summary>
		/// Parses block-format text. Lines outside a block are skipped. "{" starts a new window,
		/// "model{" refills the shared model, and "env{" sets global options. Any other line
		/// containing a brace is ignored, and scanning for an opening line resumes on the next
		/// line. Mode 0 is a file load. Mode 1 places each new window above the point form4_X,
		/// form4_Y.
		/// </summary>
		private void make_win(string win_data, int mode)
		{
			// initialize
			string data = win_data.Replace("\r", ""); // remove \r
			string[] slines = data.Split(new char[] {'\n'});
			int i = 0;
			// e is the last index; every inner loop advances the same cursor i, so a block's lines
			// are consumed only once.
			int e = slines.Length - 1;
			while (i <= e)
			{
				string line = slines[i++];

				// env
				if (line.IndexOf("{") != -1)
				{
					Form2 form2 = null;
					if (line == "{")
					{
						// form2s
						form2 = new Form2();
					}
					else if (line == "model{")
					{
						// model
						form2 = form2_model;
						// The same model is read again on each load, so its text starts empty as a
						// new note's does and is not appended to the old one.
						form2.text = "";
					}
					else if (line == "env{")
					{
						// environment
						while (i <= e)
						{
							// read lines
							line = slines[i++];
							// A block with no closing "}" simply ends at the last line.
							if (line == "}")
							{
								// OK
								break;
							}

							// separate a line
							int o = line.IndexOf("=");
							string v;
							// o >= 1 requires a non-empty key; a line with no "=", or one starting
							// with "=", gets an empty value. Only the first "=" splits, so
							// "special_URL=a=b" gives the value "a=b".
							if (o >= 1)
							{
								v = line.Substring(o + 1);
								line = line.Substring(0, o);
							}
							else
							{
								// not write
								v = "";
							}

							// set value
							try
							{
								if (line == "move_shift")
								{
									// Only the exact text "True" turns the option on; unknown env
									// keys are ignored.
									move_shift = (v == "True");
								}
							}
							catch 
							{
								MessageBox.Show("ini ファイルが、壊れています。\n\"" + line + "=" + v + "\"\nこれを無視して、続行します。", "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}

						// continue
						continue;
					}
					else
					{
						// next check
						continue;
					}

					// other init
					string font_name = form2.label1.Font.Name;
					// Font parts start from the window's current font and are gathered one by one,
					// because a Font can't be changed in place; a single new Font is built after
					// the block ends.
					float font_size = form2.label1.Font.Size;
					FontStyle font_style = form2.label1.Font.Style;
					GraphicsUnit font_unit = form2.label1.Font.Unit;
					byte font_set = form2.label1.Font.GdiCharSet;
					// Number of following lines still to be taken as raw text after a "text=N"
					// entry.
					int read_line_count = 0;

					// read and set value
					while (i <= e)
					{
						// read lines
						line = slines[i++];
						// While the count is positive, lines are text even if they read "}" or
						// contain "=". Every text line but the last gets "\r\n" appended. With
						// text=3 and lines a, b, c, the text becomes "a\r\nb\r\nc".
						if (read_line_count >= 1)
						{
							form2.text += line + (read_line_count > 1 ? "\r\n" : "");
							// next line check
							read_line_count--;
							continue;
						}
						// Input that ends without "}" still gets its font applied and the window
						// shown.
						if (line == "}")
						{
							// OK
							break;
						}

						// separate a line
						int o = line.IndexOf("=");
						string v;
						if (o >= 1)
						{
							v = line.Substring(o + 1);
							line = line.Substring(0, o);
						}
						else
						{
							// not write
							v = "";
						}

						// set value
						try
						{
							// Each value is parsed inside the try, so a bad value such as X=abc
							// shows a warning and only that key is skipped; unknown keys are
							// ignored silently.
							if (line == "X")
							{
								form2.X = int.Parse(v);
							}
							else if (line == "Y")
							{
								form2.Y = int.Parse(v);
							}
							else if (line == "W")
							{
								form2.W = int.Parse(v);
							}
							else if (line == "H")
							{
								form2.H = int.Parse(v);
							}
							else if (line == "Xi")
							{
								form2.Xi = int.Parse(v);
							}
							else if (line == "Yi")
							{
								form2.Yi = int.Parse(v);
							}
							else if (line == "Wi")
							{
								form2.Wi = int.Parse(v);
							}
							else if (line == "Hi")
							{
								form2.Hi = int.Parse(v);
							}
							else if (line == "margin")
							{
								form2.margin = int.Parse(v);
							}
							else if (line == "back_color")
							{
								// Both back_color and color set the background; get_form2_data
								// writes only color.
								form2.label1.BackColor = Color.FromArgb(hex2int(v));
							}
							else if (line == "color")
							{
								form2.label1.BackColor = Color.FromArgb(hex2int(v));
							}
							else if (line == "opacity")
							{
								// Parsed with the current culture, which is also the culture
								// double.ToString uses when saving.
								form2.Opacity = double.Parse(v);
							}
							else if (line == "icon_img_hide")
							{
								form2.icon_img_hide = (v == "True");
							}
							else if (line == "top_most")
							{
								form2.TopMost = (v == "True");
							}
							else if (line == "hide_start")
							{
								form2.hide_start = (v == "True");
							}
							else if (line == "fit_text")
							{
								// The only flag that defaults to on: any value but "False" enables
								// it, matching get_form2_data, which writes it only when it is
								// off.
								form2.fit_text = (v != "False");
							}
							else if (line == "icon_mode")
							{
								form2.icon_mode = (v == "True");
							}
							else if (line == "icon_done")
							{
								form2.icon_done = (v == "True");
							}
							else if (line == "group_name")
							{
								form2.group_name = v.Trim();
							}
							else if (line == "text")
							{
								// get_form2_data writes the number of "\n" in the text plus one,
								// so "a\r\nb" is saved as text=2 followed by the lines a and b.
								read_line_count = int.Parse(v);
							}
							else if (line == "text_align")
							{
								form2.label1.TextAlign = align_from_str(v);
							}
							else if (line == "font_name")
							{
								font_name = v;
							}
							else if (line == "font_size")
							{
								font_size = float.Parse(v);
							}
							else if (line == "font_unit")
							{
								font_unit = font_unit_from_str(v);
							}
							else if (line == "font_style")
							{
								font_style = font_style_from_str(v);
							}
							else if (line == "font_set")
							{
								font_set = byte.Parse(v);
							}
							else if (line == "fore_color")
							{
								// Both fore_color and font_color set the text colour;
								// get_form2_data writes only font_color.
								form2.label1.ForeColor = Color.FromArgb(hex2int(v));
							}
							else if (line == "font_color")
							{
								form2.label1.ForeColor = Color.FromArgb(hex2int(v));
							}
							else if (line == "image_file")
							{
								form2.image_file = v.Trim();
							}
							else if (line == "image_dst")
							{
								form2.image_dst = v.Trim();
							}
							else if (line == "image_align")
							{
								form2.label1.ImageAlign = align_from_str(v);
							}
							else if (line == "image_save")
							{
								form2.image_save = (v == "True");
							}
							else if (line == "image_interval")
							{
								form2.image_interval = v;
							}
							else if (line == "image_mag")
							{
								form2.image_mag = int.Parse(v);
							}
							else if (line == "app")
							{
								form2.app = v.Trim();
							}
							else if (line == "app_arg")
							{
								form2.app_arg = v.Trim();
							}
							else if (line == "special_tab")
							{
								form2.special_tab = v;
							}
							else if (line == "special_tokei")
							{
								form2.special_tokei = v;
							}
							else if (line == "special_cpu")
							{
								form2.special_cpu = v;
							}
							else if (line == "special_memory")
							{
								form2.special_memory = v;
							}
							else if (line == "special_HDD")
							{
								form2.special_HDD = v;
							}
							else if (line == "special_net")
							{
								form2.special_net = v;
								// The network counter list is built at most once, when the first
								// window with a net display is loaded.
								if (! net_listed)
								{
									net_listing();
								}
							}
							else if (line == "special_URL")
							{
								form2.special_URL = v.Trim();
							}
							else if (line == "special_URL_interval")
							{
								form2.special_URL_interval = v;
							}
							else if (line == "special_URL_X")
							{
								form2.special_URL_X = int.Parse(v);
							}
							else if (line == "special_URL_Y")
							{
								form2.special_URL_Y = int.Parse(v);
							}
							else if (line == "special_URL_W")
							{
								form2.special_URL_W = int.Parse(v);
							}
							else if (line == "special_URL_bottom")
							{
								form2.special_URL_bottom = (v == "True");
							}
							else if (line == "special_view")
							{
								form2.special_view = v;
							}
							else if (line == "timer_enable")
							{
								form2.timer_enable = (v == "True");
							}
							else if (line == "timer_date_tab")
							{
								form2.timer_date_tab = v;
							}
							else if (line == "timer_date_date")
							{
								form2.timer_date_date = v;
							}
							else if (line == "timer_date_day")
							{
								form2.timer_date_day = v;
							}
							else if (line == "timer_date_sunday")
							{
								form2.timer_date_sunday = (v == "True");
							}
							else if (line == "timer_date_monday")
							{
								form2.timer_date_monday = (v == "True");
							}
							else if (line == "timer_date_tuesday")
							{
								form2.timer_date_tuesday = (v == "True");
							}
							else if (line == "timer_date_wednesday")
							{
								form2.timer_date_wednesday = (v == "True");
							}
							else if (line == "timer_date_thursday")
							{
								form2.timer_date_thursday = (v == "True");
							}
							else if (line == "timer_date_friday")
							{
								form2.timer_date_friday = (v == "True");
							}
							else if (line == "timer_date_saturday")
							{
								form2.timer_date_saturday = (v == "True");
							}
							else if (line == "timer_time_tab")
							{
								form2.timer_time_tab = v;
							}
							else if (line == "timer_time_H")
							{
								form2.timer_time_H = v;
							}
							else if (line == "timer_time_M")
							{
								form2.timer_time_M = v;
							}
							else if (line == "timer_time_I")
							{
								form2.timer_time_I = v;
							}
							else if (line == "timer_time_base")
							{
								form2.timer_time_base = v;
							}
							else if (line == "blink_mode")
							{
								form2.blink_mode = int.Parse(v);
							}
							else if (line == "date_create")
							{
								form2.date_create = v;
							}
							else if (line == "date_write")
							{
								form2.date_write = v;
							}
							else if (line == "date_delete")
							{
								form2.date_delete = v;
							}
						}
						catch 
						{
							MessageBox.Show("ini ファイルが、壊れています。\n\"" + line + "=" + v + "\"\nこれを無視して、続行します。", "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}

					// label (関数によらず、各 Form2 の form2.label1... は、宣言済み。)
					form2.label1.Font = new Font(font_name, font_size, font_style, font_unit, font_set);

					// reset 
					if (form2.type == "")
					{
						// Only windows with an empty type are positioned and shown, so the model
						// stays hidden.
						if (mode == 1)
						{
							// Centres the window horizontally on form4_X with its bottom edge at
							// form4_Y. With form4_X 500, width 200, height 100 and form4_Y 400,
							// Left is 400 and Top is 300.
							form2.Left = form4_X - form2.Width / 2;
							form2.Top  = form4_Y - form2.Height;
						}

						// hide_start hides a window only on a file load; in mode 1 the window is
						// always shown. hide_mode records the state that the hide and disclose
						// menu items restore.
						if (mode == 0 && form2.hide_start)
						{
							form2.hide_mode = true;
							form2.Hide();
						}
						else
						{
							form2.hide_mode = false;
							form2.Show();
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps the names that ContentAlignment.ToString writes back to values; any other text
		/// gives TopLeft.
		/// </summary>
		public static System.Drawing.ContentAlignment align_from_str(string A)
		{
			if (A == "TopLeft")
			{
				return System.Drawing.ContentAlignment.TopLeft;
			}
			else if (A == "TopCenter")
			{
				return System.Drawing.ContentAlignment.TopCenter;
			}
			else if (A == "TopRight")
			{
				return System.Drawing.ContentAlignment.TopRight;
			}
			else if (A == "MiddleLeft")
			{
				return System.Drawing.ContentAlignment.MiddleLeft;
			}
			else if (A == "MiddleCenter")
			{
				return System.Drawing.ContentAlignment.MiddleCenter;
			}
			else if (A == "MiddleRight")
			{
				return System.Drawing.ContentAlignment.MiddleRight;
			}
			else if (A == "BottomLeft")
			{
				return System.Drawing.ContentAlignment.BottomLeft;
			}
			else if (A == "BottomCenter")
			{
				return System.Drawing.ContentAlignment.BottomCenter;
			}
			else if (A == "BottomRight")
			{
				return System.Drawing.ContentAlignment.BottomRight;
			}
			else
			{
				return System.Drawing.ContentAlignment.TopLeft;
			}
		}
		/// <summary>
		/// Sets a flag for each style name found anywhere in the text, so FontStyle.ToString output
		/// such as "Bold, Italic" is read back. Regular is 0, so OR-ing it adds nothing, and text
		/// with no known name gives Regular.
		/// </summary>
		private System.Drawing.FontStyle font_style_from_str(string A)
		{
			System.Drawing.FontStyle B = (System.Drawing.FontStyle) 0; // Regular

			if (A.IndexOf("Regular") != -1) {B = B | System.Drawing.FontStyle.Regular;}
			if (A.IndexOf("Bold")    != -1) {B = B | System.Drawing.FontStyle.Bold;}
			if (A.IndexOf("Italic")  != -1) {B = B | System.Drawing.FontStyle.Italic;}
			if (A.IndexOf("Strikeout") != -1)  {B = B | System.Drawing.FontStyle.Strikeout;}
			if (A.IndexOf("Underline") != -1)  {B = B | System.Drawing.FontStyle.Underline;}
			if (B == 0)                    {B = System.Drawing.FontStyle.Regular;}

			return B;
		}
		/// <summary>
		/// An unknown unit name falls back to Point, the same as an explicit "Point".
		/// </summary>
		private System.Drawing.GraphicsUnit font_unit_from_str(string A)
		{
			if (A == "Point")
			{
				return System.Drawing.GraphicsUnit.Point;
			}
			else if (A == "Display")
			{
				return System.Drawing.GraphicsUnit.Display;
			}
			else if (A == "Document")
			{
				return System.Drawing.GraphicsUnit.Document;
			}
			else if (A == "Inch")
			{
				return System.Drawing.GraphicsUnit.Inch;
			}
			else if (A == "Millimeter")
			{
				return System.Drawing.GraphicsUnit.Millimeter;
			}
			else if (A == "Pixel")
			{
				return System.Drawing.GraphicsUnit.Pixel;
			}
			else if (A == "World")
			{
				return System.Drawing.GraphicsUnit.World;
			}
			else
			{
				return System.Drawing.GraphicsUnit.Point;
			}
		}
		/// <summary>
		/// Reads hex digits in either case, with or without a 0x prefix. In the default unchecked
		/// context, multiplying by 16 per digit lets an eight-digit ARGB value wrap into the
		/// negative int that ToArgb produced. For example, "0xff00ff00" gives -16711936.
		/// </summary>
		private int hex2int(string x)
		{
			x = x.ToLower();
			if (x.IndexOf("0x") == 0)
			{
				x = x.Substring(2);
			}
			int ret = 0;
			const string chars = "0123456789abcdef";
			for (int i = 0; i < x.Length; i++)
			{
				ret = ret * 16 + chars.IndexOf(x[i]);
			}
			return ret;
		}

		//save
		private void save_win(string file_name)
		{
			// write file
			StreamWriter sw = new StreamWriter(file_name, false, encoding);

			// env
			sw.WriteLine("env{");
			// The whole file is overwritten each time, in order: the env block, the model block,
			// then one block per owned window.
			sw.WriteLine("move_shift=" + move_shift.ToString());
			sw.WriteLine("}");

			// model
			sw.Write(get_form2_data(form2_model));

			// forms
			foreach (Form2 f in form2s.OwnedForms)
			{
				sw.Write(get_form2_data(f));
			}

			// close
			sw.Close();
		}
		/// <summary>
		/// Writes the text of every Form6 owned by form6s to the unclosed file, in the same "{",
		/// text=N, lines, "}" layout that make_win reads. The watch dialog can open that file.
		/// </summary>
		private void save6_win()
		{
			// init
			StreamWriter sw = new StreamWriter(unc_file, false, encoding);

			// forms
			foreach (Form6 f in form6s.OwnedForms)
			{
				sw.WriteLine("{");
				// Text "a\r\nb" has one "\n", so it is written as text=2.
				sw.WriteLine("text=" + (Regex.Matches(f.textBox1.Text, "\n").Count + 1).ToString());
				sw.WriteLine(f.textBox1.Text);
				sw.WriteLine("}");
			}

			// close
			sw.Close();
		}
		/// <summary>
		/// Appends the window's block, with date_delete set to the current minute, so the delete
		/// file grows into a log of removed windows. The recycle menu hands that log to Form4.
		/// </summary>
		private void save_del_form(Form2 form2)
		{
			// write file
			StreamWriter sw = new StreamWriter(del_file, true, encoding);

			// forms
			form2.date_delete = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
			sw.Write(get_form2_data(form2));

			// close
			sw.Close();
		}

		/// <summary>
		/// Builds a window's block of "\n"-separated key=value lines. Position, size, margin and
		/// color are always written. Most other keys are written only when they differ from what
		/// make_win would otherwise leave, which keeps blocks short.
		/// </summary>
		public static string get_form2_data(Form2 form2)
		{
			string form2_data = "";

			// An empty type gives a plain "{", which make_win reads as a new window.
			form2_data += form2.type + "{\n";
			form2_data += "X=" + System.Convert.ToString(form2.X) + "\n";
			form2_data += "Y=" + System.Convert.ToString(form2.Y) + "\n";
			form2_data += "W=" + System.Convert.ToString(form2.W) + "\n";
			form2_data += "H=" + System.Convert.ToString(form2.H) + "\n";
			// Icon position and size are written only once icon_done is set.
			if (form2.icon_done)
			{
				form2_data += "Xi=" + System.Convert.ToString(form2.Xi) + "\n";
				form2_data += "Yi=" + System.Convert.ToString(form2.Yi) + "\n";
				form2_data += "Wi=" + System.Convert.ToString(form2.Wi) + "\n";
				form2_data += "Hi=" + System.Convert.ToString(form2.Hi) + "\n";
			}
			form2_data += "margin=" + System.Convert.ToString(form2.margin) + "\n";
			// ToArgb formatted as eight lowercase hex digits, which hex2int reads back; opaque
			// white becomes 0xffffffff.
			form2_data += "color=0x" + form2.label1.BackColor.ToArgb().ToString("x8") + "\n";
			// When blink_mode is non-zero, opacity2 is saved in place of the current Opacity. A
			// value of 1 is not written, so make_win leaves the window's own Opacity in place.
			double a = (form2.blink_mode == 0 ? form2.Opacity : form2.opacity2);
			if (a < 1) // default
			{
				form2_data += "opacity=" + a.ToString() + "\n";
			}
			if (form2.icon_img_hide)
			{
				form2_data += "icon_img_hide=" + System.Convert.ToString(form2.icon_img_hide) + "\n";
			}
			if (form2.TopMost)
			{
				form2_data += "top_most=" + form2.TopMost.ToString() + "\n";
			}
			if (form2.hide_start)
			{
				form2_data += "hide_start=" + System.Convert.ToString(form2.hide_start) + "\n";
			}
			if (! form2.fit_text)
			{
				form2_data += "fit_text=" + System.Convert.ToString(form2.fit_text) + "\n";
			}
			if (form2.icon_mode)
			{
				form2_data += "icon_mode=" + System.Convert.ToString(form2.icon_mode) + "\n";
			}
			if (form2.icon_done)
			{
				form2_data += "icon_done=" + System.Convert.ToString(form2.icon_done) + "\n";
			}
			if (form2.group_name != "")
			{
				form2_data += "group_name=" + form2.group_name + "\n";
			}
			// Text and font keys are written when there is text, or when the label is filled by
			// the tabPage_tokei, tabPage_cpu, tabPage_memory, tabPage_HDD or tabPage_net display,
			// so those displays keep their font even with empty text.
			if (form2.text != "" || form2.special_tab == "tabPage_tokei" || form2.special_tab == "tabPage_cpu" || form2.special_tab == "tabPage_memory" || form2.special_tab == "tabPage_HDD" || form2.special_tab == "tabPage_net")
			{
				// The line count is followed by exactly the text. make_win strips the \r and
				// rejoins the lines with \r\n.
				form2_data += "text=" + (Regex.Matches(form2.text, "\n").Count + 1).ToString() + "\n" + form2.text + "\n";
				form2_data += "text_align=" + form2.label1.TextAlign.ToString() + "\n";
				form2_data += "font_name=" + form2.label1.Font.Name + "\n";
				form2_data += "font_size=" + form2.label1.Font.Size.ToString() + "\n";
				form2_data += "font_unit=" + form2.label1.Font.Unit.ToString() + "\n";
				form2_data += "font_style=" + form2.label1.Font.Style.ToString() + "\n";
				form2_data += "font_set=" + form2.label1.Font.GdiCharSet.ToString() + "\n";
				form2_data += "font_color=0x" + form2.label1.ForeColor.ToArgb().ToString("x8") + "\n";
			}
			// Image settings are written as a group only when an image file is set.
			if (form2.image_file != "")
			{
				form2_data += "image_file=" + form2.image_file + "\n";
				form2_data += "image_dst=" + form2.image_dst + "\n";
				form2_data += "image_align=" + form2.label1.ImageAlign.ToString() + "\n";
				form2_data += "image_save=" + System.Convert.ToString(form2.image_save) + "\n";
				form2_data += "image_interval=" + form2.image_interval + "\n";
				form2_data += "image_mag=" + System.Convert.ToString(form2.image_mag) + "\n";
			}
			if (form2.app != "")
			{
				form2_data += "app=" + form2.app + "\n";
				form2_data += "app_arg=" + form2.app_arg + "\n";
			}
			if (form2.special_tab != "")
			{
				form2_data += "special_tab=" + form2.special_tab + "\n";
			}
			// Only the setting for the selected special tab is written, so the others are dropped
			// on save.
			if (form2.special_tab == "tabPage_tokei")
			{
				form2_data += "special_tokei=" + form2.special_tokei + "\n";
			}
			if (form2.special_tab == "tabPage_cpu")
			{
				form2_data += "special_cpu=" + form2.special_cpu + "\n";
			}
			if (form2.special_tab == "tabPage_memory")
			{
				form2_data += "special_memory=" + form2.special_memory + "\n";
			}
			if (form2.special_tab == "tabPage_HDD")
			{
				form2_data += "special_HDD=" + form2.special_HDD + "\n";
			}
			if (form2.special_tab == "tabPage_net")
			{
				form2_data += "special_net=" + form2.special_net + "\n";
			}
			if (form2.special_tab == "tabPage_URL")
			{
				form2_data += "special_URL=" + form2.special_URL + "\n";
				form2_data += "special_URL_interval=" + form2.special_URL_interval + "\n";
				form2_data += "special_URL_X=" + System.Convert.ToString(form2.special_URL_X) + "\n";
				form2_data += "special_URL_Y=" + System.Convert.ToString(form2.special_URL_Y) + "\n";
				form2_data += "special_URL_W=" + System.Convert.ToString(form2.special_URL_W) + "\n";
				form2_data += "special_URL_bottom=" + System.Convert.ToString(form2.special_URL_bottom) + "\n";
			}
			if (form2.special_tab == "tabPage_view")
			{
				form2_data += "special_view=" + form2.special_view + "\n";
			}
			// Timer settings are written only while the timer is enabled, so disabling it discards
			// them at the next save.
			if (form2.timer_enable)
			{
				form2_data += "timer_enable=" + System.Convert.ToString(form2.timer_enable) + "\n";
				form2_data += "timer_date_tab=" + form2.timer_date_tab + "\n";
				form2_data += "timer_date_date=" + form2.timer_date_date + "\n";
				form2_data += "timer_date_day=" + form2.timer_date_day + "\n";
				form2_data += "timer_date_sunday=" + System.Convert.ToString(form2.timer_date_sunday) + "\n";
				form2_data += "timer_date_monday=" + System.Convert.ToString(form2.timer_date_monday) + "\n";
				form2_data += "timer_date_tuesday=" + System.Convert.ToString(form2.timer_date_tuesday) + "\n";
				form2_data += "timer_date_wednesday=" + System.Convert.ToString(form2.timer_date_wednesday) + "\n";
				form2_data += "timer_date_thursday=" + System.Convert.ToString(form2.timer_date_thursday) + "\n";
				form2_data += "timer_date_friday=" + System.Convert.ToString(form2.timer_date_friday) + "\n";
				form2_data += "timer_date_saturday=" + System.Convert.ToString(form2.timer_date_saturday) + "\n";
				form2_data += "timer_time_tab=" + form2.timer_time_tab + "\n";
				form2_data += "timer_time_H=" + form2.timer_time_H + "\n";
				form2_data += "timer_time_M=" + form2.timer_time_M + "\n";
				form2_data += "timer_time_I=" + form2.timer_time_I + "\n";
				form2_data += "timer_time_base=" + form2.timer_time_base + "\n";
			}
			if (form2.blink_mode != 0)
			{
				form2_data += "blink_mode=" + form2.blink_mode + "\n";
			}
			if (form2.date_create != "")
			{
				form2_data += "date_create=" + form2.date_create + "\n";
			}
			if (form2.date_write != "")
			{
				form2_data += "date_write=" + form2.date_write + "\n";
			}
			if (form2.date_delete != "")
			{
				form2_data += "date_delete=" + form2.date_delete + "\n";
			}

			form2_data += "}\n";

			return form2_data;
		}

		/// <summary>
		/// Runs once a second. monitor_time counts ticks: tick 0 loads the ini, tick 2 hides this
		/// dialog, and every tick serves requests and decides whether to save. The timer is stopped
		/// on entry and restarted on exit, so a slow tick, such as one waiting on a modal message
		/// box, is not entered again.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			//interval
			timer1.Stop();


			// While the startup script runs nothing else happens and monitor_time does not
			// advance, so the ini load waits until the script ends.
			if (startup_busy)
			{
				if (! startup_started)
				{
					// done
					startup_started = true;

					// hide
					base.Hide();

					// script execute
					form2_model.app = "?Script";
					// The script runs through the model's app_exe. app and app_arg are cleared
					// once script_end is set, so the model does not keep them.
					form2_model.app_arg = sta_file;
					form2_model.app_exe();
				}
				else if (form2_model.script_end)
				{
					// done
					form2_model.app = "";
					form2_model.app_arg = "";

					// show
					base.Show();

					// end
					startup_busy = false;
				}

				// interval
				timer1.Start();

				return;
			}


			if (monitor_time == 0)
			{
				resume_win(ini_file);
			}

			// Runs on tick 0 and then every 180 ticks, about every three minutes.
			if (monitor_time % 180 == 0)
			{
				GC.Collect();
			}

			// The version dialog stays up for about two seconds after startup.
			if (monitor_time == 2)
			{
				base.Hide();
			}


			//req. undel
			if (undel_win_req)
			{
				// Restored data is parsed in mode 1, which shows each window near form4_X,
				// form4_Y; the other requests wait for the following tick.
				make_win(undel_win_data, 1);
				undel_win_req = false;
			}
			else
			{
				//other 
				if (req_arrange)
				{
					// Each request flag is cleared and then served by the matching menu item's
					// click handler, so a flag set from another window acts exactly like the menu.
					req_arrange = false;
					menuItem_arrange.PerformClick();
				}
				if (req_hide)
				{
					req_hide = false;
					menuItem_hide.PerformClick();
				}
				if (req_disclose)
				{
					req_disclose = false;
					menuItem_disclose.PerformClick();
				}
				if (req_recycle)
				{
					req_recycle = false;
					menuItem_recycle.PerformClick();
				}
				if (req_watch)
				{
					req_watch = false;
					menuItem_watch.PerformClick();
				}
				if (req_load)
				{
					req_load = false;
					menuItem_load.PerformClick();
				}
				if (req_save)
				{
					req_save = false;
					menuItem_save.PerformClick();
				}
				if (req_manual)
				{
					req_manual = false;
					menuItem_manual.PerformClick();
				}
				if (req_ver)
				{
					req_ver = false;
					menuItem_ver.PerformClick();
				}
				if (req_exit)
				{
					req_exit = false;
					menuItem_exit.PerformClick();
				}

				//forms
				changed_win_new = 0;
				// changed_win_new sums every window's changed_win counter, and win_num_new counts
				// windows; comparing them with the previous tick's values detects an edit, an
				// addition or a removal.
				win_num_new = 0;
				// OwnedForms returns an array, so disposing or creating windows inside the loop
				// doesn't change this pass; new windows are handled on the next tick.
				foreach (Form2 f in form2s.OwnedForms)
				{
					//req. del & erase
					if (f.del_req || f.erase_req)
					{
						// save del file
						if (f.del_req)
						{
							// Only del_req is logged to the delete file; erase_req disposes the
							// window without a record.
							save_del_form(f);
						}

						// activate
						foreach (Form2 g in form2s.OwnedForms)
						{
							// different form && its visible
							if (g != f && g.Visible)
							{
								// Focus moves to another visible window before this one goes away.
								g.Focus();
								break;
							}
						}

						// dispose other
						try
						{
							// Any failure while disposing form7 is ignored so the window's own
							// disposal still happens.
							f.form7.Dispose();
						}
						catch
						{
							//do nothing
						}

						// dispose
						bool erase_req_cap_file = f.erase_req_cap_file;
						// Read before f.Dispose so both are still at hand afterwards; the image
						// file is deleted only after the window is gone.
						string cap_file2 = f.image_file;
						f.Dispose();

						// done & save
						if (erase_req_cap_file)
						{
							// A file that can't be deleted is reported, and the tick goes on.
							try
							{
								File.Delete(cap_file2);
							}
							catch
							{
								MessageBox.Show("画像ファイルを、消去できませんでした。　　\n\n　　" + Path.GetFileName(cap_file2), "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}

						// next
						continue;
					}

					//req. new
					if (f.new_req)
					{
						f.new_req = false;
						// A plain new window starts from the model and opens its editor.
						make_new_form2(0, form2_model);
					}
					if (f.new_text_req)
					{
						// The flag is only cleared here.
						f.new_text_req = false;
					}
					if (f.new2_req)
					{
						f.new2_req = false;
						// Copies this window's settings but takes its size from the model.
						make_new_form2(1, f);
					}
					if (f.new3_req)
					{
						f.new3_req = false;
						make_new_form2("screen", "");
					}
					if (f.new4_req)
					{
						f.new4_req = false;
						string win_text = f.new4_win_text;
						f.new4_win_text = "";
						make_new_form2("clipboard", win_text);
					}
					if (f.copy_req)
					{
						f.copy_req = false;
						// Duplicates this window and shows it centred, without the editor.
						make_new_form2(2, f);
					}

					//req. set model (model --> all)
					if (f.set_model_req)
					{
						f.set_model_req = false;
						// Copies this window into the model; raising changed_win makes the change
						// sum differ, so the model is saved.
						form2_model.same_win_1(f);
						f.changed_win++;
					}

					//req. SH_icon (show or hide --> icon.visible)
					if (f.SH_icon_req)
					{
						f.SH_icon_req = false;
						f.cmd_show_hide(1);
					}

					//timer
					if (f.Visible)
					{
						//imgURL reload
						if (f.image_file.IndexOf("http") == 0 && Regex.Match(f.image_interval, "[秒分時]").Success)
						{
							// URL images are reloaded only for paths starting with "http" whose
							// interval contains 秒, 分 or 時 (second, minute or hour).
							f.image_interval_reload();
						}

						//special
						if (f.special_tab == "tabPage_tokei")
						{
							try
							{
								// special_tokei is a DateTime format string in which <改行> stands
								// for a newline; an invalid format leaves the label unchanged.
								f.label1.Text = DateTime.Now.ToString(f.special_tokei.Replace("<改行>", "\n"));
							}
							catch
							{
								//do nothing
							}
						}
						if (f.special_tab == "tabPage_cpu")
						{
							f.cpu_info_disp();
						}
						if (f.special_tab == "tabPage_memory")
						{
							f.memory_info_disp();
						}
						if (f.special_tab == "tabPage_HDD")
						{
							f.HDD_access_info_disp();
						}
						if (f.special_tab == "tabPage_net")
						{
							f.net_access_info_disp();
						}
						// Browser-control work runs only while the control exists and is not
						// disposed. Its height and width write requests raise changed_win so the
						// new size gets saved.
						if (f.control_ie != null && !f.control_ie.IsDisposed)
						{
							f.ie_disp_title();
							//height
							if (f.control_ie.memory_write_req)
							{
								f.control_ie.memory_write_req = false;
								f.ie_mark();
								f.changed_win++;
							}
							//width
							if (f.control_ie.memory_write_req_only_width)
							{
								f.control_ie.memory_write_req_only_width = false;
								f.ie_width();
								f.changed_win++;
							}
							//imgURL reload
							if (Regex.Match(f.special_URL_interval, "[秒分時]").Success)
							{
								f.ie_interval_reload();
							}
						}
					}

					//chg
					changed_win_new += f.changed_win;
				}
				win_num_new = form2s.OwnedForms.Length;

				//save
				if (changed_win_old != changed_win_new || win_num_old != win_num_new)
				{
					// A change seen on tick 0, the load itself, schedules nothing. Otherwise the
					// save moves to the next tick, so a run of changes is written once, at the
					// first tick without a change. Changes on ticks 10 and 11 set save_time to 11
					// and then 12, and tick 12 saves.
					if (monitor_time != 0)
					{
						save_time = monitor_time + 1;
					}
				}
				if (save_time != 0 && monitor_time >= save_time)
				{
					save_win(ini_file);
					save_time = 0;
				}
				if (save6_req)
				{
					save6_req = false;
					save6_req_acc++;
					// Form6 saves wait five ticks after the latest request, but every 10 requests
					// force a write, so constant editing is still saved. Requests on ticks 20 and
					// 22 give save6_time 25, and the write happens on tick 25.
					save6_time = monitor_time + 5;
				}
				if ((save6_time != 0 && monitor_time >= save6_time) || save6_req_acc >= 10)
				{
					save6_win();
					save6_time = 0;
					save6_req_acc = 0;
				}

				//form_message
				if (form_message != null && !form_message.IsDisposed && !form_message.Visible)
				{
					// A message window created elsewhere, such as the clipboard length notice, is
					// shown and focused here once it exists and is still hidden.
					form_message.Show();
					form_message.Activate();
					form_message.button1.Focus();
				}

				//chg end
				changed_win_old = changed_win_new;
				win_num_old = win_num_new;
			}

			//monitor_time
			monitor_time++; // OK

			//interval
			timer1.Start();
		}
		/// <summary>
		/// Type 0 builds a fresh window from the source, normally the model, and opens the editor.
		/// Type 1 copies the source with same_win_1, takes its size from the model, then opens the
		/// editor. Type 2 duplicates the source with same_win_0 and shows it centred. Each new
		/// window gets date_create to the minute.
		/// </summary>
		private void make_new_form2(int type, Form2 form2_src)
		{
			// init
			Form2 form2 = new Form2();

			// same
			if (type == 0)
			{
				form2.same_win_0(form2_src);
			}
			else if (type == 1)
			{
				form2.same_win_1(form2_src);
			}
			else if (type == 2)
			{
				form2.same_win_0(form2_src);
			}
			form2.date_create = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

			//edit
			if (type == 0)
			{
				form2.edit_win(0);
			}
			else if (type == 1)
			{
				form2.W = form2_model.W;
				form2.Wi = form2_model.Wi;
				form2.H = form2_model.H;
				form2.Hi = form2_model.Hi;
				// Applying W and H to the live size makes the editor open at the model's size.
				form2.Width = form2.W;
				form2.Height = form2.H;
				form2.edit_win(0);
			}
			else if (type == 2)
			{
				form2.set_center_XYWH();
				form2.Show();
			}
		}
		/// <summary>
		/// Starts from the model, fills the window from the capture file or the clipboard, then
		/// centres and shows it; any other type shows a plain copy of the model.
		/// </summary>
		private void make_new_form2(string type, string win_text)
		{
			// init
			Form2 form2 = new Form2();
			form2.same_win_0(form2_model);
			form2.date_create = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

			// data
			if (type == "screen")
			{
				make_new_form2_screen(form2);
			}
			else if (type == "clipboard")
			{
				make_new_form2_clipboard(form2);
			}

			//position
			form2.set_center_XYWH();

			//show
			form2.Show();
		}
		/// <summary>
		/// Turns the image named by cap_file inside cap_dir into a captioned window. The caption is
		/// the file name, and the window is sized to the scaled image plus caption and margins.
		/// cap_file must name a readable image, because new Bitmap throws otherwise.
		/// </summary>
		private void make_new_form2_screen(Form2 form2)
		{
			// set.
			form2.label1.TextAlign = ContentAlignment.TopLeft;
			form2.text = cap_file;
			form2.label1.Text = cap_file;
			form2.label1.ImageAlign = ContentAlignment.BottomCenter;
			form2.icon_img_hide = true;

			// img file
			form2.image_file = cap_dir + Path.DirectorySeparatorChar + cap_file;

			//bitmap
			Bitmap bitmap = new Bitmap(form2.image_file);

			// mag
			if (bitmap.Width > fit_image_W_limit || bitmap.Height > fit_image_H_limit)
			{
				// An image over 90% of the working area in either direction is scaled by the
				// smaller ratio, as a percentage. With limits 1728x936, a 2560x1440 image gives
				// 67.5 and 65, so image_mag is 65.
				float W_mag = (float) fit_image_W_limit / bitmap.Width  * 100;
				float H_mag = (float) fit_image_H_limit / bitmap.Height * 100;
				form2.image_mag = (int) Math.Min(W_mag, H_mag);
			}

			// reset
			int W2 = bitmap.Width * form2.image_mag / 100;
			int H2 = bitmap.Height * form2.image_mag / 100;
			// The width is the wider of image and caption, plus a margin on each side. The height
			// adds the caption line rounded up, both margins and 2 pixels. For an 800x600 image at
			// 100, margin 4, caption 300 wide and font height 12.3, that is 808 by 623.
			form2.W = Math.Max(W2, form2.label1.PreferredWidth) + form2.margin * 2;
			form2.H = H2 + (int) Math.Ceiling(form2.label1.Font.GetHeight()) + form2.margin * 2 + 2;
			// Disposing releases the Bitmap's hold on the image file.
			bitmap.Dispose();
		}
		/// <summary>
		/// A bitmap is preferred over text. An image is saved as a PNG named from the current
		/// second and then handled like a screen capture. If the clipboard holds neither, the
		/// window keeps the model's content.
		/// </summary>
		private void make_new_form2_clipboard(Form2 form2)
		{
			// clipboard data
			IDataObject data = Clipboard.GetDataObject();

			// image
			if (data.GetDataPresent(DataFormats.Bitmap))
			{
				// img read
				Bitmap bitmap = (Bitmap) data.GetData(DataFormats.Bitmap);

				// img save
				if (! System.IO.Directory.Exists(cap_dir))
				{
					System.IO.Directory.CreateDirectory(cap_dir);
				}
				cap_file = "KP_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".png";
				bitmap.Save(cap_dir + Path.DirectorySeparatorChar + cap_file, System.Drawing.Imaging.ImageFormat.Png);

				// other
				make_new_form2_screen(form2);
			}
			// text
			else if (data.GetDataPresent(DataFormats.Text))
			{
				// text
				string win_text = (string) data.GetData(DataFormats.Text);

				//limit length
				if (win_text.Length > text_limit)
				{
					// Text over text_limit characters is cut, and a notice is left in form_message
					// for the timer to show.
					win_text = win_text.Substring(0, text_limit);
					form_message = new Form_message("本ソフトの仕様のため、\nクリップボードの " + text_limit.ToString("n0") + " 文字目より以降は、貼り付けが、できませんでした！");
				}
				//remove tail spaces
				win_text = win_text.TrimEnd(new char[] {' ', '　', '\t', '\r', '\n'});

				//set
				form2.text = win_text;
				form2.label1.Text = win_text;
				// fit_text_win sizes the window to the text, and that size is then kept as W and
				// H.
				form2.fit_text_win(0);
				form2.W = form2.Width;
				form2.H = form2.Height;
			}
		}
		/// <summary>
		/// Opens an empty, editable Form6 in new_text_mode, centred on screen.
		/// </summary>
		private void menuItem_new_text_Click(object sender, System.EventArgs e)
		{
			Form6 form6 = new Form6();
			form6.new_text_mode = true;
			form6.Text = "文書作成             [Esc]=終了";
			form6.textBox1.Text = "";
			form6.textBox1.ReadOnly = false;
			form6.StartPosition = FormStartPosition.CenterScreen;
			form6.Show();
		}

		//context menu
		private void menuItem_new_Click(object sender, System.EventArgs e)
		{
			make_new_form2(0, form2_model);
		}
		private void menuItem_arrange_Click(object sender, System.EventArgs e)
		{
			Form5 form5 = new Form5();
			form5.Show();
		}
		/// <summary>
		/// Toggles between hiding every visible window and showing again those not in hide_mode, so
		/// windows hidden by hide_start stay hidden. The popup disables this item while disclose is
		/// on.
		/// </summary>
		private void menuItem_hide_Click(object sender, System.EventArgs e)
		{
			//set
			foreach (Form2 f in form2s.OwnedForms)
			{
				if (hide == false)
				{
					if (f.Visible)
					{
						f.Visible = false;
					}
				}
				else
				{
					if (! f.hide_mode)
					{
						f.Visible = true;
					}
				}
			}
			hide = ! hide;

			//check
			menuItem_hide.Checked = hide;
		}
		/// <summary>
		/// Toggles between showing every hidden window and hiding again only those in hide_mode.
		/// </summary>
		private void menuItem_disclose_Click(object sender, System.EventArgs e)
		{
			//set
			foreach (Form2 f in form2s.OwnedForms)
			{
				if (disclose == false)
				{
					if (! f.Visible)
					{
						f.Visible = true;
					}
				}
				else
				{
					if (f.hide_mode)
					{
						f.Visible = false;
					}
				}
			}
			disclose = ! disclose;

			//check
			menuItem_disclose.Checked = disclose;
		}
		private void menuItem_recycle_Click(object sender, System.EventArgs e)
		{
			Form4 form4 = new Form4();
			// Form4 reads the delete log with the same encoding that save_del_form writes it with.
			form4.del_file = del_file;
			form4.encoding = encoding;
			form4.Show();
		}
		private void menuItem_watch_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory = Application.StartupPath;
			openFileDialog1.Filter = "小窓プロジェクト 記録ファイル (KP_#*.txt)|KP_#last.txt;KP_#20*.*;KP_#unclosed.txt";
			openFileDialog1.Title = "記録から一部復元 （記録ファイルを開く） - 小窓プロジェクト";

			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string file_name = "";
				try
				{
					// Takes the file name after the last backslash or slash for the title; if there is
					// none the title part stays empty.
					file_name = Regex.Match(openFileDialog1.FileName, @".*[\\/](.*)").Groups[1].Value;
				}
				catch
				{
					//do nothing
				}

				Form4 form4 = new Form4();
				// keep is set for a record file chosen by the user, unlike the recycle menu, which
				// opens the delete log.
				form4.keep = true;
				form4.del_file = openFileDialog1.FileName;
				form4.encoding = encoding;
				form4.Text = "記録から一部復元 ～ " + file_name;
				form4.Show();
			}
		}
		private void menuItem_save_Click(object sender, System.EventArgs e)
		{
			//file
			string file_name = "KP_#" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".txt";
			// The name follows the KP_#20*.* pattern that the load and watch dialogs filter on.
			save_win(Application.StartupPath + "\\" + file_name);
			MessageBox.Show("「現在」の状態を、下記ファイルに記録しました！　　\n\n　　" + file_name, "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		private void menuItem_load_Click(object sender, System.EventArgs e)
		{
			//init
			openFileDialog1.InitialDirectory = Application.StartupPath;
			openFileDialog1.Filter = "小窓プロジェクト 記録ファイル (KP_#*.txt)|KP_#last.txt;KP_#20*.*";
			openFileDialog1.Title = "「過去」の状態に戻す （記録ファイルを選択） - 小窓プロジェクト";

			//start
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				//resume
				resume_win(openFileDialog1.FileName);

				//save
				changed_win_old = -1;
			}
		}
		/// <summary>
		/// Shows this form again as the version dialog.
		/// </summary>
		private void menuItem_ver_Click(object sender, System.EventArgs e)
		{
			base.Show();
		}
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			base.Hide();
		}
		private void linkLabel_homepage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// url
			string url = "http://author.example/";

			// start
			try
			{
				// Internet Explorer is tried first; if starting it fails, the URL goes to the
				// default handler.
				System.Diagnostics.Process.Start("iexplore.exe", url);
			}
			catch
			{
				System.Diagnostics.Process.Start(url);
			}

			//close
			base.Hide();
		}
		private void menuItem_exit_Click(object sender, System.EventArgs e)
		{
			//check
			if (MessageBox.Show("本当に、終了しますか？", "小窓プロジェクト", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			//env
			if (save_time != 0)
			{
				// A save still pending (save_time non-zero) is written before the program ends.
				save_win(ini_file);
			}

			//icon
			notifyIcon1.Visible = false;
			// The tray icon is hidden and disposed before exit so it does not stay in the
			// notification area.
			notifyIcon1.Dispose();

			//end
			Application.Exit();
		}

		//notifyicon
		private void notifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A left click brings the first visible window to the front.
			if (e.Button == MouseButtons.Left)
			{
				foreach (Form2 f in form2s.OwnedForms)
				{
					if (f.Visible)
					{
						f.Activate();
						break;
					}
				}
			}
		}

		//popup
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			//arrange
			menuItem_arrange.Enabled  = !arrange_busy;
			// Item states are refreshed each time the menu opens. Arrange is off while arranging.
			// Recycle and watch are off while restore work is busy. Hide and disclose exclude each
			// other. The version item is off while the dialog is visible.
			menuItem_disclose.Enabled = ! hide;
			menuItem_hide.Enabled     = ! disclose;
			menuItem_recycle.Enabled  = ! undel_busy;
			menuItem_watch.Enabled    = ! undel_busy;
			menuItem_ver.Enabled      = ! form1.Visible;
			
			//check
			menuItem_hide.Checked      = hide;
			menuItem_disclose.Checked  = disclose;
			menuItem_move_shift.Checked  = move_shift;
		}

		//else
		private void menuItem_manual_Click(object sender, System.EventArgs e)
		{
			//file
			string file_name = Application.StartupPath + Path.DirectorySeparatorChar + "KP_取扱説明書.html";

			//file check
			if (File.Exists(file_name))
			{
				//execute
				try
				{
					System.Diagnostics.Process.Start("iexplore.exe", file_name);
				}
				catch
				{
					System.Diagnostics.Process.Start(file_name);
				}
			}
			else
			{
				MessageBox.Show("KP_取扱説明書.html が、ありません。", "小窓プロジェクト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void menuItem_move_shift_Click(object sender, System.EventArgs e)
		{
			// Saved at once, because the timer's change check counts only window changes, not this
			// option.
			move_shift = ! move_shift;
			menuItem_move_shift.Checked = move_shift;
			save_win(ini_file);
		}

		// performance lists
		public static void HDD_listing()
		{
			// once
			if (HDD_listed)
			{
				// Runs once per process; later calls return at once even if the first found
				// nothing.
				return;
			}
			HDD_listed = true;

			// Physical disks come first, sorted, with "_Total" listed as "Total"; logical disks
			// follow, sorted, without their "_Total". A category that can't be read adds nothing.
			PerformanceCounterCategory category;

			// physical disks
			try
			{
				category = new PerformanceCounterCategory("PhysicalDisk");
				string[] names = category.GetInstanceNames();
				Array.Sort(names);
				foreach (string name in names)
				{
					if (name == "_Total")
					{
						HDD_list.Add("Total");
					}
					else
					{
						HDD_list.Add(name);
					}
				}
			}
			catch
			{
				//do nothing
			}

			// logical disks
			try
			{
				category = new PerformanceCounterCategory("LogicalDisk");
				string[] names = category.GetInstanceNames();
				Array.Sort(names);
				foreach (string name in names)
				{
					if (name != "_Total")
					{
						HDD_list.Add(name);
					}
				}
			}
			catch
			{
				//do nothing
			}
		}
		/// <summary>
		/// Picks the first network interface, in sorted order, whose name lacks "Loopback" and
		/// lists its counter names. Each name starting with "Bytes" gets a "Bits" twin, so "Bytes
		/// Total/sec" adds "Bits Total/sec". If no interface qualifies, net_list stays null.
		/// </summary>
		public static void net_listing()
		{
			// once
			if (net_listed)
			{
				return;
			}
			net_listed = true;

			try
			{
				PerformanceCounterCategory category = new PerformanceCounterCategory("Network Interface");
				string[] names = category.GetInstanceNames();
				Array.Sort(names);
				foreach (string name in names)
				{
					// first non-loopback interface
					if (name.IndexOf("Loopback") < 0)
					{
						net_instance = name;
						PerformanceCounter[] counters = category.GetCounters(net_instance);
						StringCollection counter_names = new StringCollection();
						foreach (PerformanceCounter counter in counters)
						{
							counter_names.Add(counter.CounterName);
							if (counter.CounterName.IndexOf("Bytes") == 0)
							{
								counter_names.Add(counter.CounterName.Replace("Bytes", "Bits"));
							}
						}
						net_list = new string[counter_names.Count];
						for (int n = 0; n < counter_names.Count; n++)
						{
							net_list[n] = counter_names[n];
						}
						Array.Sort(net_list);
						break;
					}
				}
			}
			catch
			{
				//do nothing
			}
		}

		// menuItem
		public static Form_message form_message = null;
		public static int dialog_num = 0;
		/// <summary>
		/// Toggle states of the disclose and hide menu items, also read by the popup handler.
		/// </summary>
		public static bool disclose = false;
		public static bool hide = false;

		/// <summary>
		/// Flags that other windows set to ask for a menu action; the timer clears each one and
		/// clicks the matching item.
		/// </summary>
		public static bool req_arrange = false;
		public static bool req_hide = false;
		public static bool req_disclose = false;
		public static bool req_recycle =  false;
		public static bool req_watch =  false;
		public static bool req_load = false;
		public static bool req_save = false;
		public static bool req_manual = false;
		public static bool req_ver = false;
		public static bool req_exit = false;

		/// <summary>
		/// While true, the recycle and watch items are disabled.
		/// </summary>
		public static bool undel_busy = false;
		public static bool undel_win_req = false;
		public static bool arrange_busy = false;
		/// <summary>
		/// Stored in the env block; toggling it saves the ini at once.
		/// </summary>
		public static bool move_shift = false;
		public static int id_count = 0;

		/// <summary>
		/// Maximum number of characters pasted from the clipboard.
		/// </summary>
		public static int text_limit = 10000;
		/// <summary>
		/// Set to ask for the Form6 texts to be saved; the timer delays the write.
		/// </summary>
		public static bool save6_req = false;
		/// <summary>
		/// Fixed at startup from the primary screen's working area; the image limits set the
		/// largest unscaled capture in make_new_form2_screen.
		/// </summary>
		public static int fit_text_W_limit = Screen.PrimaryScreen.WorkingArea.Width  * 30 / 100;
		public static int fit_text_H_limit = Screen.PrimaryScreen.WorkingArea.Height * 90 / 100;
		public static int fit_image_W_limit = Screen.PrimaryScreen.WorkingArea.Width  * 90 / 100;
		public static int fit_image_H_limit = Screen.PrimaryScreen.WorkingArea.Height * 90 / 100;

		// Form2
		public static string cap_dir = Application.StartupPath + Path.DirectorySeparatorChar + "Screen Capture Files";
		/// <summary>
		/// File name of the latest image inside cap_dir, read by make_new_form2_screen.
		/// </summary>
		public static string cap_file = "";

		// Form4 at form1
		public static bool startup_busy = false;

		// Form5
		public static Form form1;
		public static Form form2s;
		public static Form2 form2_model;
		/// <summary>
		/// Anchor point for windows restored in mode 1: centre of the bottom edge.
		/// </summary>
		public static int form4_X;
		public static int form4_Y;
		public static Form form6s;

		//Form1
		public static int monitor_time = 0;
		/// <summary>
		/// Starts at -1 so the first tick always sees a change; menuItem_load_Click resets it to
		/// force a save.
		/// </summary>
		private int changed_win_old = -1;
		private int changed_win_new;
		private int win_num_old = -1;
		private int win_num_new;
		/// <summary>
		/// 0 means no save is pending; otherwise the ini is written on the first tick at or after
		/// this value.
		/// </summary>
		public static int save_time = 0;
		private int save6_time = 0;
		/// <summary>
		/// Number of Form6 save requests since the last write; 10 forces one.
		/// </summary>
		private int save6_req_acc = 0;
		// ini, log & txt path
		private string ini_file = Application.StartupPath + "\\KP.ini";
		private string las_file = Application.StartupPath + "\\KP_#last.txt";
		private string del_file = Application.StartupPath + "\\KP_#del.txt";
		private string del_old  = Application.StartupPath + "\\KP_#log_del.ini";
		private string unc_file = Application.StartupPath + "\\KP_#unclosed.txt";
		/// <summary>
		/// Its presence makes the timer run the startup script unless startup_off was given.
		/// </summary>
		private string sta_file = Application.StartupPath + "\\KP_#startup.txt";
		private bool startup_off = false;
		private bool startup_started = false;
		// txt encoding
		private Encoding encoding = Encoding.GetEncoding("Shift_JIS");

		// performance
		public static StringCollection HDD_list = new StringCollection();
		/// <summary>
		/// Set on the first call of each listing method so that each list is built only once.
		/// </summary>
		public static bool HDD_listed = false;
		public static bool net_listed = false;
		/// <summary>
		/// Interface chosen by net_listing; net_list holds its counter names.
		/// </summary>
		public static string net_instance = "";
		public static string[] net_list;
	}
}
