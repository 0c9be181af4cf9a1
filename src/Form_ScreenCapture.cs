/*
 * Saves a PNG of the whole desktop, of one screen, or of a rectangle dragged with the left button.
 * The constructor grabs the virtual screen into BackgroundImage before the form shows, and both
 * save paths crop that one image, so the form's own window never appears in it. Load sets
 * Form1.cap_file to "canceled" and stretches the form over all screens; save replaces it with the
 * file name, so Escape, a right click or an empty drag leave "canceled".
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace IXRIRA
{
	/// <summary>
	/// スクリーンキャプチャ: 範囲をマウスドラッグ選択、またはスクリーン全体を PNG で保存する
	/// </summary>
	public class Form_ScreenCapture : System.Windows.Forms.Form
	{
		private bool drag = false;   // 左ボタンでドラッグ中
		private Point drag_start;
		private Rectangle drag_rect = Rectangle.Empty;
		private Pen pen_rect = new Pen(Color.Red, 2);

		public Form_ScreenCapture()
		{
			InitializeComponent();
			// 開く前の画面を撮る (閉じたメニューの跡が描き直されてから、ShowDialog で他の窓が無効の表示になる前に)
			Application.DoEvents();
			// Pending repaints run first, so windows under a just-closed menu are redrawn before
			// the grab.
			this.BackgroundImage = capture(SystemInformation.VirtualScreen);
		}

		#region Windows フォーム デザイナで生成されたコード 
		private void InitializeComponent()
		{
			// 
			// Form_ScreenCapture
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Cursor = System.Windows.Forms.Cursors.Cross;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "Form_ScreenCapture";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "スクリーンキャプチャ - 小窓プロジェクト";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_ScreenCapture_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_ScreenCapture_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_ScreenCapture_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_ScreenCapture_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_ScreenCapture_Paint);
			this.Load += new System.EventHandler(this.Form_ScreenCapture_Load);
		}
		#endregion

		private void Form_ScreenCapture_Load(object sender, System.EventArgs e)
		{
			// 選択せずに閉じたら、キャンセル扱い
			Form1.cap_file = "canceled";
			// 開く前に撮った画面を、全画面に表示する
			this.Bounds = SystemInformation.VirtualScreen;
		}

		/// <summary>
		/// mode = 1 ... プライマリスクリーン全体, mode = 2 ... セカンダリスクリーン全体
		/// </summary>
		public void ScreenCapture(int mode)
		{
			Screen screen = Screen.PrimaryScreen;
			// With no second screen, mode 2 falls back to the primary.
			if (mode == 2) {
				foreach (Screen s in Screen.AllScreens) {
					if (!s.Primary) {
						screen = s;
						break;
					}
				}
			}
			// 作った時に撮った全画面から、そのスクリーンの部分を切り出す
			Rectangle rect = screen.Bounds;
			// Screen bounds are in desktop coordinates while the image starts at the virtual
			// screen origin: with a screen at X=-1920 left of a 1920x1080 primary, the primary's
			// (0,0) maps to (1920,0) in the image.
			rect.Offset(-SystemInformation.VirtualScreen.X, -SystemInformation.VirtualScreen.Y);
			Bitmap bitmap = ((Bitmap)this.BackgroundImage).Clone(rect, PixelFormat.Format32bppArgb);
			save(bitmap);
			bitmap.Dispose();
		}

		private Bitmap capture(Rectangle rect)
		{
			Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
			Graphics g = Graphics.FromImage(bitmap);
			g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
			g.Dispose();
			return bitmap;
		}

		/// <summary>
		/// Form1.cap_dir に "KP_yyyy-MM-dd_HHmmss.png" で保存し、Form1.cap_file にその名前を置く
		/// </summary>
		private void save(Bitmap bitmap)
		{
			if (!Directory.Exists(Form1.cap_dir)) {
				Directory.CreateDirectory(Form1.cap_dir);
			}
			string file = "KP_" + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".png";
			bitmap.Save(Form1.cap_dir + Path.DirectorySeparatorChar + file, ImageFormat.Png);
			Form1.cap_file = file;
		}

		private void Form_ScreenCapture_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				this.Close();
			}
		}

		private void Form_ScreenCapture_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) {
				this.Close();
			}else if (e.Button == MouseButtons.Left) {
				drag = true;
				drag_start = e.Location;
				drag_rect = new Rectangle(e.Location, Size.Empty);
			}
		}

		private void Form_ScreenCapture_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!drag) {return;}
			// Min and max give a positive size whichever way the drag goes.
			drag_rect = Rectangle.FromLTRB(Math.Min(drag_start.X, e.X), Math.Min(drag_start.Y, e.Y), Math.Max(drag_start.X, e.X), Math.Max(drag_start.Y, e.Y));
			this.Invalidate();
		}

		private void Form_ScreenCapture_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!drag || e.Button != MouseButtons.Left) {return;}
			// Takes in the release point, which may differ from the last move.
			Form_ScreenCapture_MouseMove(sender, e);
			drag = false;
			// A click without moving gives width 0, so nothing is saved.
			if (drag_rect.Width >= 1 && drag_rect.Height >= 1) {
				Bitmap bitmap = ((Bitmap)this.BackgroundImage).Clone(drag_rect, PixelFormat.Format32bppArgb);
				save(bitmap);
				bitmap.Dispose();
			}
			this.Close();
		}

		private void Form_ScreenCapture_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (drag) {
				e.Graphics.DrawRectangle(pen_rect, drag_rect);
			}
		}
	}
}
