/*
 * Implements one borderless note window that shows text, a file or URL image, an embedded web
 * page, or a memory, CPU, disk or network readout, all driven from its own context menu. Public
 * fields hold the saved settings, with X/Y/W/H for the normal layout and Xi/Yi/Wi/Hi for the icon
 * layout; Form2_Move and Form2_Resize update the active set unless layouting is true. Editing goes
 * through Form3: form3_set fills the dialog, form3_apply reads it back, and then show_text,
 * show_image, show_ie and show_tip rebuild the note in that order. Many handlers only set request
 * flags here or on static Form1 fields. Downloads, first counter samples, delayed redraws and
 * scripts run on worker threads.
 */
namespace IXRIRA {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Each instance is one note. InitializeComponent makes it borderless, keeps it off the
    /// taskbar, positions it manually and limits it to no less than 10x10, with label1 filling it
    /// and contextMenu1 attached to the form, label1 and label_ie.
    /// </summary>
    public class Form2 : Form {
        private MenuItem menuItem_ver;
        private MenuItem menuItem_icon;
        private MenuItem menuItem_image_reload;
        private MenuItem menuItem_load;
        private MenuItem menuItem_image2clip;
        private ContextMenu contextMenu1;
        private MenuItem menuItem_set_model;
        private Label label_grip;
        private MenuItem menuItem17;
        private MenuItem menuItem_date_write;
        private MenuItem menuItem_text_disp;
        private MenuItem menuItem_clip_image;
        private MenuItem menuItem18;
        private MenuItem menuItem19;
        private MenuItem menuItem_watch;
        private MenuItem menuItem_date_create;
        private MenuItem menuItem_image_save;
        private MenuItem menuItem_fit_inv;
        private MenuItem menuItem_exit;
        private MenuItem menuItem_new;
        private MenuItem menuItem_clip_text;
        private MenuItem menuItem_new3_prev_win;
        private MenuItem menuItem_manual;
        public Label label1;
        private MenuItem menuItem_app_start;
        private MenuItem menuItem_main;
        private MenuItem menuItem_blink_fast;
        private Button button_ie;
        private MenuItem menuItem_text2clip;
        private MenuItem menuItem_image_change;
        private MenuItem menuItem_fit;
        private MenuItem menuItem5;
        private MenuItem menuItem_erase;
        private MenuItem menuItem_arrange;
        private MenuItem menuItem_fit_text;
        private MenuItem menuItem8;
        private MenuItem menuItem_blink_slow;
        private MenuItem menuItem_disclose;
        private Label label_icon;
        private MenuItem menuItem_blink_no;
        private MenuItem menuItem_text_send;
        private MenuItem menuItem_new3_screen1;
        private MenuItem menuItem_new3_screen2;
        private MenuItem menuItem_copy;
        private OpenFileDialog openFileDialog1;
        private MenuItem menuItem_new_text;
        private MenuItem menuItem_image_line;
        private TextBox textBox_focus;
        private MenuItem menuItem_new2;
        private MenuItem menuItem_new3;
        private MenuItem menuItem_new4;
        private MenuItem menuItem3;
        private MenuItem menuItem2;
        private MenuItem menuItem1;
        private MenuItem menuItem_clip2text;
        private MenuItem menuItem_hide;
        private MenuItem menuItem6;
        private MenuItem menuItem_app_line;
        private MenuItem menuItem_ie_reload;
        private MenuItem menuItem_tooltip;
        private MenuItem menuItem_fit_1line;
        private MenuItem menuItem_del;
        private MenuItem menuItem_edit;
        private MenuItem menuItem_save;
        private MenuItem menuItem_ie_line;
        private Label label_ie;
        private MenuItem menuItem_move_shift;
        private MenuItem menuItem_a_hide;
        private MenuItem menuItem_recycle;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sequence number taken from the static Form1.id_count in the constructor. The instance
        /// with id 0 is the one that is not registered as an owned form of Form1.form2s.
        /// </summary>
        public int id;
        public string type = "";   // =="" ... 小窓 , =="" space      ... スペース
        public bool sel = false;   // 小窓が選択状態にあるかどうか？（枠を表示するかどうか）
        public bool hide_mode = false;   // 一時隠し中= true

        /// <summary>
        /// Normal-mode position and size. Form2_Move and Form2_Resize keep them in step with the
        /// window while icon_mode is false, and Form2_Load and menuItem_icon_Click copy them back
        /// onto the window.
        /// </summary>
        public int X = 0;
        public int Y = 0;
        public int W = 200;
        public int H = 70;
        /// <summary>
        /// Iconified counterparts of X, Y, W and H, used while icon_mode is true. They stay 0 until
        /// the first iconify in menuItem_icon_Click derives them from the first text line.
        /// </summary>
        public int Xi = 0;
        public int Yi = 0;
        public int Wi = 0;
        public int Hi = 0;
        public bool icon_mode = false;   // アイコン化して使ってる？
        /// <summary>
        /// Set once the icon rectangle has been computed. Later toggles then skip the confirmation
        /// box and only switch between the two stored rectangles.
        /// </summary>
        public bool icon_done = false;   // アイコン化済み = true
        public bool icon_img_hide = false;   // 画像を隠して小さく使いたい True
        public bool hide_start = false;   // 起動時にマウスポインタの近くで呼び出し？
        /// <summary>
        /// When true, text changes resize the window to the text through fit_text_win. A manual
        /// mouse resize or the one-line fit clears it.
        /// </summary>
        public bool fit_text = true;   // 文書のサイズにあわせる？
        public string group_name = "";   // 小窓の「通称」
        public string text = "";   // テキスト
        public int margin = 2;   // 余白
        public string image_file = "";   // 画像ファイル名
        public string image_dst = "";   // 画像保存場所
        public bool image_save = false;   // web image 自動保存 = true
        /// <summary>
        /// Reload period text parsed by image_interval_reload: a number followed by 秒 or 分, or the
        /// hourly keyword. When it is empty, show_image2 also disposes the WebClient after each
        /// download.
        /// </summary>
        public string image_interval = "";   // web image 読込みインターバル [sec]
        /// <summary>
        /// Display scale of the image in percent. show_image2 applies it when it allocates bm2, and
        /// fit_image_inv recomputes it.
        /// </summary>
        public int image_mag = 100;   // [%]
        public string app = "";   // 登録アプリ
        public string app_arg = "";   // 登録アプリのパラメータ
        public string date_create = "";   // 作成日時
        public string date_write = "";   // 更新日時
        public string date_delete = "";   // ゴミ箱へ入った日時
        /// <summary>
        /// Name of the special tab selected in the Form3 dialog, or empty for a plain note. Code
        /// throughout this class compares it against literal page names such as tabPage_URL.
        /// </summary>
        public string special_tab = "";   // special window : "" = normal mode
        public string special_tokei = "";   // special window : tokei mode
        public string special_cpu = "";   // special window : cpu mode
        public string special_memory = "";   // special window : memory mode
        public string special_HDD = "";   // special window : HDD mode
        public string special_net = "";   // special window : net access mode
        public string special_URL = "";   // special window : URL
        public string special_URL_interval = "";   // special window : URL  reload interval
        /// <summary>
        /// Offsets and width handed to the embedded web control and read back from it by ie_mark,
        /// ie_width and xMouseUp. form3_apply resets them when the URL changes.
        /// </summary>
        public int special_URL_X = 0;
        public int special_URL_Y = 0;
        public int special_URL_W = 0;
        public bool special_URL_bottom = false;   // 小窓の下部に余白 = True
        public string special_view = "";   // special window : VIEW mode
        public int blink_mode = 0;   // 0:なし / 1:遅い / 2:速い
        /// <summary>
        /// Steady opacity captured when blinking starts and restored when it stops. same_win_0 and
        /// same_win_1 copy this value so that a copy taken mid-blink does not inherit the dimmed
        /// value.
        /// </summary>
        public double opacity2 = 1.0; // for blink
        public bool timer_enable = false;
        public string timer_date_tab = "";
        public string timer_date_date = "";
        public string timer_date_day = "";
        public bool timer_date_sunday = false;
        public bool timer_date_monday = false;
        public bool timer_date_tuesday = false;
        public bool timer_date_wednesday = false;
        public bool timer_date_thursday = false;
        public bool timer_date_friday = false;
        public bool timer_date_saturday = false;
        public string timer_time_tab = "";
        public string timer_time_H = "";
        public string timer_time_M = "";
        public string timer_time_I = "";
        public string timer_time_base = "";
        /// <summary>
        /// This class only ever increments it, after each user change that alters saved state.
        /// </summary>
        public int changed_win = 0;   // Formが変更されたら、カウントUPされる
        // 内部制御用
        public bool del_req = false;   // 小窓の削除要求
        /// <summary>
        /// Request flags that menu handlers set for code outside this class. Nothing here clears
        /// them, except that menuItem_erase_Click resets the two erase flags before asking again.
        /// </summary>
        public bool erase_req = false;   // 小窓の完全削除要求
        public bool erase_req_cap_file = false;   // 小窓の完全削除要求 キャプ画像file も削除
        public bool new_req = false;   // 新規作成要求
        public bool new2_req = false;   // 継承作成要求
        public bool new3_req = false;   // スクリーンキャプチャから画像作成
        public bool new4_req = false;   // 文書or画像/新規
        /// <summary>
        /// Caption returned by prev_win_activate_for_capture for the window that received the
        /// Alt+PrintScreen keystroke. It is stored alongside new4_req.
        /// </summary>
        public string new4_win_text = "";   // new4_req時の直前にアクティブだった window 名
        public bool copy_req = false;   // 複製要求
        public bool set_model_req = false;   // 雛形化要求
        public bool SH_icon_req = false;   // ?show_hide_ を実行しろ！
        public bool new_text_req = false;   // 文書作成要求
        /// <summary>
        /// Web control hosted in the form while the URL tab is active outside icon mode; show_ie
        /// creates and disposes it. control_ie2 is a separate instance that toolTip_show places
        /// inside the Form7 popup.
        /// </summary>
        public UserControl1 control_ie = null;
        public UserControl1 control_ie2 = null;
        // ここから非公開----------------------------------------------
        bool menu_image_save = false;   // menu(image save)から呼ばれた
        /// <summary>
        /// Becomes true after the first show_image2 pass. Automatic saving with image_save
        /// therefore happens only on the first load of each window instance, not on interval
        /// reloads.
        /// </summary>
        bool image_loaded = false;   // 初回の画像表示が済んでいれば True
        bool image_busy = false;   // 画像表示中 True
        bool form3_cancel_ie = false;   // form3表示中にキャンセルしたら True
        /// <summary>
        /// Shift_JIS is used for byte counts when sizing text (a full-width character counts as 2)
        /// and for reading script and viewed text files.
        /// </summary>
        System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// True until Form2_Load finishes, and again while menuItem_icon_Click rearranges the
        /// window. While it is set, Form2_Move and Form2_Resize do not copy the window bounds into
        /// the stored rectangles, so intermediate sizes are not saved.
        /// </summary>
        bool layouting = true;   // Size/Location が設定依頼中かどうか？
        string toolTip_text = "";
        /// <summary>
        /// bm1 is the freshly loaded source image. bm2 is the scaled copy assigned to label1.Image,
        /// and it is reused across loads while its size key stays the same.
        /// </summary>
        Bitmap bm1 = null;
        Bitmap bm2 = null;
        /// <summary>
        /// Source size and magnification of the last normal-mode draw, which show_image2 compares
        /// to decide whether bm2 must be reallocated. mag_prev is set to -1 in icon mode so that
        /// the next normal-mode load reallocates.
        /// </summary>
        int bm1_W = 0;
        int bm1_H = 0;
        int mag_prev = 0;
        /// <summary>
        /// Kept alive between loads only while image_interval is non-empty.
        /// </summary>
        WebClient wc = null;
        /// <summary>
        /// show_tip creates fsw on the first successful view-mode read and retargets it, rather
        /// than recreating it, on later calls.
        /// </summary>
        bool fsw_start = false;
        FileSystemWatcher fsw;
        /// <summary>
        /// Mode passed to edit_win. A value of 0 marks a new note, for which cancel requests
        /// erasure instead of restoring values.
        /// </summary>
        int edit_mode;
        /// <summary>
        /// False while edit_win is building the dialogs. form3_button_apply ignores requests until
        /// it becomes true.
        /// </summary>
        bool apply_ready;
        /// <summary>
        /// Worker thread that form2_blink_start creates and form2_blink_stop aborts around
        /// confirmation boxes. opacity_bak holds the opacity to restore.
        /// </summary>
        Thread blink;
        double opacity_bak;
        /// <summary>
        /// form3 is the live edit dialog. form3_bak is a second, hidden dialog filled with the
        /// values at open time, so that cancel can replay them through form3_apply.
        /// </summary>
        Form3 form3 = null;
        Form3 form3_bak = null;
        Form6 form6 = null;
        /// <summary>
        /// Time markers for the interval reloads. The DateTime fields record the last reload in
        /// numeric-interval mode, and the last_time strings hold the hour (HH) already handled in
        /// hourly mode.
        /// </summary>
        DateTime image_interval_time_prev = DateTime.Now;
        string image_interval_last_time = "";
        DateTime ie_interval_time_prev = DateTime.Now;
        string ie_interval_last_time = "";
        /// <summary>
        /// Sequential layout so the struct matches what GlobalMemoryStatus fills when passed by
        /// ref. memory_info_disp sets dwLength to the struct size before the first call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct tagMEMORYSTATUS {
            public int dwLength;
            public int dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }
        /// <summary>
        /// Filled by GlobalMemoryStatus in memory_info_disp and read again by toolTip_show for the
        /// memory tooltip. ms_valid guards the one-time setup.
        /// </summary>
        tagMEMORYSTATUS ms;
        Bitmap ms_bmp = null;
        int ms_W = 0;
        int ms_H = 0;
        Graphics ms_grfx;
        SolidBrush ms_brush1;
        SolidBrush ms_brush2;
        bool ms_valid = false;
        bool HDD_1st = true;   // 初回は負荷の高い performanceCounter.~() を、form( mouseMove ) などに響かない様に別スレッドで独立実行
        /// <summary>
        /// Set once the first-sample thread has started, so that repeated calls made while it runs
        /// do not start a second thread.
        /// </summary>
        bool HDD_1st_start = false;
        /// <summary>
        /// Instance in use when the counter was built. A different special_HDD on a later call
        /// causes the counter to be rebuilt.
        /// </summary>
        string special_HDD_prev = "";
        PerformanceCounter performanceCounter_HDD;
        Bitmap HDD_bmp = null;
        int HDD_W = 0;
        int HDD_H = 0;
        Graphics HDD_grfx;
        bool net_1st = true;   // 初回は負荷の高い performanceCounter.~() を、form( mouseMove ) などに響かない様に別スレッドで独立実行
        bool net_1st_start = false;
        string special_net_prev = "";
        PerformanceCounter performanceCounter_net;
        Bitmap net_bmp = null;
        int net_W = 0;
        int net_H = 0;
        Graphics net_grfx;
        /// <summary>
        /// Two same-sized bitmaps for the scrolling CPU graph. cpu_bmp1 is displayed, and cpu_bmp2
        /// receives a copy each tick so that bmp1 can be redrawn shifted left from it.
        /// </summary>
        Bitmap cpu_bmp1 = null;
        Bitmap cpu_bmp2 = null;
        int cpu_W = 0;
        int cpu_H = 0;
        int cpu_step = 2;   // 横方向が時間方向
        bool cpu_1st = true;   // 初回は負荷の高い performanceCounter.~() を、form( mouseMove ) などに響かない様に別スレッドで独立実行
        bool cpu_1st_start = false;
        /// <summary>
        /// True when the Processor performance category exists. It selects which pair of counters
        /// cpu_info_disp2 builds.
        /// </summary>
        bool pcc_or_mode = false;
        /// <summary>
        /// Last sampled total and user CPU percentages, shared with the CPU tooltip in
        /// toolTip_show.
        /// </summary>
        int V1 = 0;
        int V2 = 0;
        PerformanceCounter pcc_cpu1;
        PerformanceCounter pcc_cpu2;
        Graphics cpu_grfx1;
        Graphics cpu_grfx2;
        SolidBrush cpu_brush1;
        SolidBrush cpu_brush2;
        SolidBrush cpu_brush3;
        /// <summary>
        /// Monitor window for ?script runs. script_end becomes true when the script thread
        /// finishes.
        /// </summary>
        Form6 form_monitor = null;
        public bool script_end = false;
        /// <summary>
        /// Pointer position in form coordinates and window size captured at the left-button press.
        /// xMouseMove measures drag deltas from them, and Form2_KeyDown adjusts them.
        /// </summary>
        int mouse_X = 0;
        int mouse_Y = 0;
        int mouse_W = 0;
        int mouse_H = 0;
        /// <summary>
        /// move_start and resize_start mark an active drag. resize_W and resize_H record which edge
        /// zone the pointer was hovering over before the press.
        /// </summary>
        bool form_move_start = false;
        bool form_resize_start = false;
        bool form_resize_W = false;
        bool form_resize_H = false;
        /// <summary>
        /// Bounds at the start of a drag. xMouseUp compares against them so that a click without
        /// movement does not bump changed_win.
        /// </summary>
        Size form_size_old;
        Point form_location_old;
        int mouse_tX = 0;
        int mouse_tY = 0;
        /// <summary>
        /// Thickness in pixels of the resize zones along the right and bottom edges, as tested in
        /// xMouseMove.
        /// </summary>
        int grip = 6;
        /// <summary>
        /// True only when the key most recently pressed is Shift. Any key release or deactivation
        /// clears it, and dragging requires it when Form1.move_shift is on.
        /// </summary>
        bool key_shift_on = false;
        /// <summary>
        /// Set when the context menu opens so that the next MouseHover on label1 does not open the
        /// tooltip. It is cleared when the pointer really leaves the form.
        /// </summary>
        bool mouse_leave_by_menu = false;
        /// <summary>
        /// Popup form used as the tooltip. toolTip_show_by_menu pins it, so that leaving the note
        /// or pressing a mouse button does not close it.
        /// </summary>
        public Form7 form7 = null;
        public bool toolTip_show_by_menu = false;
        /// <summary>
        /// Delayed redraw thread from label1_Resize, aborted and replaced on each resize event.
        /// </summary>
        Thread thread_label1_Resize;
        /// <summary>
        /// Source and scaled bitmaps of the image-mode tooltip, disposed in toolTip_hide.
        /// </summary>
        Bitmap bm7a = null;
        Bitmap bm7b = null;
        /// <summary>
        /// Which tooltip variant was built last: text, image or URL.
        /// </summary>
        string disp_mode = "";
        /// <summary>
        /// Set when a tooltip was requested while the cursor was not the default one.
        /// label1_MouseMove shows the tooltip once the cursor is back to Default.
        /// </summary>
        bool toolTip_show_pending = false;
        /// <summary>
        /// Time of the last immediate redraw from label1_Resize, used to limit those redraws to one
        /// per half second.
        /// </summary>
        DateTime show_image_time = DateTime.Now;
        System.Windows.Forms.Timer timer_blink = null;
        /// <summary>
        /// Phase counter of timer_blink_Tick. Negative values are the dim phase; zero and above are
        /// the bright phase.
        /// </summary>
        int blink_count = 0;

        //DllImport属性により、DLLから関数を「C#メソッド」として使用できるように宣言
        [DllImport("user32.dll", EntryPoint = "GetWindow")]
        private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
        /// <summary>
        /// With the default ANSI character set the call writes bytes into the caller's unmanaged
        /// buffer. prev_win_activate_for_capture copies out the returned number of bytes and
        /// decodes them with Encoding.Default.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowText")]
        private static extern int GetWindowText(IntPtr hWnd, IntPtr lpString, int nMaxCount);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Fills the struct in place. dwLength must already hold the struct size, which
        /// memory_info_disp sets once with Marshal.SizeOf.
        /// </summary>
        [DllImport( "kernel32.dll", EntryPoint = "GlobalMemoryStatus" )]
        static extern void GlobalMemoryStatus(ref tagMEMORYSTATUS lpBuffer);

        public Form2() {
            //
            // WindowsForms デザイナ サポートに必要です。
            //
            InitializeComponent();

            // The first instance (count 0) is not added. Every later note becomes an owned form of
            // Form1.form2s, and that list is how cmd_show_hide and menuItem_a_hide_Click find all
            // the notes.
            if (Form1.id_count >= 1) {
                Form1.form2s.AddOwnedForm (this);
            }
            // Post-increment, so the first note gets id 0 and the shared counter advances by one
            // per note.
            id = Form1.id_count++;
        }
               
        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Mirrors the constructor: only ids 1 and above were registered, so only those are
            // removed from Form1.form2s.
            if(id>=1){Form1.form2s.RemoveOwnedForm (this);}
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form2));
            this.menuItem_recycle = new System.Windows.Forms.MenuItem();
            this.menuItem_a_hide = new System.Windows.Forms.MenuItem();
            this.menuItem_move_shift = new System.Windows.Forms.MenuItem();
            this.label_ie = new System.Windows.Forms.Label();
            this.menuItem_ie_line = new System.Windows.Forms.MenuItem();
            this.menuItem_save = new System.Windows.Forms.MenuItem();
            this.menuItem_edit = new System.Windows.Forms.MenuItem();
            this.menuItem_del = new System.Windows.Forms.MenuItem();
            this.menuItem_fit_1line = new System.Windows.Forms.MenuItem();
            this.menuItem_tooltip = new System.Windows.Forms.MenuItem();
            this.menuItem_ie_reload = new System.Windows.Forms.MenuItem();
            this.menuItem_app_line = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem_hide = new System.Windows.Forms.MenuItem();
            this.menuItem_clip2text = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem_new4 = new System.Windows.Forms.MenuItem();
            this.menuItem_new3 = new System.Windows.Forms.MenuItem();
            this.menuItem_new2 = new System.Windows.Forms.MenuItem();
            this.textBox_focus = new System.Windows.Forms.TextBox();
            this.menuItem_image_line = new System.Windows.Forms.MenuItem();
            this.menuItem_new_text = new System.Windows.Forms.MenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuItem_copy = new System.Windows.Forms.MenuItem();
            this.menuItem_new3_screen2 = new System.Windows.Forms.MenuItem();
            this.menuItem_new3_screen1 = new System.Windows.Forms.MenuItem();
            this.menuItem_text_send = new System.Windows.Forms.MenuItem();
            this.menuItem_blink_no = new System.Windows.Forms.MenuItem();
            this.label_icon = new System.Windows.Forms.Label();
            this.menuItem_disclose = new System.Windows.Forms.MenuItem();
            this.menuItem_blink_slow = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem_fit_text = new System.Windows.Forms.MenuItem();
            this.menuItem_arrange = new System.Windows.Forms.MenuItem();
            this.menuItem_erase = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem_fit = new System.Windows.Forms.MenuItem();
            this.menuItem_image_change = new System.Windows.Forms.MenuItem();
            this.menuItem_text2clip = new System.Windows.Forms.MenuItem();
            this.button_ie = new System.Windows.Forms.Button();
            this.menuItem_blink_fast = new System.Windows.Forms.MenuItem();
            this.menuItem_main = new System.Windows.Forms.MenuItem();
            this.menuItem_app_start = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.menuItem_manual = new System.Windows.Forms.MenuItem();
            this.menuItem_new3_prev_win = new System.Windows.Forms.MenuItem();
            this.menuItem_clip_text = new System.Windows.Forms.MenuItem();
            this.menuItem_new = new System.Windows.Forms.MenuItem();
            this.menuItem_exit = new System.Windows.Forms.MenuItem();
            this.menuItem_fit_inv = new System.Windows.Forms.MenuItem();
            this.menuItem_image_save = new System.Windows.Forms.MenuItem();
            this.menuItem_date_create = new System.Windows.Forms.MenuItem();
            this.menuItem_watch = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem_clip_image = new System.Windows.Forms.MenuItem();
            this.menuItem_text_disp = new System.Windows.Forms.MenuItem();
            this.menuItem_date_write = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.label_grip = new System.Windows.Forms.Label();
            this.menuItem_set_model = new System.Windows.Forms.MenuItem();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem_image2clip = new System.Windows.Forms.MenuItem();
            this.menuItem_load = new System.Windows.Forms.MenuItem();
            this.menuItem_image_reload = new System.Windows.Forms.MenuItem();
            this.menuItem_icon = new System.Windows.Forms.MenuItem();
            this.menuItem_ver = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // menuItem_recycle
            // 
            this.menuItem_recycle.Index = 5;
            this.menuItem_recycle.Text = "ゴミ箱(&R)...";
            this.menuItem_recycle.Click += new System.EventHandler(this.menuItem_recycle_Click);
            // 
            // menuItem_a_hide
            // 
            this.menuItem_a_hide.Index = 36;
            this.menuItem_a_hide.Text = "隠す(&H)";
            this.menuItem_a_hide.Click += new System.EventHandler(this.menuItem_a_hide_Click);
            // 
            // menuItem_move_shift
            // 
            this.menuItem_move_shift.Index = 3;
            this.menuItem_move_shift.Text = "移動は Shift キーも必要";
            this.menuItem_move_shift.Click += new System.EventHandler(this.menuItem_move_shift_Click);
            // 
            // label_ie
            // 
            this.label_ie.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label_ie.BackColor = System.Drawing.Color.RoyalBlue;
            this.label_ie.ContextMenu = this.contextMenu1;
            this.label_ie.ForeColor = System.Drawing.Color.White;
            this.label_ie.Location = new System.Drawing.Point(32, 0);
            this.label_ie.Name = "label_ie";
            this.label_ie.Size = new System.Drawing.Size(136, 26);
            this.label_ie.TabIndex = 2;
            this.label_ie.Text = "Internet Explorer";
            this.label_ie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ie.UseMnemonic = false;
            this.label_ie.Visible = false;
            this.label_ie.MouseEnter += new System.EventHandler(this.label_ie_MouseEnter);
            this.label_ie.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_ie_MouseUp);
            this.label_ie.DoubleClick += new System.EventHandler(this.label_ie_DoubleClick);
            this.label_ie.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_ie_MouseMove);
            this.label_ie.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_ie_MouseDown);
            // 
            // menuItem_ie_line
            // 
            this.menuItem_ie_line.Index = 27;
            this.menuItem_ie_line.Text = "-";
            // 
            // menuItem_save
            // 
            this.menuItem_save.Index = 8;
            this.menuItem_save.Text = "「現在」 の状態を記録(&S)";
            this.menuItem_save.Click += new System.EventHandler(this.menuItem_save_Click);
            // 
            // menuItem_edit
            // 
            this.menuItem_edit.Index = 0;
            this.menuItem_edit.Text = "編集/設定(&E)...";
            this.menuItem_edit.Click += new System.EventHandler(this.menuItem_edit_Click);
            // 
            // menuItem_del
            // 
            this.menuItem_del.Index = 32;
            this.menuItem_del.Text = "削除[ ゴミ箱へ ](&D)";
            this.menuItem_del.Click += new System.EventHandler(this.menuItem_del_Click);
            // 
            // menuItem_fit_1line
            // 
            this.menuItem_fit_1line.Index = 18;
            this.menuItem_fit_1line.Text = "小窓を１行サイズに(&1)";
            this.menuItem_fit_1line.Click += new System.EventHandler(this.menuItem_fit_1line_Click);
            // 
            // menuItem_tooltip
            // 
            this.menuItem_tooltip.Index = 34;
            this.menuItem_tooltip.Text = "ToolTip常駐表示(&T)";
            this.menuItem_tooltip.Click += new System.EventHandler(this.menuItem_tooltip_Click);
            // 
            // menuItem_ie_reload
            // 
            this.menuItem_ie_reload.Index = 28;
            this.menuItem_ie_reload.Text = "Web 「最新」 表示(&R)";
            this.menuItem_ie_reload.Click += new System.EventHandler(this.menuItem_ie_reload_Click);
            // 
            // menuItem_app_line
            // 
            this.menuItem_app_line.Index = 11;
            this.menuItem_app_line.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 13;
            this.menuItem6.Text = "-";
            // 
            // menuItem_hide
            // 
            this.menuItem_hide.Index = 2;
            this.menuItem_hide.Text = "全ての小窓を一時隠す(&H)";
            this.menuItem_hide.Click += new System.EventHandler(this.menuItem_hide_Click);
            // 
            // menuItem_clip2text
            // 
            this.menuItem_clip2text.Index = 17;
            this.menuItem_clip2text.Text = "クリップボード→文書";
            this.menuItem_clip2text.Click += new System.EventHandler(this.menuItem_clip2text_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 35;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_blink_no,
            this.menuItem_blink_slow,
            this.menuItem_blink_fast});
            this.menuItem2.Text = "点滅表示(&B)";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 9;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_new3,
            this.menuItem_new3_prev_win,
            this.menuItem_new3_screen1,
            this.menuItem_new3_screen2});
            this.menuItem3.Text = "スクリーンキャプチャ(&S)";
            // 
            // menuItem_new4
            // 
            this.menuItem_new4.Index = 8;
            this.menuItem_new4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_clip_text,
            this.menuItem_clip_image});
            this.menuItem_new4.Text = "クリップボード/新規(&V)";
            // 
            // menuItem_new3
            // 
            this.menuItem_new3.Index = 0;
            this.menuItem_new3.Text = "範囲をマウスドラッグ選択/新規(&S)...";
            this.menuItem_new3.Click += new System.EventHandler(this.menuItem_new3_Click);
            // 
            // menuItem_new2
            // 
            this.menuItem_new2.Index = 7;
            this.menuItem_new2.Text = "書式継承/新規(&F)...";
            this.menuItem_new2.Click += new System.EventHandler(this.menuItem_new2_Click);
            // 
            // textBox_focus
            // 
            this.textBox_focus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_focus.AutoSize = false;
            this.textBox_focus.BackColor = System.Drawing.Color.Silver;
            this.textBox_focus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_focus.Location = new System.Drawing.Point(168, 0);
            this.textBox_focus.Name = "textBox_focus";
            this.textBox_focus.Size = new System.Drawing.Size(12, 12);
            this.textBox_focus.TabIndex = 5;
            this.textBox_focus.Text = "";
            this.textBox_focus.Visible = false;
            // 
            // menuItem_image_line
            // 
            this.menuItem_image_line.Index = 20;
            this.menuItem_image_line.Text = "-";
            // 
            // menuItem_new_text
            // 
            this.menuItem_new_text.Index = 5;
            this.menuItem_new_text.Text = "文書作成(&T)...";
            this.menuItem_new_text.Click += new System.EventHandler(this.menuItem_new_text_Click);
            // 
            // menuItem_copy
            // 
            this.menuItem_copy.Index = 6;
            this.menuItem_copy.Text = "複製作成(&C)";
            this.menuItem_copy.Click += new System.EventHandler(this.menuItem_copy_Click);
            // 
            // menuItem_new3_screen2
            // 
            this.menuItem_new3_screen2.Index = 3;
            this.menuItem_new3_screen2.Text = "セカンダリスクリーン全体/新規(&2)";
            this.menuItem_new3_screen2.Click += new System.EventHandler(this.menuItem_new3_screen2_Click);
            // 
            // menuItem_new3_screen1
            // 
            this.menuItem_new3_screen1.Index = 2;
            this.menuItem_new3_screen1.Text = "プライマリスクリーン全体/新規(&1)";
            this.menuItem_new3_screen1.Click += new System.EventHandler(this.menuItem_new3_screen1_Click);
            // 
            // menuItem_text_send
            // 
            this.menuItem_text_send.Index = 15;
            this.menuItem_text_send.Text = "文書→メール送信(&M)...";
            this.menuItem_text_send.Click += new System.EventHandler(this.menuItem_text_send_Click);
            // 
            // menuItem_blink_no
            // 
            this.menuItem_blink_no.Checked = true;
            this.menuItem_blink_no.Index = 0;
            this.menuItem_blink_no.Text = "なし(&B)";
            this.menuItem_blink_no.Click += new System.EventHandler(this.menuItem_blink_no_Click);
            // 
            // label_icon
            // 
            this.label_icon.BackColor = System.Drawing.Color.DeepPink;
            this.label_icon.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_icon.Location = new System.Drawing.Point(0, 0);
            this.label_icon.Name = "label_icon";
            this.label_icon.Size = new System.Drawing.Size(5, 5);
            this.label_icon.TabIndex = 3;
            this.label_icon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_icon.Visible = false;
            // 
            // menuItem_disclose
            // 
            this.menuItem_disclose.Index = 1;
            this.menuItem_disclose.Text = "隠れ小窓を一時表示(&D)";
            this.menuItem_disclose.Click += new System.EventHandler(this.menuItem_disclose_Click);
            // 
            // menuItem_blink_slow
            // 
            this.menuItem_blink_slow.Index = 1;
            this.menuItem_blink_slow.Text = "遅い点滅(&1)";
            this.menuItem_blink_slow.Click += new System.EventHandler(this.menuItem_blink_slow_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 33;
            this.menuItem8.Text = "-";
            // 
            // menuItem_fit_text
            // 
            this.menuItem_fit_text.Index = 19;
            this.menuItem_fit_text.Text = "小窓を文書サイズに(&J)";
            this.menuItem_fit_text.Click += new System.EventHandler(this.menuItem_fit_text_Click);
            // 
            // menuItem_arrange
            // 
            this.menuItem_arrange.Index = 0;
            this.menuItem_arrange.Text = "揃える(&A)...";
            this.menuItem_arrange.Click += new System.EventHandler(this.menuItem_arrange_Click);
            // 
            // menuItem_erase
            // 
            this.menuItem_erase.Index = 37;
            this.menuItem_erase.Text = "完全消去(&Z)...";
            this.menuItem_erase.Click += new System.EventHandler(this.menuItem_erase_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 29;
            this.menuItem5.Text = "-";
            // 
            // menuItem_fit
            // 
            this.menuItem_fit.Index = 21;
            this.menuItem_fit.Text = "小窓を画像サイズに(&J)";
            this.menuItem_fit.Click += new System.EventHandler(this.menuItem_fit_Click);
            // 
            // menuItem_image_change
            // 
            this.menuItem_image_change.Index = 26;
            this.menuItem_image_change.Text = "画像「一時」差替え...";
            this.menuItem_image_change.Click += new System.EventHandler(this.menuItem_image_change_Click);
            // 
            // menuItem_text2clip
            // 
            this.menuItem_text2clip.Index = 16;
            this.menuItem_text2clip.Text = "文書→クリップボード";
            this.menuItem_text2clip.Click += new System.EventHandler(this.menuItem_text2clip_Click);
            // 
            // button_ie
            // 
            this.button_ie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ie.BackColor = System.Drawing.Color.Transparent;
            this.button_ie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_ie.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_ie.Location = new System.Drawing.Point(188, 0);
            this.button_ie.Name = "button_ie";
            this.button_ie.Size = new System.Drawing.Size(12, 12);
            this.button_ie.TabIndex = 0;
            this.button_ie.TabStop = false;
            this.button_ie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_ie.Visible = false;
            this.button_ie.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_ie_MouseDown);
            // 
            // menuItem_blink_fast
            // 
            this.menuItem_blink_fast.Index = 2;
            this.menuItem_blink_fast.Text = "速い点滅(&2)";
            this.menuItem_blink_fast.Click += new System.EventHandler(this.menuItem_blink_fast_Click);
            // 
            // menuItem_main
            // 
            this.menuItem_main.Index = 2;
            this.menuItem_main.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_arrange,
            this.menuItem_disclose,
            this.menuItem_hide,
            this.menuItem_move_shift,
            this.menuItem17,
            this.menuItem_recycle,
            this.menuItem_watch,
            this.menuItem_load,
            this.menuItem_save,
            this.menuItem18,
            this.menuItem_manual,
            this.menuItem_ver,
            this.menuItem19,
            this.menuItem_exit});
            this.menuItem_main.Text = "全体操作(&A)";
            this.menuItem_main.Popup += new System.EventHandler(this.menuItem_main_Popup);
            // 
            // menuItem_app_start
            // 
            this.menuItem_app_start.Index = 12;
            this.menuItem_app_start.Text = "登録アプリを起動(&G)";
            this.menuItem_app_start.Click += new System.EventHandler(this.menuItem_app_start_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.label1.ContextMenu = this.contextMenu1;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 100);
            this.label1.TabIndex = 0;
            this.label1.UseMnemonic = false;
            this.label1.Resize += new System.EventHandler(this.label1_Resize);
            this.label1.MouseEnter += new System.EventHandler(this.label1_MouseEnter);
            this.label1.MouseHover += new System.EventHandler(this.label1_MouseHover);
            this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label1_MouseUp);
            this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            this.label1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // menuItem_manual
            // 
            this.menuItem_manual.Index = 10;
            this.menuItem_manual.Text = "取扱説明書(&M)";
            this.menuItem_manual.Click += new System.EventHandler(this.menuItem_manual_Click);
            // 
            // menuItem_new3_prev_win
            // 
            this.menuItem_new3_prev_win.Index = 1;
            this.menuItem_new3_prev_win.Text = "直前のアクティブウィンドウ/新規(&A)";
            this.menuItem_new3_prev_win.Click += new System.EventHandler(this.menuItem_new3_prev_win_Click);
            // 
            // menuItem_clip_text
            // 
            this.menuItem_clip_text.Index = 0;
            this.menuItem_clip_text.Text = "文書(&V)";
            this.menuItem_clip_text.Click += new System.EventHandler(this.menuItem_new4_Click);
            // 
            // menuItem_new
            // 
            this.menuItem_new.Index = 4;
            this.menuItem_new.Text = "新規作成(&N)...";
            this.menuItem_new.Click += new System.EventHandler(this.menuItem_new_Click);
            // 
            // menuItem_exit
            // 
            this.menuItem_exit.Index = 13;
            this.menuItem_exit.Text = "小窓プロジェクト 終了(&X)...";
            this.menuItem_exit.Click += new System.EventHandler(this.menuItem_exit_Click);
            // 
            // menuItem_fit_inv
            // 
            this.menuItem_fit_inv.Index = 22;
            this.menuItem_fit_inv.Text = "画像を小窓サイズに";
            this.menuItem_fit_inv.Click += new System.EventHandler(this.menuItem_fit_inv_Click);
            // 
            // menuItem_image_save
            // 
            this.menuItem_image_save.Index = 24;
            this.menuItem_image_save.Text = "ネット画像の保存";
            this.menuItem_image_save.Click += new System.EventHandler(this.menuItem_image_save_Click);
            // 
            // menuItem_date_create
            // 
            this.menuItem_date_create.Index = 30;
            this.menuItem_date_create.Text = "作成日時";
            // 
            // menuItem_watch
            // 
            this.menuItem_watch.Index = 6;
            this.menuItem_watch.Text = "記録から一部復元(&C)...";
            this.menuItem_watch.Click += new System.EventHandler(this.menuItem_watch_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Index = 12;
            this.menuItem19.Text = "-";
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 9;
            this.menuItem18.Text = "-";
            // 
            // menuItem_clip_image
            // 
            this.menuItem_clip_image.Index = 1;
            this.menuItem_clip_image.Text = "画像(&V)";
            this.menuItem_clip_image.Click += new System.EventHandler(this.menuItem_new4_Click);
            // 
            // menuItem_text_disp
            // 
            this.menuItem_text_disp.Index = 14;
            this.menuItem_text_disp.Text = "文書表示/編集(&V)...";
            this.menuItem_text_disp.Click += new System.EventHandler(this.menuItem_text_disp_Click);
            // 
            // menuItem_date_write
            // 
            this.menuItem_date_write.Index = 31;
            this.menuItem_date_write.Text = "更新日時";
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 4;
            this.menuItem17.Text = "-";
            // 
            // label_grip
            // 
            this.label_grip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label_grip.Image = ((System.Drawing.Image)(resources.GetObject("label_grip.Image")));
            this.label_grip.Location = new System.Drawing.Point(180, 80);
            this.label_grip.Name = "label_grip";
            this.label_grip.Size = new System.Drawing.Size(20, 20);
            this.label_grip.TabIndex = 1;
            this.label_grip.Visible = false;
            this.label_grip.MouseEnter += new System.EventHandler(this.label_grip_MouseEnter);
            this.label_grip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label_grip_MouseUp);
            this.label_grip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label_grip_MouseMove);
            this.label_grip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label_grip_MouseDown);
            // 
            // menuItem_set_model
            // 
            this.menuItem_set_model.Index = 10;
            this.menuItem_set_model.Text = "新規作成の雛形に...";
            this.menuItem_set_model.Click += new System.EventHandler(this.menuItem_set_model_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_edit,
            this.menuItem_icon,
            this.menuItem_main,
            this.menuItem1,
            this.menuItem_new,
            this.menuItem_new_text,
            this.menuItem_copy,
            this.menuItem_new2,
            this.menuItem_new4,
            this.menuItem3,
            this.menuItem_set_model,
            this.menuItem_app_line,
            this.menuItem_app_start,
            this.menuItem6,
            this.menuItem_text_disp,
            this.menuItem_text_send,
            this.menuItem_text2clip,
            this.menuItem_clip2text,
            this.menuItem_fit_1line,
            this.menuItem_fit_text,
            this.menuItem_image_line,
            this.menuItem_fit,
            this.menuItem_fit_inv,
            this.menuItem_image2clip,
            this.menuItem_image_save,
            this.menuItem_image_reload,
            this.menuItem_image_change,
            this.menuItem_ie_line,
            this.menuItem_ie_reload,
            this.menuItem5,
            this.menuItem_date_create,
            this.menuItem_date_write,
            this.menuItem_del,
            this.menuItem8,
            this.menuItem_tooltip,
            this.menuItem2,
            this.menuItem_a_hide,
            this.menuItem_erase});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuItem_image2clip
            // 
            this.menuItem_image2clip.Index = 23;
            this.menuItem_image2clip.Text = "画像→クリップボード";
            this.menuItem_image2clip.Click += new System.EventHandler(this.menuItem_image2clip_Click);
            // 
            // menuItem_load
            // 
            this.menuItem_load.Index = 7;
            this.menuItem_load.Text = "「過去」 の状態に戻す(&L)...";
            this.menuItem_load.Click += new System.EventHandler(this.menuItem_load_Click);
            // 
            // menuItem_image_reload
            // 
            this.menuItem_image_reload.Index = 25;
            this.menuItem_image_reload.Text = "画像「最新」表示(&R)";
            this.menuItem_image_reload.Click += new System.EventHandler(this.menuItem_image_reload_Click);
            // 
            // menuItem_icon
            // 
            this.menuItem_icon.Index = 1;
            this.menuItem_icon.Text = "アイコン化(&Q)";
            this.menuItem_icon.Click += new System.EventHandler(this.menuItem_icon_Click);
            // 
            // menuItem_ver
            // 
            this.menuItem_ver.Index = 11;
            this.menuItem_ver.Text = "バージョン情報(&V)";
            this.menuItem_ver.Click += new System.EventHandler(this.menuItem_ver_Click);
            // 
            // Form2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(200, 100);
            this.ContextMenu = this.contextMenu1;
            this.Controls.Add(this.button_ie);
            this.Controls.Add(this.textBox_focus);
            this.Controls.Add(this.label_icon);
            this.Controls.Add(this.label_ie);
            this.Controls.Add(this.label_grip);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(10, 10);
            this.Name = "Form2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "KP.Form2";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form2_KeyDown);
            this.Resize += new System.EventHandler(this.Form2_Resize);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseDown);
            this.Load += new System.EventHandler(this.Form2_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseUp);
            this.Move += new System.EventHandler(this.Form2_Move);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form2_KeyUp);
            this.VisibleChanged += new System.EventHandler(this.Form2_VisibleChanged);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form2_MouseMove);
            this.MouseEnter += new System.EventHandler(this.Form2_MouseEnter);
            this.Deactivate += new System.EventHandler(this.Form2_Deactivate);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs when the window is first loaded. It hides three menu items, sets the image file
        /// filter, pulls off-screen rectangles back to the centre of the primary screen, applies
        /// the active rectangle, and then renders text, image, web view and tooltip text.
        /// </summary>
        private void Form2_Load(object sender, System.EventArgs e) {
            menuItem_new_text.Visible = false;
            menuItem_text_disp.Visible = false;
            menuItem_clip2text.Visible = false;
            openFileDialog1.Filter = "Image Files (BMP/GIF/JPEG/PNG/TIFF)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff";
            menuItem_date_create.Enabled = false;
            menuItem_date_write.Enabled = false;
            menuItem_icon.Checked = icon_mode;
            // Syncs the blink submenu checks with the loaded blink_mode, and starts timer_blink
            // when the mode is non-zero.
            blink_menu_check();
            // 表示位置の聖域チェック
            if (!check_bound(X, Y, W, H)) {
                set_center_XYWH(false);
            }
            if (icon_done && !check_bound(Xi, Yi, Wi, Hi)) {
                set_center_XYWH(true);
            }
            // Applied while layouting is still true, so these assignments do not flow back into
            // the stored rectangles through Form2_Move and Form2_Resize.
            Left = icon_mode ? Xi : X;
            Top = icon_mode ? Yi : Y;
            Width = icon_mode ? Wi : W;
            Height = icon_mode ? Hi : H;
            // アイコン化で使ってる場合の小さなドット
            label_icon.Visible = icon_mode;
            // show_text must run first, because show_tip reads label1.Text. show_ie then hides
            // label1 again for web notes.
            show_text();
            show_image();
            show_ie();
            show_tip();
            // QUICK KEY 等を使える様にする。
            KeyPreview = true;
            // textBox_focus is placed where button_ie sits. xMouseDown focuses it while a web page
            // is shown.
            textBox_focus.Left = button_ie.Left;
            layouting = false;
        }

        /// <summary>
        /// Returns true when the rectangle overlaps the working area of some screen by more than 8
        /// pixels on every side. Example with an area spanning 0..1920 horizontally: X 1915 with W
        /// 200 fails because 1915 is not below 1912, while X 1900 passes horizontally; Y is tested
        /// the same way.
        /// </summary>
        private bool check_bound(int X, int Y, int W, int H) {   // 画面外とりこぼし防止のため
            int edge = 8;
            bool OK = false;
            for (int scN = 0; scN < Screen.AllScreens.Length; scN++) {
                Rectangle D = Screen.AllScreens[scN].WorkingArea;
                OK |= X < D.Right - edge && X + W > D.Left + edge && Y < D.Bottom - edge && Y + H > D.Top + edge;
                if (OK) {
                    break;   // >>>>>
                }
            }
            return OK;
        }

        /// <summary>
        /// Normalises the note text for label1: it strips CR, expands tabs to 8-column stops and
        /// rejoins lines with LF. It then sizes label1 to fit inside the margin.
        /// </summary>
        private void show_text() {
            string text2 = "";
            foreach (string T1 in text.Split('\n')) {
                string T2 = T1.Replace("\r", "");
                while (true) {
                    Match M = Regex.Match(T2, @"\t(.*)");
                    if (!M.Success) {
                        break;   // while >>>>>
                    }
                    // Replaces the first remaining tab and loops until none is left. Example: ab
                    // followed by a tab and c has the tab at index 2, so 8 - 2 % 8 = 6 spaces are
                    // inserted and c lands in column 8; a tab at index 8 gets a full 8 spaces.
                    T2 = T2.Substring(0, M.Index) + new string (' ', 8 - M.Index % 8) + M.Groups[1].Value;
                }
                // The separator is added only once text2 is non-empty, so empty lines at the very
                // start of the text are dropped rather than kept as blank lines.
                if (text2 != "") {
                    text2 += "\n";
                }
                text2 += T2;
            }
            // A text that ends with a line break leaves one trailing LF after the join, and only
            // that one is removed.
            if (text2.EndsWith("\n")) {
                text2 = text2.Substring(0, text2.Length - 1);
            }
            label1.Text = text2;
            // The form itself paints the margin strip around label1, so it takes the label's
            // colour.
            BackColor = label1.BackColor;
            label1.Location = new Point (margin, margin);
            // Clamped at 0 because the form can be as small as 10x10 while twice the margin may
            // exceed that.
            label1.Size = new Size (Math.Max(0,Width - margin * 2), Math.Max(0,Height - margin * 2));
            // A note whose app is the built-in ?showhide command raises SH_icon_req here on every
            // text refresh.
            if (app.ToLower() == "?showhide") {SH_icon_req = true;}
        }

        private void show_image() {
            if (menuItem_image_change.Checked) {return;}   // 「画像「一時」差替え」してる時は無視
            image_busy = true;
            // image_busy is raised before this branch so that menuItem_image_reload_Click2 sees
            // work in progress. URLs are downloaded on a new thread, and local files load on the
            // calling thread.
            if (image_file.IndexOf ("http") == 0) {
                Thread T = new Thread(new ThreadStart(show_image2));
                T.Start();
            } else {
                show_image2();
            }
        }

        /// <summary>
        /// Loads image_file into bm1, draws it scaled into bm2 and shows bm2 in label1, and may
        /// copy a downloaded image to image_dst. When it finishes it clears image_busy and sets
        /// image_loaded, whether the load succeeded or not.
        /// </summary>
        private void show_image2() {
            Cursor BakCsr = Cursor;
            Cursor = Cursors.WaitCursor;
            if (image_file != "") {
                // In icon mode with icon_img_hide set, no image is loaded and label1 is cleared
                // instead.
                if ( !icon_mode || !icon_img_hide) {
                    bool NFlg = false;
                    string FileName = image_file;
                    // GetTempFileName creates a temp file on every load as the download target. It
                    // is deleted at the end of this branch, even for local files that never use
                    // it.
                    string dLoadF = Path.GetTempFileName();
                    string url = "";
                    string PreservF = "";
                    if (FileName.IndexOf("http") == 0) {   // URL
                        url = FileName;
                        PreservF = url;
                        PreservF = PreservF.Replace("http://", "");
                        PreservF = PreservF.Replace ("https://", "");
                        PreservF = PreservF.Replace ("/", "／");
                        PreservF = Regex.Replace (PreservF, @"[\\/:,;*?""<>|]", "_");
                        FileName = dLoadF;
                        // The WebClient is reused across interval reloads, and disposed right
                        // after the download when no interval is set.
                        if (wc == null) {
                            wc = new WebClient ();
                        }
                        try {
                            wc.DownloadFile (url, FileName);
                        }catch (Exception) {
                            FileName = "";
                            url = "";
                            PreservF = "";
                            NFlg = true;
                        }
                        if (image_interval == "") {
                            wc.Dispose ();
                            wc = null;
                        }
                    }else {   // Local-File
                        // A missing local file also selects the not-found picture. Exceptions from
                        // File.Exists are ignored.
                        try {
                            if(!File.Exists(FileName)){
                                NFlg = true;
                            }
                        }catch{}
                    }
                    // The not-found picture is drawn at 100% regardless of image_mag.
                    int Mag = NFlg ? 100 : image_mag;   // not_found 時は、倍率を使わない
                    try {
                        // The not-found picture is loaded from a resource embedded alongside this
                        // type.
                        bm1 = NFlg ? new Bitmap (GetType(),"KP_image_not_found.png") : new Bitmap(FileName);
                        if (!icon_mode) {
                            // bm2 is rebuilt only when the source size or the scale has changed
                            // since the last draw. Example: a 400x300 source at 50% gives a
                            // 200x150 bm2, which later reloads of the same size reuse.
                            if (bm1_W != bm1.Width || bm1_H != bm1.Height || mag_prev != Mag) {
                                bm2 = new Bitmap(bm1.Width * Mag / 100, bm1.Height * Mag / 100);
                                bm1_W = bm1.Width;
                                bm1_H = bm1.Height;
                            }
                            mag_prev = Mag;
                        }else {
                            // In icon mode the image is stretched to label1's current size
                            // instead. Setting mag_prev to -1 makes the next normal-mode load
                            // allocate a fresh scaled bitmap.
                            if (bm2 == null || bm2.Width != label1.Width || bm2.Height != label1.Height) {
                                bm2 = new Bitmap(label1.Width, label1.Height);
                            }
                            mag_prev = -1;
                        }
                        // DrawImage stretches the whole of bm1 over the whole of bm2.
                        label1.Image = bm2;
                        Graphics g = Graphics.FromImage(bm2);
                        g.DrawImage ( bm1 , 0 , 0 , bm2.Width , bm2.Height );
                        g.Dispose();
                        if (PreservF != "") {
                            // Saves when image_save is on and this is the first load of this
                            // window, or when the save menu asked for it. Later interval reloads
                            // are not saved.
                            if ((image_save && !image_loaded) || menu_image_save) {   // 「常に保存」を選んでる時、小窓プロジェクトの再読込などでは保存しない
                                if (image_dst != "" && !image_dst.EndsWith("\\")) {
                                    image_dst += "\\";
                                }
                                // The target folder is image_dst (with a trailing backslash added
                                // if missing) or the application folder. The name is KP_ followed
                                // by the time-stamped name from get_save_name, and File.Copy
                                // overwrites an existing file with that name.
                                String fFN = (image_dst != "" ? image_dst : Application.StartupPath + "\\" ) + "KP_" + get_save_name ( PreservF , bm1.RawFormat.ToString() );

                                try {
                                    File.Copy (FileName, fFN, true);
                                    if (menu_image_save) {
                                        MessageBox.Show("画像を、保存しました。" , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }catch{
                                    if (menu_image_save) {
                                        MessageBox.Show("画像の保存に、失敗しました。" , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                        }
                        // bm1 is disposed after drawing; bm2 stays alive as the label's image.
                        bm1.Dispose();
                    }catch {
                        // Any failure while decoding, scaling or drawing leaves the note without
                        // an image.
                        label1.Image = null;
                    }
                    // The temp file is removed whether or not the load succeeded.
                    File.Delete (dLoadF);
                }else {
                    label1.Image = null;   // icon_mode でこのオプションが有効な場合、画像はクリアーする
                }
            }else {
                label1.Image = null;
            }
            Cursor = BakCsr;
            // menu_image_save applies to one load only.
            menu_image_save = false;
            image_loaded = true;
            image_busy = false;
            label1.Refresh();
            return;
        }

        /// <summary>
        /// Switches between the text label and the embedded web control. Web content is shown only
        /// when special_tab is tabPage_URL and the note is not iconified; otherwise an existing
        /// control is removed from Controls and disposed.
        /// </summary>
        private void show_ie() {
            if (special_tab != "tabPage_URL" || icon_mode) {
                label1.Show();
                button_ie.Hide();
                label_ie.Hide();
                label_grip.Hide();
                textBox_focus.Hide();
                if (control_ie != null && !control_ie.IsDisposed) {
                    Controls.Remove (control_ie);
                    control_ie.Dispose();
                    control_ie = null;
                }
                return;
            }else {
                label1.Hide();
                label_ie.Top = margin;
                // label_grip is placed inside the bottom-right margin so that a resize handle
                // stays reachable over the web control.
                label_grip.Location = new Point(Width - label_grip.Width - margin, Height - label_grip.Height - margin);
                if (control_ie == null || control_ie.IsDisposed) {
                    control_ie = new UserControl1();
                    Controls.Add(control_ie);
                }
                button_ie.Show();
                // The title label and the grip follow the control's disp_menu_flag.
                // button_ie_MouseDown re-reads the flag after calling the control.
                label_ie.Visible = control_ie.disp_menu_flag;
                label_grip.Visible = control_ie.disp_menu_flag;
                textBox_focus.Show();
            }
            control_ie.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            control_ie.margin = margin;
            // After a dialog cancel, the stored offsets are not pushed again and keep_pos is set
            // on the control instead. The flag is consumed here.
            if (!form3_cancel_ie) {
                control_ie.set_X = special_URL_X;
                control_ie.set_Y = special_URL_Y;
                control_ie.set_W = special_URL_W;
                control_ie.set_bottom = special_URL_bottom;
            }else {
                form3_cancel_ie = false;
                control_ie.keep_pos = true;
            }
            // The URL is assigned before disp_ini and navi are called, in that order.
            control_ie.set_URL = special_URL;
            control_ie.disp_ini();
            control_ie.focus_req = true;
            control_ie.navi();
        }
        private void button_ie_MouseDown(object sender, MouseEventArgs e) {
            control_ie.ie_disp_menu();
            control_ie.ie_focus();
            label_ie.Visible = control_ie.disp_menu_flag;
            label_grip.Visible = control_ie.disp_menu_flag;
        }
        /// <summary>
        /// xMouseUp first ends any drag state begun by the presses of the double click. It ignores
        /// both arguments, so null is acceptable.
        /// </summary>
        private void label_ie_DoubleClick(object sender, System.EventArgs e) {
            xMouseUp(null, null);
            menuItem_icon.PerformClick();
        }
        /// <summary>
        /// Shows the page title above the URL, with local file URLs made readable. The label is
        /// sized to its text but no wider than label1, and centred horizontally.
        /// </summary>
        public void ie_disp_title() {
            label_ie.Text = control_ie.ie_get_title() + "\n" + str_conv_local(control_ie.get_URL());
            label_ie.Width = Math.Min(label_ie.PreferredWidth,label1.Width);
            label_ie.Left = (Width - label_ie.Width) / 2;
        }
        private string str_conv_local(string str) {   // URL の local File system を表示する場合の見易さ改善
            string WS = str;
            if (WS.IndexOf("file:///") == 0) {   // 先頭一致
                WS = WS.Replace ("file:///","");
                WS = Regex.Unescape (WS.Replace ("%","\\x"));   // URLエスケープ -> 文字 変換
                WS = WS.Replace ("/","\\");   // URL区切り文字形式(/) -> Path区切り文字(\)
            }
            return WS;
        }

        /// <summary>
        /// Builds toolTip_text. It writes labelled lines for group, app, argument, image and URL,
        /// each long value shortened by limit40, followed by the displayed text. Special tabs
        /// replace all of this with a fixed title, and the view tab then appends the head of a text
        /// file.
        /// </summary>
        private void show_tip() {
            string text2 = label1.Text;
            string T = "";
            if (group_name != "") {
                T += nl(T) + "[grp] = " + group_name;
            }
            if (app != "") {
                T += nl(T) + "[app] = " + limit40(app);
            }
            if (app_arg != "") {
                T += nl(T) + "[arg] = " + limit40(app_arg);
            }
            if (image_file != "") {
                T += nl(T) + "[img] = " + limit40(image_file) + " [ " + image_mag + "% ]";
            }
            if (special_tab == "tabPage_URL") {
                T += nl(T) + "[url] = " + limit40(special_URL);
            }
            if (text2 != "") {
                T += nl(T) + text2;
            }
            // Trailing spaces (including the full-width space), tabs and line breaks are trimmed
            // both here and after the view-file block.
            T = T.TrimEnd(' ', '　', '\t', '\r', '\n');
            if (special_tab == "tabPage_tokei") {T = "デジタル時計";}
            if (special_tab == "tabPage_net") {T = "ネットアクセス状況";}
            if (special_tab == "tabPage_HDD") {T = "HDDアクセス状況";}
            if (special_tab == "tabPage_cpu") {T = "CPU使用率";}
            if (special_tab == "tabPage_memory") {T = "空きメモリ量";}
            // The viewed file is app_arg if set, otherwise app. Any failure while reading or
            // watching it is ignored.
            if (special_tab == "tabPage_view") {
                string F = app_arg != "" ? app_arg : app;
                try {
                    if (File.Exists (F)) {
                        // N is a budget of screen lines: the primary working-area height divided
                        // by the line height. For example, 1040 / 13 gives 80 lines.
                        int N = Screen.PrimaryScreen.WorkingArea.Height / (int)Math.Ceiling(label1.Font.GetHeight());   // 表示本数
                        StreamReader objReader1 = new StreamReader (F, encoding);
                        string wLine;
                        T += "\r\n--------------------< Text File View >--------------------\r\n";
                        while ((wLine = objReader1.ReadLine()) != null) {
                            // A line longer than 10000 characters is cut, and reading stops after
                            // it because the budget is set to 0.
                            if (wLine.Length > 10000) {
                                wLine = wLine.Substring (0 , 10000);
                                N = 0;
                            }
                            T += wLine + "\r\n";
                            // Each line costs 1 plus one more per 200 Shift_JIS bytes. A 450-byte
                            // line therefore uses 3 of the budget, so long lines stop the reading
                            // sooner.
                            N -= 1 + encoding.GetByteCount (wLine) / 200;   // 行長に比例して見ている本数が減る様に...
                            if (N <= 0) {break;}   // 以後は表示されないので、無駄に読込まない
                        }
                        objReader1.Close();
                        // The watcher is created only on the first successful read; later calls
                        // stop it, point it at the current file and restart it. Only last-write
                        // changes to that one file raise fsw_Changed, which rebuilds the tooltip
                        // text.
                        if (!fsw_start) {
                            fsw_start = true;
                            fsw = new FileSystemWatcher();
                            fsw.Path = Path.GetDirectoryName(F);
                            fsw.Filter = Path.GetFileName (F);
                            fsw.NotifyFilter = NotifyFilters.LastWrite;
                            fsw.IncludeSubdirectories = false;
                            fsw.Changed += new System.IO.FileSystemEventHandler(this.fsw_Changed);
                            fsw.EnableRaisingEvents = true;
                        }else {   // 再度呼び出し時、新しい file 名で監視
                            fsw.EnableRaisingEvents = false;
                            fsw.Path = Path.GetDirectoryName(F);
                            fsw.Filter = Path.GetFileName(F);
                            fsw.EnableRaisingEvents = true;
                        }
                    }
                }catch {}
            }
            T = T.TrimEnd(' ', '　', '\t', '\r', '\n');
            // An empty result becomes a fixed placeholder text.
            if (T == "") {T = "（ 情報なし ）";}
            toolTip_text = T;
        }
        /// <summary>
        /// Returns LF only when something is already present, so the first entry starts without a
        /// blank line.
        /// </summary>
        private string nl(string A) {
            return A == "" ? "" : "\n";
        }
        /// <summary>
        /// Keeps the last 40 characters behind an ellipsis. For example, a 50-character path shows
        /// ... followed by its final 40 characters.
        /// </summary>
        private string limit40(string A) {
            return A.Length <= 40 ? A : "..." + A.Substring (A.Length-40);
        }
        private void fsw_Changed(object sender, System.IO.FileSystemEventArgs e) {
            show_tip();
        }

        private void contextMenu1_Popup(object sender, EventArgs e) {
            // Opening the menu marks the next hover as menu-caused, so the hover that follows
            // closing the menu does not open the tooltip.
            mouse_leave_by_menu = true;
            string str = get_app_short_name();
            // The app item shows the short app name, and it is hidden together with its separator
            // when app is empty.
            if (str != "") {menuItem_app_start.Text = "[ " + str + " ] 起動(&G)";}
            menuItem_app_line.Visible = str != "";
            menuItem_app_start.Visible = str != "";
            menuItem_text_disp.Enabled = form6 == null || form6.IsDisposed;
            menuItem_text2clip.Enabled = text != "";
            // Text fit is offered only when there is no image. The image items appear only when
            // label1 has an image, and image saving only when image_file starts with http.
            menuItem_fit_text.Enabled = label1.Image == null;
            menuItem_image_line.Visible = label1.Image != null;
            menuItem_fit.Visible = label1.Image != null;
            menuItem_fit_inv.Visible = label1.Image != null;
            menuItem_image2clip.Visible = label1.Image != null;
            menuItem_image_save.Visible = label1.Image != null && image_file.IndexOf ("http") == 0;
            // The temporary replacement item is hidden in every case. Reload is disabled while a
            // replacement is active.
            menuItem_image_change.Visible = false;
            menuItem_image_reload.Visible = label1.Image != null;
            menuItem_image_reload.Enabled = !menuItem_image_change.Checked;   // 一時的な画像差替え中は、元画像の再表示を禁止
            menuItem_ie_line.Visible = special_tab == "tabPage_URL";
            menuItem_ie_reload.Visible = special_tab == "tabPage_URL";
            menuItem_tooltip.Checked = (form7 != null && !form7.IsDisposed);
            // Dates are shown as their first 10 characters, which is the yyyy-MM-dd part of the
            // format written by form3_apply and text_created. A non-empty value must therefore
            // hold at least 10 characters.
            menuItem_date_create.Text = date_create != "" ? "作成 " + date_create.Substring(0,10) : "作成 ????-??-??";
            menuItem_date_write.Text = date_write != "" ? "更新 " + date_write.Substring(0,10) : "更新 xxxx-xx-xx";
            // Moving to the recycle bin is disabled while the global undelete is busy, this note's
            // edit dialog is open or its script monitor is open.
            bool other_dialog_visible = Form1.undel_busy || (form3 != null && !form3.IsDisposed) || (form_monitor != null && !form_monitor.IsDisposed);
            menuItem_del.Enabled = !other_dialog_visible;
            menuItem_a_hide.Checked = hide_mode;
            menuItem_move_shift.Checked = Form1.move_shift;
            menuItem_new3_screen1.Text = Screen.AllScreens.Length >= 2 ? "プライマリスクリーン全体/新規(&1)" : "スクリーン全体/新規(&1)";
            menuItem_new3_screen2.Visible = Screen.AllScreens.Length >= 2;
            // The Wclick hint appears where a double click iconifies: on label_ie, or on label1
            // when app is empty, because app_exe then performs the icon toggle.
            menuItem_icon.Text = contextMenu1.SourceControl.Name=="label_ie" || app==""
                                    ? "アイコン化(&Q)  Wclick"
                                    : "アイコン化(&Q)";

            // Windows95/98 では、点滅表示のサブメニューを出さない
            System.Version OSVersion = System.Environment.OSVersion.Version;
            // When the OS version string starts with 4., the blink submenu is not shown.
            bool FlagPopupEnable = (OSVersion.ToString().IndexOf("4.") != 0);
            menuItem2.Visible = FlagPopupEnable;

            // The clipboard items are enabled and marked according to whether text or a bitmap is
            // available.
            IDataObject iData = Clipboard.GetDataObject();
            menuItem_clip_text.Enabled = iData.GetDataPresent(DataFormats.Text);
            menuItem_clip_text.Text = menuItem_clip_text.Enabled ? "→ 文書(&V)" : "× 文書(&V)";
            menuItem_clip_image.Enabled = iData.GetDataPresent(DataFormats.Bitmap);
            menuItem_clip_image.Text = menuItem_clip_image.Enabled ? "→ 画像(&V)" : "× 画像(&V)";
        }
        /// <summary>
        /// Disclose and hide exclude each other: each is disabled while the other global mode is
        /// on.
        /// </summary>
        private void menuItem_main_Popup(object sender, System.EventArgs e) {
            menuItem_arrange.Enabled = !Form1.arrange_busy;
            menuItem_disclose.Enabled = !Form1.hide;
            menuItem_hide.Enabled = !Form1.disclose;
            menuItem_recycle.Enabled = !Form1.undel_busy;
            menuItem_watch.Enabled = !Form1.undel_busy;
            menuItem_ver.Enabled = !Form1.form1.Visible;
            menuItem_hide.Checked = Form1.hide;
            menuItem_disclose.Checked = Form1.disclose;
        }
        /// <summary>
        /// Returns the file part of app_arg (or of app when there is no argument), trimmed to 16
        /// Shift_JIS bytes. Example: C:\Tools\VeryLongApplicationName.exe has a 27-character name,
        /// which is cut to its last 16 characters licationName.exe and prefixed with .... The loop
        /// then drops leading characters while full-width ones keep the byte count above 16.
        /// </summary>
        private string get_app_short_name() {
            string WS = "";
            string WS2 = "";
            const int limit = 16;   // byte 数
            if (app != "") {
                WS = app_arg != "" ? app_arg : app;
                WS = WS.Substring(WS.LastIndexOf("\\") + 1);
                if (WS.Length > limit) {
                    WS = WS.Substring(WS.Length - limit);   // 文字数で縮める
                    WS2 = "...";
                }
                while(encoding.GetByteCount(WS) > limit){
                    WS = WS.Substring(1);   // バイト数で更に縮める
                }
            }
            return WS2 + WS;
        }

        /// <summary>
        /// The greedy first group splits at the last dot that is followed by 3 or 4 letters or
        /// digits. Example: host／img／a.png becomes host／img／a_ plus a yyyy-MM-dd_HHmmss stamp plus
        /// .png. A name without such an extension gets an extension derived from the image format.
        /// </summary>
        private string get_save_name(string file_name,string format) {   // image 元ファイル名 と datetime を使い、保存用ファイル名（時刻付き）を作成
            string FileN_out;
            string FileT = DateTime.Now.ToString("yyyy-MM-dd_HHmmss");
            Match M = Regex.Match (file_name,@"(.+)[.]([0-9a-zA-Z]{3,4})$");
            if (!M.Success) {
                FileN_out = file_name + "_" + FileT + "." + get_image_ext(format);   // ext 無しの場合は、RawFormat を元に設定
            }else {
                FileN_out = M.Groups[1].Value + "_" + FileT + "." + M.Groups[2].Value;
            }
            return FileN_out;
        }
        /// <summary>
        /// Maps the text of the image's RawFormat to an extension by looking for one of the listed
        /// GUID strings. Any other format yields xxx.
        /// </summary>
        private string get_image_ext(string format) {
            return format.IndexOf("b96b3cab-0728-11d3-9d7b-0000f81ef32e") != -1 ? "bmp" :
                    format.IndexOf("b96b3cb0-0728-11d3-9d7b-0000f81ef32e") != -1 ? "gif" :
                    format.IndexOf("b96b3caf-0728-11d3-9d7b-0000f81ef32e") != -1 ? "png" :
                    format.IndexOf("b96b3cae-0728-11d3-9d7b-0000f81ef32e") != -1 ? "jpg" :
                    format.IndexOf("b96b3cb1-0728-11d3-9d7b-0000f81ef32e") != -1 ? "tif" :
                    format.IndexOf("b96b3cb5-0728-11d3-9d7b-0000f81ef32e") != -1 ? "ico" : "xxx";
        }

        private void menuItem_edit_Click(object sender, System.EventArgs e) {
            edit_win (1);
        }
        /// <summary>
        /// Opens the edit dialog unless one is already open. Two dialogs are filled from the
        /// current state: form3 is shown for editing, and form3_bak stays hidden as the snapshot
        /// that cancel replays.
        /// </summary>
        public void edit_win(int mode ) {   // mode = 0 ... 新規
            if (form3 != null && !form3.IsDisposed) { return; }
            edit_mode = mode;
            apply_ready = false;
            form3 = new Form3 ();
            form3.form2 = this;
            form3_set (form3);
            form3.edit_new = (mode == 0);
            form3_bak = new Form3 ();
            form3_bak.form2 = this;
            form3_set (form3_bak);    // ダイアログ呼出時には保存しておく
            form3.Show();
            if ( mode == 0 ) {
                // A new note is centred horizontally above the dialog, 2 pixels clear of it. For
                // example, a dialog at Left 300 with Width 400 and a W of 200 gives X = 400. Y is
                // clamped to 0 at the top of the screen.
                this.X = form3.Left + (form3.Width - this.W) / 2;
                this.Y = form3.Top - this.H - 2;
                if ( this.Y < 0 ) {
                    this.Y = 0;
                }
                this.Show();
                form3.numericUpDown_X.Value = this.Left;
                form3.numericUpDown_Y.Value = this.Top;
                form3.Activate();
            }
            // Only from this point can apply requests from the dialog take effect.
            apply_ready = true;
        }

        /// <summary>
        /// Applies the dialog to the note without closing anything, then returns focus to the
        /// dialog.
        /// </summary>
        public void form3_button_apply() {
            if (!apply_ready) {return;}
            form3_apply (form3);   // ダイアログ入力値を Form2 に反映
            form3.Activate();
        }

        /// <summary>
        /// Commits the dialog values, discards the snapshot and records a change.
        /// </summary>
        public void form3_button_ok() {
            form3_apply (form3);   // ダイアログ入力値を Form2 に反映
            form3_bak.Dispose();
            changed_win++;
        }

        public void form3_button_cancel() {
            // Cancelling a new note leaves erase_req set for the owner instead of restoring
            // anything. Otherwise the snapshot is applied and the web control keeps its current
            // position.
            if (edit_mode == 0) {   // 新規作成時のキャンセルは、削除お任せ依頼に
                erase_req = true;
            }else {
                form3_cancel_ie = true;
                form3_apply (form3_bak);   // 編集前の値に戻す
            }
            form3_bak.Dispose();
        }

        /// <summary>
        /// Escape with changed text asks whether to keep it: Yes commits like OK, and any other
        /// answer cancels. Only the text is compared; if it is unchanged, Escape cancels directly.
        /// </summary>
        public void form3_button_ESC() {   // 「キャンセル」と「編集中文書の更新確認」
            if (text != form3.textBox1.Text) {
                if (MessageBox .Show ("文書が更新されています。保存しますか？"
                            , "小窓プロジェクト"
                            , MessageBoxButtons.YesNo
                            , MessageBoxIcon.Question
                            )== DialogResult.Yes) {
                    form3_button_ok();
                    return;
                }
            }
            form3_button_cancel();
        }

        /// <summary>
        /// Sizes the window to the displayed image plus margins and mirrors the result into the
        /// dialog. If the window then falls outside every screen, it is recentred on the primary
        /// screen.
        /// </summary>
        public void form3_button_fit_image() {
            fit_image();   // 画像元サイズに合せる[＋余白]
            form3.image_align = label1.ImageAlign;
            form3.image_align_button_highlight (0);
            form3.numericUpDown_W.Value = this.Width;
            form3.numericUpDown_H.Value = this.Height;
            form3.numericUpDown_mag.Value = image_mag;
            if (!check_bound(this.Left, this.Top, this.Width, this.Height)) {
                this.set_center_this();
                form3.numericUpDown_X.Value = this.Left;
                form3.numericUpDown_Y.Value = this.Top;
            }
        }

        /// <summary>
        /// Rescales the image to fit the window and mirrors the new size and scale into the dialog.
        /// </summary>
        public void form3_button_fit_image_inv() {
            fit_image_inv();
            form3.numericUpDown_W.Value = this.Width;
            form3.numericUpDown_H.Value = this.Height;
            form3.numericUpDown_mag.Value = image_mag;
        }

        /// <summary>
        /// Copies every editable field into the given dialog. The parameter shadows the form3
        /// field, so the same code fills both the live dialog and the snapshot.
        /// </summary>
        private void form3_set(Form3 form3) {   // Form2 の値を form3 に反映
            form3.opacity = this.Opacity;
            form3.checkBox_icon_img_hide.Checked = this.icon_img_hide;
            form3.checkBox_top_most.Checked = this.TopMost;
            form3.comboBox_margin.Text = this.margin.ToString();
            form3.checkBox_hide_start.Checked = this.hide_start;
            form3.checkBox_fit_text.Checked = this.fit_text;
            form3.textBox_group_name.Text = group_name;
            // text
            form3.textBox1.Text = text;
            form3.text_align = this.label1.TextAlign ;
            form3.textBox1.Font = this.label1.Font;
            form3.textBox1.ForeColor = this.label1.ForeColor;
            form3.textBox1.BackColor = this.label1.BackColor;
            // image
            form3.textBox_image_file.Text = this.image_file;
            form3.textBox_image_dst.Text = this.image_dst;
            form3.image_align = this.label1.ImageAlign;
            form3.checkBox_image_save.Checked = this.image_save;
            form3.comboBox_image_interval.Text = this.image_interval;
            form3.numericUpDown_mag.Value = this.image_mag;
            // 能力
            form3.numericUpDown_X.Value = this.Left;
            form3.numericUpDown_Y.Value = this.Top;
            form3.numericUpDown_W.Value = this.Width;
            form3.numericUpDown_H.Value = this.Height;
            // Application
            form3.textBox_app.Text = this.app;
            form3.textBox_app_arg.Text = this.app_arg;

            // The stored name is matched against the dialog's own tab page names. An empty or
            // unknown value selects the normal page.
            form3.tabControl_special.SelectedTab = special_tab == "" ? form3.tabPage_normal : 
                                                   special_tab == form3.tabPage_tokei.Name ? form3.tabPage_tokei : 
                                                   special_tab == form3.tabPage_cpu.Name ? form3.tabPage_cpu : 
                                                   special_tab == form3.tabPage_memory.Name ? form3.tabPage_memory : 
                                                   special_tab == form3.tabPage_HDD.Name ? form3.tabPage_HDD : 
                                                   special_tab == form3.tabPage_net.Name ? form3.tabPage_net : 
                                                   special_tab == form3.tabPage_URL.Name ? form3.tabPage_URL : 
                                                   special_tab == form3.tabPage_view.Name ? form3.tabPage_view : 
                                                   form3.tabPage_normal;
            form3.comboBox_tokei.Text = special_tokei;
            form3.comboBox_cpu.Text = special_cpu;
            form3.comboBox_memory.Text = special_memory;
            form3.comboBox_HDD.Text = special_HDD;
            form3.comboBox_net.Text = special_net;
            form3.textBox_URL.Text = special_URL;
            form3.comboBox_URL_interval.Text = special_URL_interval;

            // 自動表示・消去
            form3.checkBox_timer_enable .Checked = timer_enable;

            // Same matching for the date tabs, with the year-month-day page as the fallback.
            form3. tabControl_date .SelectedTab = timer_date_tab == form3. tabPage_YMD .Name ? form3. tabPage_YMD  : timer_date_tab == form3. tabPage_D .Name ? form3. tabPage_D : timer_date_tab == form3. tabPage_youbi .Name ? form3. tabPage_youbi  : form3. tabPage_YMD  ;

            // An unparsable stored date leaves the picker at its default value.
            try{
                form3. dateTimePicker1 .Value = DateTime.Parse (timer_date_date);
            }catch {}

            form3. comboBox_day .Text = timer_date_day;
            form3. checkBox_sunday.Checked = timer_date_sunday;
            form3. checkBox_monday .Checked = timer_date_monday;
            form3. checkBox_tuesday .Checked = timer_date_tuesday;
            form3. checkBox_wednesday .Checked = timer_date_wednesday;
            form3. checkBox_thursday .Checked = timer_date_thursday;
            form3. checkBox_friday .Checked = timer_date_friday;
            form3. checkBox_saturday .Checked = timer_date_saturday;

            form3. tabControl_time .SelectedTab = timer_time_tab == form3. tabPage_time_absolute .Name ? form3. tabPage_time_absolute  : timer_time_tab == form3. tabPage_time_interval .Name ? form3. tabPage_time_interval  : form3. tabPage_time_absolute ;

            form3. comboBox_time_H .Text = timer_time_H;
            form3. comboBox_time_M .Text = timer_time_M;
            form3. comboBox_time_I .Text = timer_time_I;
            form3. comboBox_time_base .Text = timer_time_base;

        }

        /// <summary>
        /// Reverse of form3_set: reads every dialog field back into the note, stamps date_write,
        /// then rebuilds text, image, web view and tooltip. It is called with form3 for apply and
        /// OK, and with form3_bak for cancel.
        /// </summary>
        private void form3_apply(Form3 form3) {   // form3 の値を Form2 に反映
            this.Opacity = form3.opacity;
            // TopMost is written only when it differs from the current value.
            if (this.TopMost != form3.checkBox_top_most.Checked) {
                this.TopMost = form3.checkBox_top_most.Checked;
            }
            icon_img_hide = form3.checkBox_icon_img_hide.Checked;
            // A non-numeric margin keeps the previous value.
            try {
                this.margin = int.Parse (form3.comboBox_margin.Text);
            }catch {}
            this.hide_start = form3.checkBox_hide_start.Checked;
            this.fit_text = form3.checkBox_fit_text.Checked;
            group_name = form3.textBox_group_name.Text.Trim();
            // text
            this.text = form3.textBox1.Text;
			this.label1.TextAlign = form3.text_align ;
            this.label1.Font = form3.textBox1.Font;
            this.label1.ForeColor = form3.textBox1.ForeColor ;
            this.label1.BackColor  = form3.textBox1.BackColor ;
            // image
            this.image_file = form3.textBox_image_file.Text.Trim();
            this.image_dst = form3.textBox_image_dst.Text.Trim();
            this.label1.ImageAlign = form3.image_align ;
            this.image_save = form3.checkBox_image_save.Checked;
            this.image_interval = form3.comboBox_image_interval.Text;
            this.image_mag = ( int ) form3.numericUpDown_mag.Value;
            // 能力
            this.Left = ( int ) form3.numericUpDown_X.Value;
            this.Top = ( int ) form3.numericUpDown_Y.Value;
            this.Width = ( int ) form3.numericUpDown_W.Value;
            this.Height = ( int ) form3.numericUpDown_H.Value;
            // Application
            this.app = form3.textBox_app.Text.Trim();
            this.app_arg = form3.textBox_app_arg.Text.Trim();
            // Stamped on every apply, including a cancel replay, in the format that the context
            // menu cuts to 10 characters.
            date_write = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // The normal page is stored as an empty string, and any other page by its Name.
            special_tab = form3.tabControl_special.SelectedTab == form3.tabPage_normal ? "" : form3.tabControl_special.SelectedTab.Name;
            special_tokei = form3.comboBox_tokei.Text;
            special_cpu = form3.comboBox_cpu.Text;
            special_memory = form3.comboBox_memory.Text;
            special_HDD = form3.comboBox_HDD.Text;
            special_net = form3.comboBox_net.Text;
            // A changed URL resets the stored offsets and width to 0 and the bottom flag to false.
            if (special_URL != form3.textBox_URL.Text.Trim()) {
                special_URL_X = 0;
                special_URL_Y = 0;
                special_URL_W = 0;
                special_URL_bottom = false;
            }
            special_URL = form3.textBox_URL.Text.Trim();
            special_URL_interval = form3.comboBox_URL_interval.Text;

            // 自動表示・消去
            this.timer_enable = form3.checkBox_timer_enable.Checked;
            this.timer_date_tab = form3.tabControl_date.SelectedTab.Name;
            // Stored in the current culture's short date form, which form3_set parses back with
            // DateTime.Parse.
            this.timer_date_date = form3.dateTimePicker1.Value.ToString ("d");
            this.timer_date_day = form3.comboBox_day.Text;
            this.timer_date_sunday = form3.checkBox_sunday.Checked;
            this.timer_date_monday = form3.checkBox_monday.Checked;
            this.timer_date_tuesday = form3.checkBox_tuesday.Checked;
            this.timer_date_wednesday = form3.checkBox_wednesday.Checked;
            this.timer_date_thursday = form3.checkBox_thursday.Checked;
            this.timer_date_friday = form3.checkBox_friday.Checked;
            this.timer_date_saturday = form3.checkBox_saturday.Checked;
            this.timer_time_tab = form3.tabControl_time.SelectedTab.Name;
            this.timer_time_H = form3.comboBox_time_H.Text;
            this.timer_time_M = form3.comboBox_time_M.Text;
            this.timer_time_I = form3.comboBox_time_I.Text;
            this.timer_time_base = form3.comboBox_time_base.Text;

            show_text();
            show_image();
            show_ie();
            show_tip();
            // Here form3 is the parameter. Comparing it with the form3_bak field skips the
            // automatic fit during a cancel replay.
            if (fit_text && is_text_only_label() && form3 != form3_bak) {
                fit_text_win (1);
            }
            // The dialog's size fields are refreshed because the show calls and fit_text_win may
            // have changed the window size.
            form3.numericUpDown_W.Value = this.Width;
            form3.numericUpDown_H.Value = this.Height;
        }
        /// <summary>
        /// Toggles between the normal and icon rectangles. The first toggle asks for confirmation
        /// and, when it enters icon mode, derives the icon rectangle from the first text line;
        /// after that, each toggle only swaps rectangles.
        /// </summary>
        private void menuItem_icon_Click(object sender, System.EventArgs e) {
            if (!icon_done && MessageBox.Show("アイコン化しますか？", "小窓プロジェクト", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {return;}
            menuItem_icon.Checked = !menuItem_icon.Checked;
            icon_mode = menuItem_icon.Checked;
            if (!icon_done) {
                icon_done = true;
                if (icon_mode) {
                    // 初めてアイコン化する場合、アイコン化の状態を適当に計算
                    Xi = X;
                    // The icon starts at the same position as the normal window.
                    Yi = Y;

                    // A web note without text uses the page title as its text, or the URL if
                    // reading the title throws.
                    if (special_tab == "tabPage_URL" && text == "") {
                        try {
                            text = control_ie.ie_get_title();
                        }catch {
                            text = special_URL;
                        }
                        label1.Text = text;
                        show_tip();
                    }
                    int max = Form1.fit_text_W_limit;
                    string T = label1.Text;
                    // label1 is temporarily reduced to its first line plus LF so that
                    // PreferredWidth measures a single line. The full text is restored below.
                    Match M = Regex.Match (label1.Text,@"^(.*?)[\r]?\n");
                    if (M.Success) {
                        label1.Text = M.Groups[1].Value + "\n";
                    }else {
                        label1.Text += "\n";
                    }
                    // The width is the line width plus margins, clamped to the range
                    // 32..Form1.fit_text_W_limit. The height is one line plus margins, at least
                    // 16; for example, a line height of 12 with margin 2 gives Hi = 16.
                    Wi = Math.Min(Math.Max(32, label1.PreferredWidth + margin * 2), max);
                    Hi = Math.Max(16, (int)Math.Ceiling(label1.Font.GetHeight()) + margin * 2);
                    if (image_file != "") {
                        Wi = Math.Max(Wi, 32);
                    }
                    // 表示位置の聖域チェック
                    if (!check_bound(Xi, Yi, Wi, Hi)) {
                        // An off-screen icon rectangle is centred on the primary screen.
                        set_center_XYWH(true);
                    }
                    label1.Text = T;
                    string align = label1.TextAlign.ToString();
                    // Whatever the vertical alignment was, text is pinned to the top row and keeps
                    // its horizontal alignment.
                    label1.TextAlign = align.IndexOf("Left") >= 0 ? ContentAlignment.TopLeft : align.IndexOf("Center") >= 0 ? ContentAlignment.TopCenter : ContentAlignment.TopRight;
                }else {
                    // If the first toggle leaves icon mode, the normal position is taken from the
                    // icon position.
                    X = Xi;
                    Y = Yi;
                }
            }
            // The window is shrunk to 10x10, moved, and then sized, all while layouting is set, so
            // none of the intermediate bounds are stored.
            layouting = true;
            Width = 10;
            Height = 10;
            Left = icon_mode ? Xi : X;
            Top = icon_mode ? Yi : Y;
            Width = icon_mode ? Wi : W;
            Height = icon_mode ? Hi : H;
            label_icon.Visible = icon_mode;
            layouting = false;
            // The image and the web view are rebuilt because both depend on icon_mode.
            show_image();
            show_ie();
            this.changed_win++;
        }
        private void menuItem_new_Click(object sender, System.EventArgs e) {
            new_req = true;   // 引数付の event からは呼べないみたい・・・
        }
        private void menuItem_new_text_Click(object sender, System.EventArgs e) {
            new_text_req = true;
        }
        private void menuItem_new3_Click(object sender, System.EventArgs e) {
            this.Refresh();   // message box 描画乱れに対し、念のため・・・
            // Activates the window below this note before the modal capture dialog runs; this note
            // is activated again afterwards.
            prev_win_activate_for_capture();
            Form_ScreenCapture form_ScreenCapture = new Form_ScreenCapture();
            form_ScreenCapture.ShowDialog();
            form_ScreenCapture.BackgroundImage.Dispose();
            form_ScreenCapture.Dispose();
            Activate();
            // The request is raised only when Form1.cap_file does not hold the value canceled.
            if (Form1.cap_file != "canceled") {new3_req = true;}   // キャンセルしたら何もしない
        }
        private void menuItem_new3_screen1_Click(object sender, System.EventArgs e) {
            menuItem_new3_screenN_Click(1);
        }
        private void menuItem_new3_screen2_Click(object sender, System.EventArgs e) {
            menuItem_new3_screenN_Click(2);
        }
        /// <summary>
        /// Whole-screen capture without a dialog. The screen number 1 or 2 from the two menu items
        /// is passed to ScreenCapture, and a new note is requested afterwards in every case.
        /// </summary>
        private void menuItem_new3_screenN_Click(int mode) {
            this.Refresh();   // message box 描画乱れに対し、念のため・・・
            prev_win_activate_for_capture();
            Form_ScreenCapture form_ScreenCapture = new Form_ScreenCapture();
            form_ScreenCapture.ScreenCapture(mode);
            form_ScreenCapture.BackgroundImage.Dispose();
            form_ScreenCapture.Dispose();
            Activate();
            new3_req = true;
        }
        private void menuItem_new3_prev_win_Click(object sender, System.EventArgs e) {
            this.Refresh();   // message box 描画乱れに対し、念のため・・・
            this.new4_win_text  = prev_win_activate_for_capture();
            // Alt+PrintScreen is sent while the window found below is active, and new4_req is
            // raised together with that window's caption.
            System.Windows.Forms.SendKeys.SendWait("%{PRTSC}");
            Activate();
            new4_req = true;
        }

        private void menuItem_new4_Click(object sender, System.EventArgs e) {
            new4_req = true;
        }

        /// <summary>
        /// Walks the window z-order downward from this note, skipping invisible windows and any
        /// whose caption equals this form's Text. It brings the first other visible window to the
        /// foreground and returns its caption.
        /// </summary>
        private string prev_win_activate_for_capture(){
            // A 200-byte unmanaged buffer receives each caption, and it is freed once the walk
            // ends.
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(200);   // Pointer & Length allocate
            Byte[] caption_bytes = new byte[200];   // caption text byte情報域
            string caption = "";
            IntPtr hWnd = this.Handle;
            while (true) {
                // GW_HWNDNEXT returns the next window down in z-order; a zero handle ends the
                // walk.
                hWnd = GetWindow(hWnd, 2);   // GW_HWNDNEXT = 2
                if (hWnd == IntPtr.Zero) {break;}
                if (IsWindowVisible (hWnd)) {   // Visible なもの
                    int length = GetWindowText(hWnd, buffer, 200);
                    System.Runtime.InteropServices.Marshal.Copy(buffer, caption_bytes, 0 , length);
                    // Only the returned number of bytes is decoded, using the system default code
                    // page.
                    caption = System.Text.Encoding.Default.GetString(caption_bytes, 0, length);   // caption text
                    if (caption != this.Text) {break;}   // これ自身は無視
                }
            }
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            SetForegroundWindow(hWnd);
            return caption;
        }

        private void menuItem_new2_Click(object sender, System.EventArgs e) {
            new2_req = true;   // 引数付の event からは呼べないみたい・・・
        }
        private void menuItem_copy_Click(object sender, System.EventArgs e) {
            copy_req = true;
        }
        /// <summary>
        /// Copies geometry, text, appearance and every setting from src. It is used when creating a
        /// note from the model and when duplicating a note.
        /// </summary>
        public void same_win_0(Form2 src) {   // 引数の Form2 と同じ状態にする。新規作成と複製作成で使用
            W  = src .W ;
            Wi = src .Wi ;
            H  = src .H ;
            Hi = src .Hi ;
            X  = src .X ;
            Y  = src .Y ;
            Xi = src .Xi ;
            Yi = src .Yi ;
            // While src is blinking, its Opacity is mid-cycle, so the steady opacity2 is copied
            // instead.
            this .Opacity = (src.blink_mode == 0 ? src.Opacity : src.opacity2);
            this .TopMost = src .TopMost ;
            margin = src .margin ;
            hide_start = src .hide_start ;
            fit_text = src .fit_text ;
            icon_mode = src .icon_mode ;
            icon_done = src .icon_done ;
            icon_img_hide = src .icon_img_hide ;
            group_name = src .group_name ;
            text = src .text ;
            label1 .TextAlign = src .label1 .TextAlign ;
            label1 .Font = src .label1 .Font ;
            label1 .ForeColor = src .label1 .ForeColor ;
            label1 .BackColor = src .label1 .BackColor ;
            label1 .ImageAlign = src .label1 .ImageAlign ;
            image_file = src .image_file ;
            image_dst = src .image_dst ;
            image_save = src .image_save ;
            image_interval = src .image_interval ;
            image_mag = src .image_mag ;
            app = src .app ;
            app_arg = src .app_arg ;
            blink_mode = src.blink_mode;
            date_create = src.date_create;
            date_write = src.date_write;
            date_delete = src.date_delete;
            special_tab = src.special_tab;
            special_tokei = src.special_tokei;
            special_cpu = src.special_cpu;
            special_memory = src.special_memory;
            special_HDD = src.special_HDD;
            special_net = src.special_net;
            special_URL = src.special_URL;
            special_URL_interval = src.special_URL_interval;
            special_URL_X = src.special_URL_X;
            special_URL_Y = src.special_URL_Y;
            special_URL_W = src.special_URL_W;
            special_URL_bottom = src.special_URL_bottom;
            special_view = src.special_view;
            timer_enable = src.timer_enable;
            timer_date_tab = src.timer_date_tab;
            timer_date_date = src.timer_date_date;
            timer_date_day = src.timer_date_day;
            timer_date_sunday = src.timer_date_sunday;
            timer_date_monday = src.timer_date_monday;
            timer_date_tuesday = src.timer_date_tuesday;
            timer_date_wednesday = src.timer_date_wednesday;
            timer_date_thursday = src.timer_date_thursday;
            timer_date_friday = src.timer_date_friday;
            timer_date_saturday = src.timer_date_saturday;
            timer_time_tab = src.timer_time_tab;
            timer_time_H = src.timer_time_H;
            timer_time_M = src.timer_time_M;
            timer_time_I = src.timer_time_I;
            timer_time_base = src.timer_time_base;
        }
        /// <summary>
        /// Copies only size and appearance from src. Position, text, image, app and timer settings
        /// stay as they are.
        /// </summary>
        public void same_win_1(Form2 src) {   // 引数の Form2 と同じ書式にする「表示位置XY は継承しない」
            W  = src .W ;
            Wi = src .Wi ;
            H  = src .H ;
            Hi = src .Hi ;
            this .Opacity = (src.blink_mode == 0 ? src.Opacity : src.opacity2);
            this .TopMost = src .TopMost ;
            margin = src .margin ;
            fit_text = src .fit_text ;
            label1 .TextAlign = src .label1 .TextAlign ;
            label1 .Font = src .label1 .Font ;
            label1 .ForeColor = src .label1 .ForeColor ;
            label1 .BackColor = src .label1 .BackColor ;
            label1 .ImageAlign = src .label1 .ImageAlign ;
            blink_mode = src.blink_mode;
        }
        private void menuItem_app_start_Click(object sender, System.EventArgs e) {
            app_exe();
        }
        private void label1_DoubleClick(object sender, System.EventArgs e) {
            // Any drag started by the presses of the double click is ended before the app runs.
            xMouseUp(null,null);
            app_exe();
        }

        public void app_exe() {
            if (app == "") {
                menuItem_icon.PerformClick();
                return;
            }

            if (app.IndexOf ("?") == 0) {   // 「？」始まりの場合は、小窓プロジェクトの内蔵コマンド扱い
                // ?showhide toggles the group named by app_arg. ?script starts script_exe on a
                // worker thread with a monitor window, and does nothing if that monitor is still
                // open.
                if (app .ToLower () == "?showhide") {
                    cmd_show_hide (0);
                    return;
                }else if (app.ToLower() == "?script"){
                    if(form_monitor == null || form_monitor.IsDisposed){
                       form_monitor = new Form6();
                       form_monitor.Text = Form1.startup_busy ? "スタートアップ - 小窓プロジェクト" : "スクリプト - 小窓プロジェクト" ;
                       form_monitor.StartPosition = FormStartPosition.CenterScreen;
                       form_monitor.textBox1.Text = "";
                       form_monitor.textBox1.ScrollBars = ScrollBars.Vertical;
                       form_monitor.pictureBox1 .Hide();
                       // close_inhibit is set so that the monitor stays open until script_exe
                       // clears it at the end.
                       form_monitor.close_inhibit = true;
                       form_monitor.Width += 160 ;
                       form_monitor.Height += 80 ;
                       form_monitor.Show();
                       script_end = false;
                       Thread T = new Thread(new ThreadStart(script_exe));
                       T.Start();
                       return;
                    }
                }else {
                    MessageBox.Show ("登録されたアプリは、未定義の内蔵コマンドです！\n\n" + app + "\n" + app_arg
                                , "小窓プロジェクト"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning);
                    return;
                }
            }else if (app.IndexOf("http://") == 0) {
                try {
                    Process.Start ("iexplore.exe" , app );
                }catch {}
            }else {
                try {
                    Process P = new Process();
                    // app may be quoted and may contain * in its file part, which is resolved to
                    // the newest matching file; app_arg goes through the same resolution. The
                    // working directory is app's folder, so a bare file name without a folder
                    // gives an empty directory, fails Directory.Exists and shows the invalid-app
                    // warning.
                    P.StartInfo.FileName = get_newest_file_name(cut_quotation(app));
                    P.StartInfo.Arguments = get_newest_file_name(app_arg);
                    P.StartInfo.WorkingDirectory = str_get_path_name(cut_quotation(app));
                    if(File.Exists(P.StartInfo.FileName) && Directory.Exists(P.StartInfo.WorkingDirectory)){
                        Cursor SavedCursor = this.Cursor;
                        this.Cursor = Cursors.AppStarting;
                        P.Start();

                        // 起動したプロセスのメッセージ処理が落ち着くまで待ってやる「プロセスの入力アイドル状態になるまで待機する」
                        // メッセージループの無いアプリ（コンソール等）は待てないので、待たない
                        try {
                            // WaitForInputIdle throws for processes without a message loop, and
                            // that case is ignored.
                            P.WaitForInputIdle();
                        }catch {}

                        this.Cursor = SavedCursor;
                        
                    }else{
                        MessageBox.Show ("アプリの指定が、不正です！　　\n\n" + app + "\n" + app_arg
                                    , "小窓プロジェクト"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Warning);
                    }
                }catch {
                    MessageBox .Show ("登録されたアプリを、起動できません！\n\n" + app + "\n" + app_arg
                                , "小窓プロジェクト"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Strips one pair of surrounding double quotes, for example around C:\a b\x.exe. Anything
        /// else is returned unchanged.
        /// </summary>
        private string cut_quotation(string str){   // 両端に " . " が付いていたら取る
            Match M = Regex.Match(str, "^\"(.+)\"$");
            if (!M.Success) {return str;}
            return M.Groups[1].Value;
        }

        /// <summary>
        /// Resolves a * in the file part to the most recently written matching file in that folder.
        /// Example: C:\logs\app*.txt becomes the pattern ^app.*\.txt$, and the result is C:\logs\
        /// plus the newest match. Input without * is returned as given; with no match only the
        /// folder is returned, and on an I/O error the original pattern is returned.
        /// </summary>
        private string get_newest_file_name(string str){   // 指定されたフォルダー内で、指定条件に合致する最新の file 名を返す。指定なしなら入力のまま
            Match M1 = Regex.Match(str, @"(.+[\\/])(.*)");
            string PathN = M1.Success ? M1.Groups[1].Value : "";
            string FileN = M1.Success ? M1.Groups[2].Value : str;
            if(FileN.IndexOf("*")==-1){return str;}
            string VA = FileN.Replace(".", @"\.");
            VA = VA.Replace("*", ".*");
            VA = "^" + VA + "$";
            string Wret = "";
            DateTime D = DateTime.MinValue;
            try{
                DirectoryInfo cDirInf = new DirectoryInfo(PathN);
                foreach (FileInfo cFileInf in cDirInf.GetFiles()) {
                    if (Regex.Match(cFileInf.Name, VA).Success && D < cFileInf.LastWriteTime) {
                        D = cFileInf.LastWriteTime;
                        Wret = cFileInf.Name;
                    }
                }
                FileN = Wret;
            }catch{}
            return PathN + FileN;
        }

        /// <summary>
        /// Greedy match up to the last \ or /. For example, C:\a\b.exe gives C:\a\, and a string
        /// without a separator gives an empty string.
        /// </summary>
        private string str_get_path_name(string str){   // FileName を含んだ Path から、path部のみを抽出
            Match M = Regex.Match(str, @"(.+[\\/]).*");
            if(!M.Success){return "";}
            return M.Groups[1].Value;
        }
        /// <summary>
        /// Toggles or reports the visibility of the other notes whose group_name equals this note's
        /// app_arg. F starts out true when any of them is visible.
        /// </summary>
        public void cmd_show_hide (int mode) {
            bool F = false;
            foreach (Form2 x in Form1.form2s.OwnedForms) {
                if (x.group_name == app_arg && x.Visible && x != this) {
                    F = true;
                    break;   // while >>>>>
                }
            }
            // Mode 0 hides every group member when any is visible and otherwise shows them all,
            // recording the state in hide_mode. Mode 1 only refreshes the marker and inverts F, so
            // that in both modes F means the group is now hidden.
            if (mode == 0) {
                foreach (Form2 x in Form1.form2s.OwnedForms) {
                    if (x.group_name == app_arg && x != this) {
                        x.hide_mode = F;
                        x.Visible = !F;
                    }
                }
            }else{
                F = !F;
            }
            // The marker ◆ (group hidden) or ◇ (group shown) replaces any marker already at the
            // start of the label text.
            label1.Text = (F ? "◆ " : "◇ ") + Regex.Replace(label1.Text,@"^[◆◇] ","");
        }

        /// <summary>
        /// Sizes the window to the first text line, clamped to 10..Form1.fit_text_W_limit wide. It
        /// clears fit_text so that later text edits do not resize the window back.
        /// </summary>
        private void menuItem_fit_1line_Click(object sender, System.EventArgs e) {
            int max = Form1.fit_text_W_limit;
            string T = label1.Text;
            Match M = Regex.Match(label1.Text,@"^(.*?)[\r]?\n");
            if (M.Success) {
                label1.Text = M.Groups[1].Value + "\n";
            }else {
                label1.Text += "\n";
            }
            this.Width = Math.Min(Math.Max(10,label1.PreferredWidth + margin * 2),max);
            this.Height = Math.Max(10,(int)Math.Ceiling(label1.Font.GetHeight()) + margin * 2);
            label1.Text = T;
            string align = label1.TextAlign.ToString();
            label1.TextAlign = align.IndexOf("Left") >= 0 ? ContentAlignment.TopLeft : align.IndexOf("Center") >= 0 ? ContentAlignment.TopCenter : ContentAlignment.TopRight;
            fit_text = false;
            changed_win++;
        }

        private void menuItem_fit_text_Click(object sender, System.EventArgs e) {
            fit_text_win (0);
            changed_win++;
        }

        /// <summary>
        /// Measures every text line with label1 and sizes the window to the widest line (up to
        /// Form1.fit_text_W_limit) and the summed wrapped height (up to Form1.fit_text_H_limit),
        /// plus margins. Mode 0, or any call outside icon mode, resizes the window; mode 1 in icon
        /// mode stores the result in W/H for the normal layout instead.
        /// </summary>
        public void fit_text_win(int mode) {
            int Wmax = 0;
            int Hmax = 0;
            int ix = 0;
            string textS = label1.Text;
			int max_W = Form1.fit_text_W_limit;
			int max_H = Form1.fit_text_H_limit;
            foreach (string s in textS.Split('\n')) {
                // For a ?showhide note, the first line is measured with the ◇ marker that
                // cmd_show_hide prepends.
                label1.Text = (ix == 0 && app.ToLower() == "?showhide") ? "◇ " + s + "\n" : s + "\n";
                int i = label1.PreferredWidth;
                // If the label reports no width, the width is estimated as half the line height
                // per Shift_JIS byte.
                if (i <= 0) {
                    i = (int)Math.Ceiling(label1.Font.GetHeight()) * encoding.GetByteCount(s) / 2;
                }
                Wmax = Math.Max(Wmax,i);
                // Each line adds one line height per wrapped row, with rows = ceil(width / max_W ×
                // 1.05). Example: a max_W of 600 and a 900-pixel line give ceil(1.575) = 2 rows.
                Hmax += (int)Math.Ceiling(label1.Font.GetHeight()) * (int)Math.Ceiling((double)i / max_W * 1.05);     // 比率は Win2K/XP で、1.05-1.15 ぐらいの必要有？ (font 依存)
                ix++;
            }
            Wmax = Math.Min(Wmax,max_W);
            Hmax = Math.Min(Hmax,max_H);
            label1.Text = textS;
            int W2 = Math.Max(10, Wmax + margin * 2);
            int H2 = Math.Max(10, Hmax + margin * 2);
            if (mode == 0 || !icon_mode) {
                Width  = W2;
                Height = H2;
            }else {
                W = W2;
                H = H2;
            }
            string align = label1.TextAlign.ToString();
            label1.TextAlign = align.IndexOf("Left") >= 0 ? ContentAlignment.TopLeft:align.IndexOf("Center")>=0 ? ContentAlignment.TopCenter :ContentAlignment.TopRight;
        }

        private void menuItem_fit_Click(object sender, System.EventArgs e) {
            fit_image();
            changed_win++;
        }
        /// <summary>
        /// Sizes the window to the displayed, already scaled image plus margins and centres the
        /// image. When there is no image, the exception is swallowed.
        /// </summary>
        private void fit_image() {
            try {
                this.Width = label1.Image.Width + margin * 2;
                this.Height = label1.Image.Height + margin * 2;
                label1.ImageAlign = ContentAlignment.MiddleCenter;
            }catch{}
        }

        private void menuItem_fit_inv_Click(object sender, System.EventArgs e) {
            fit_image_inv();
            changed_win++;
        }
        /// <summary>
        /// Chooses image_mag so that the image fits inside the window. label1.Image is bm2, already
        /// scaled to image_mag percent, so multiplying the fit ratio by image_mag gives a
        /// percentage of the original. Example: an inner area of 200x150 and a bm2 of 400x300 at
        /// 100% give 50 on both axes; when the axes differ, the smaller value wins.
        /// </summary>
        private void fit_image_inv() {
            try {
                float mx = (float)(this.Width - margin * 2) / label1.Image.Width * image_mag;
                float my = (float)(this.Height - margin * 2) / label1.Image.Height * image_mag;
                image_mag = (int)Math.Min(mx, my);
            }catch{}
            show_image();
        }
        
        private void menuItem_set_model_Click(object sender, System.EventArgs e) {
            // The note blinks while the confirmation box is open.
            form2_blink_start();
            if ( MessageBox.Show ("この小窓を 新規作成の 「雛形」 にしますか？　",
                                    "小窓プロジェクト",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes) {
                set_model_req = true;
            }
            form2_blink_stop();
        }
        private void menuItem_text_disp_Click(object sender, System.EventArgs e) {
            form6 = new Form6() ;
            form6.form2 = this;
            form6.edit_mode = true;
            form6.textBox1.Text = this.text;
            form6.textBox1.ReadOnly = false;
            // The text window opens on the side of the note with more room: to the right when the
            // note is in the left half of the primary screen, and top-aligned with it when the
            // note is in the upper half.
            form6.Top = base.Top < Screen.PrimaryScreen.WorkingArea.Height / 2 ? base.Top : base.Top + base.Height - form6.Height;
            form6.Left = base.Left < Screen.PrimaryScreen.WorkingArea.Width / 2 ? base.Left + base.Width : base.Left - form6.Width;
            form6.Show() ;
        }

        private void menuItem_text_send_Click(object sender, System.EventArgs e) {
            Form_SendMail form = new Form_SendMail();
            // The mail subject is the first line, or the whole text when it has no line break.
            Match M = Regex.Match(this.text, @"^(.*?)[\r]?\n");
            form.textBox_subject.Text =  M.Success ? M.Groups[1].Value : this.text;
            form.textBox_body.Text = this.text;
            form.Show();
            form.focus_ini();
        }

        private void menuItem_text2clip_Click(object sender, System.EventArgs e) {
            try {
                // Passing false means the data is not kept on the clipboard after the application
                // exits. Errors are ignored.
                Clipboard.SetDataObject(this.text,false);
                MessageBox.Show ("[ 文書→クリップボード ] を実行しました。  " , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }catch{}
        }

        private void menuItem_image2clip_Click(object sender, System.EventArgs e) {
            try {
                Clipboard.SetDataObject(this.label1.Image,false);
                MessageBox.Show ("[ 画像→クリップボード ] を実行しました。  " , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }catch{}
        }

        private void menuItem_clip2text_Click(object sender, System.EventArgs e) {
            // Replaces the note text with clipboard text after confirmation, with No as the
            // default button, then refits like text_edited.
            if (MessageBox.Show ("[ クリップボード→文書 ]　　　　\nを実行しますか？" , "小窓プロジェクト" , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData.GetDataPresent(DataFormats.Text)) {
                    this.text = (string)iData.GetData(DataFormats.Text);
                    show_text();
                    show_tip();
                    if (this.fit_text && is_text_only_label()) {
                        fit_text_win (1);
                    }
                    this.changed_win++;
                }else {   // テキスト以外は非対応
                    MessageBox.Show ("クリップボードの内容が、テキストではありません！" , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Called after the text has been edited elsewhere. It rebuilds the label and the tooltip,
        /// refits plain text notes and records a change.
        /// </summary>
        public void text_edited() {
            show_text();
            show_tip();
            if (this.fit_text && is_text_only_label()) {
                fit_text_win (1);
            }
            this.changed_win++;
        }

        /// <summary>
        /// Plain text notes are those without an image whose tab is either normal or view; only
        /// these are fitted automatically.
        /// </summary>
        private bool is_text_only_label() {
            return (image_file == "" && (special_tab == "" || special_tab == "tabPage_view"));
        }

        /// <summary>
        /// Sets up a note from Form1.form2_model with the given text and stamps both dates. It
        /// starts as a 10x10 window at the centre of the screen, fits to the text when fit_text is
        /// on, and centres the result.
        /// </summary>
        public void text_created(string text2) {
                this.same_win_0(Form1.form2_model);
                this.text = text2;
                date_create = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                this.date_write = date_create;
                this.X = ( Screen.PrimaryScreen.WorkingArea.Width - 10 ) / 2;
                this.Y = ( Screen.PrimaryScreen.WorkingArea.Height - 10 ) / 2;
                this.W = 10;
                this.H = 10;
                this.Show();
                if (this.fit_text) {
                    fit_text_win (1);
                }
                set_center_this();
        }

        private void menuItem_image_save_Click(object sender, System.EventArgs e) {
            // Forces a save of the downloaded image on this reload. show_image2 reports the
            // outcome and clears the flag.
            menu_image_save = true;
            show_image();
        }
        private void menuItem_image_change_Click(object sender, System.EventArgs e) {
            // The first use picks a local file, displays it once and restores image_file, leaving
            // the stored setting untouched. Because the picked path does not start with http,
            // show_image2 runs synchronously before the restore.
            if (!menuItem_image_change.Checked) {   // 画像「一時」差替え開始
                try{
                    openFileDialog1.InitialDirectory = image_file.Substring(0, image_file.LastIndexOf("\\"));
                }catch {}

                if(openFileDialog1.ShowDialog() == DialogResult.OK) {
                    string BakF = image_file;
                    image_file = openFileDialog1.FileName;
                    show_image();
                    image_file = BakF;
                    // While checked, show_image returns immediately, so interval reloads do not
                    // replace the temporary image; the second use clears it and reloads the real
                    // image.
                    menuItem_image_change.Checked = true;   // menuItem_image_reload は disable にする
                    return;
                }
            }else {   // 画像「一時」差替え終了
                menuItem_image_change.Checked = false;
                show_image();
            }
        }
        /// <summary>
        /// Reloads the image, then reports the outcome from a worker thread that waits up to 3
        /// seconds (30 × 100 ms) for image_busy to clear.
        /// </summary>
        private void menuItem_image_reload_Click(object sender, System.EventArgs e) {
            show_image();
            Thread T = new Thread(new ThreadStart(menuItem_image_reload_Click2));
            T.Start();
        }

        private void menuItem_image_reload_Click2 () {
            for (int I = 30 ; I > 0 ; I--) {
                if (!image_busy) {break;}
                Thread.Sleep (100 );
            }
            if (image_busy) {
                MessageBox.Show ("画像を、再表示中です。" , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }else if (label1.Image != null) {
                MessageBox.Show ("画像を、再表示しました。" , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }else {
                MessageBox.Show ("画像の再表示に、失敗しました！" , "小窓プロジェクト" , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            menuItem_image_change.Checked = false;   // 外しておく・・・
        }

        private void menuItem_ie_reload_Click(object sender, System.EventArgs e) {
            control_ie.ie_reload();
        }
        private void menuItem_del_Click(object sender, System.EventArgs e) {
            del_req = true;
        }
        /// <summary>
        /// Hides or shows only this note, then refreshes the marker of every ?showhide note with
        /// mode 1.
        /// </summary>
        private void menuItem_a_hide_Click(object sender, System.EventArgs e) {
            this.hide_mode = !this.hide_mode;
            base.Visible = !this.hide_mode;
            // 「？showhide_」等の小窓も連動させる
            foreach (Form2 x in Form1.form2s.OwnedForms) {
                if (x.app.ToLower() == "?showhide") {
                    x.cmd_show_hide (1);
                }
            }
        }
        /// <summary>
        /// Asks for confirmation once for the note, and again for the captured file when the image
        /// lives under Form1.cap_dir. Both flags start false so that a No answer leaves no earlier
        /// request set.
        /// </summary>
        private void menuItem_erase_Click(object sender, System.EventArgs e) {
            erase_req = false;
            erase_req_cap_file = false;
            form2_blink_start();
            if (MessageBox.Show ("完全に消去しますか？", "小窓プロジェクト", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

                if (image_file.IndexOf(Form1.cap_dir + Path.DirectorySeparatorChar) == 0 && MessageBox.Show ("表示中の画像ファイルも消去しますか？　　\n\n　　" + Path.GetFileName(image_file), "小窓プロジェクト", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    erase_req_cap_file = true;
                }
                erase_req = true;
            }
            form2_blink_stop();
        }
        
        /// <summary>
        /// Saves the opacity and starts a thread that alternates between 0.5 and 1.0 opacity.
        /// </summary>
        private void form2_blink_start() {
            opacity_bak = this.Opacity;
            blink = new Thread(new ThreadStart(form2_blink));
            blink.Start();
        }
        
        /// <summary>
        /// Stops the blink thread, restores the saved opacity and shows the window.
        /// </summary>
        private void form2_blink_stop() {
            blink.Abort();
            this.Opacity = opacity_bak;
            this.Show();
        }
        
        /// <summary>
        /// Dim for 200 ms and full for 300 ms, repeated until the thread is aborted.
        /// </summary>
        private void form2_blink() {
            while(true){
                this.Opacity = 0.5;
                this.Refresh();
                Thread.Sleep(200);
                this.Opacity = 1.0;
                this.Refresh();
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Stores the web control's current offsets, width, bottom flag and URL in the note's
        /// fields.
        /// </summary>
        public void ie_mark() {
            special_URL_X = control_ie.get_X();
            special_URL_Y = control_ie.get_Y();
            special_URL_W = control_ie.get_W();
            special_URL_bottom = control_ie.get_bottom();
            special_URL = control_ie.get_URL();
        }

        public void ie_width() {
            special_URL_W =control_ie.get_W();
        }

        /// <summary>
        /// Reloads the image when it is due. The hourly keyword reloads during minute 00, at most
        /// once per hour, tracked by the hour string. Otherwise a count followed by 秒 or 分 gives
        /// the period in seconds or minutes, so 5分 gives 300 s; text without that pattern gives 0
        /// and no reload.
        /// </summary>
        public void image_interval_reload() {
            DateTime T = DateTime.Now;
            if (image_interval == "毎正時") {
                if (T.ToString("mm") == "00" && T.ToString("HH") != image_interval_last_time) {
                    show_image();
                    image_interval_last_time = T.ToString("HH");
                }
                return;
            }
            int N = 0;
            Match M = Regex.Match(image_interval,@"([0-9]+)([秒分])");
            if (M.Success) {
                N = int.Parse(M.Groups[1].Value);
                if (M.Groups[2].Value == "分") {
                    N *= 60;
                }
            }
            if (N == 0) {return;}
            if ((T - image_interval_time_prev).TotalSeconds >= N) {
                show_image();
                image_interval_time_prev = T;
            }
        }

        public void ie_interval_reload() {
            // Only web notes whose URL starts with http are reloaded. The timing rules match
            // image_interval_reload but use special_URL_interval and the ie_ markers.
            if (special_tab != "tabPage_URL" ) {return;}
            if (special_URL.IndexOf ("http") != 0) {return;}

            DateTime T = DateTime.Now;
            if (special_URL_interval == "毎正時") {
                if (T.ToString ("mm") == "00" && T.ToString ("HH") != ie_interval_last_time ) {
                    control_ie.ie_reload();
                    ie_interval_last_time = T.ToString ("HH");
                }
                return;
            }
            int N = 0;
            Match M = Regex.Match(special_URL_interval,@"([0-9]+)([秒分])");
            if (M.Success) {
                N = int.Parse(M.Groups[1].Value);
                if (M.Groups[2].Value == "分") {
                    N *= 60;
                }
            }
            if (N == 0) {return;}
            if ((T - ie_interval_time_prev).TotalSeconds >= N) {
                control_ie.ie_reload();
                ie_interval_time_prev = T;
            }
        }

        private void Form2_Move(object sender, System.EventArgs e) {
            // Keeps the active rectangle's stored position in step with the window, except while
            // layouting.
            if (layouting) {return;}
            if (icon_mode) {
                Xi = base.Left;
                Yi = base.Top;
            }else {
                X = base.Left;
                Y = base.Top;
            }
        }

        private void Form2_Resize(object sender, System.EventArgs e) {
            if (layouting) {return;}
            if (icon_mode) {
                Wi = base.Width;
                Hi = base.Height;
            }else {
                W = base.Width;
                H = base.Height;
            }
        }

        private void Form2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {   // for サイズ調整
            xMouseDown(sender,e,0,0);
        }
        private void Form2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseMove(sender,e,0,0);
        }
        private void Form2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseUp(sender,e);
        }
        private void label1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {   // for form 移動
            // Child controls pass their own Left and Top so that the shared handlers work in form
            // coordinates.
            xMouseDown(sender,e, label1.Left , label1.Top);
        }
        private void label1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseMove(sender,e, label1.Left , label1.Top);
            // A tooltip that was deferred is shown as soon as the cursor returns to Default.
            if (toolTip_show_pending && label1.Cursor == Cursors.Default) {
                toolTip_show();
            }
        }
        private void label1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseUp(sender,e);
        }
        private void label_grip_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {   // for form 移動
            xMouseDown(sender,e, label_grip.Left , label_grip.Top);
        }
        private void label_grip_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseMove(sender,e, label_grip.Left , label_grip.Top);
        }
        private void label_grip_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseUp(sender,e);
        }
        private void label_ie_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {   // for form 移動
            xMouseDown(sender,e, label_ie.Left , label_ie.Top);
        }
        private void label_ie_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseMove(sender,e, label_ie.Left , label_ie.Top);
        }
        private void label_ie_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            xMouseUp(sender,e);
        }

        private void Form2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            key_shift_on = false;
        }

        private void Form2_Deactivate(object sender, System.EventArgs e) {
            key_shift_on = false;
        }

        /// <summary>
        /// While dragging, the arrow keys move or resize by one pixel. mouse_X and mouse_Y shift
        /// the opposite way so that the next xMouseMove keeps the nudge; for example, Right while
        /// resizing adds 1 to Width and lowers mouse_X by 1, which keeps mouse_W + (nX - mouse_X)
        /// one pixel larger.
        /// </summary>
        private void Form2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            key_shift_on = (e.KeyCode == Keys.ShiftKey);
            if (form_resize_start) {
                if        (e.KeyCode == Keys.Left ) {Width  -= 1;mouse_X++;
                }else if (e.KeyCode == Keys.Right) {Width  += 1;mouse_X--;
                }else if (e.KeyCode == Keys.Up   ) {Height -= 1;mouse_Y++;
                }else if (e.KeyCode == Keys.Down ) {Height += 1;mouse_Y--;
                }
            }
            if (form_move_start) {
                if        (e.KeyCode == Keys.Left ) {Left -= 1;mouse_X++;
                }else if (e.KeyCode == Keys.Right) {Left += 1;mouse_X--;
                }else if (e.KeyCode == Keys.Up   ) {Top  -= 1;mouse_Y++;
                }else if (e.KeyCode == Keys.Down ) {Top  += 1;mouse_Y--;
                }
            }
        }

        /// <summary>
        /// A left press starts a move or a resize. Any button other than left or right pins the
        /// tooltip open instead.
        /// </summary>
        private void xMouseDown(object sender, MouseEventArgs e, int offset_X, int offset_Y) {
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right) {
                toolTip_show_by_menu = true;   // ToolTip常駐モード
                toolTip_show();
                return;
            }
            // A left or right press closes an unpinned tooltip.
            toolTip_hide();
            int nX = e.X + offset_X;
            int nY = e.Y + offset_Y;
            mouse_tX = nX;
            mouse_tY = nY;
            if (e.Button == MouseButtons.Left) {
                mouse_X = nX;
                mouse_Y = nY;
                mouse_W = Width;
                mouse_H = Height;
                // The edge flags set by the last hover in xMouseMove decide between resizing and
                // moving.
                if (form_resize_W || form_resize_H) {
                    form_resize_start = true;
                    form_size_old = Size;
                }else {
                    form_move_start = true;
                    form_location_old = Location;
                    Cursor = Cursors.Hand;
                }
                // For web notes, focus goes to the hidden textBox_focus, and xMouseUp later hands
                // focus back to the web control.
                if (textBox_focus.Visible) {   // IE 表示中は、label_ie のみ
                    textBox_focus.Focus();
                }
            }
        }

        /// <summary>
        /// During a resize, the size follows the pointer delta from the press. During a move, the
        /// window follows the pointer. Otherwise, hovering chooses the cursor and sets the edge
        /// flags.
        /// </summary>
        private void xMouseMove(object sender, MouseEventArgs e, int offset_X, int offset_Y) {
            int nX = e.X + offset_X;
            int nY = e.Y + offset_Y;
            if (form_resize_start) {
                if (form_resize_W) {
                    Width  = mouse_W + (nX - mouse_X);
                }
                if (form_resize_H) {
                    Height = mouse_H + (nY - mouse_Y);
                }
            }else if(form_move_start) {
                // mouse_X stays fixed because the pointer is measured relative to the window,
                // which moves along with it. With Form1.move_shift on, Shift must be held to move.
                if (!Form1.move_shift || key_shift_on) {
                    Left = Left + (nX - mouse_X);
                    Top  = Top  + (nY - mouse_Y);
                }
            }else {
                // Zones with grip 6 and a 200x100 window: the corner when nX > 194 and nY > 94,
                // the right edge when nX > 194 and nY > 82, and the bottom edge when nY > 94 and
                // nX > 182. Elsewhere both flags are cleared.
                if (nX > Width   - grip && nY > Height - grip) {
                    Cursor = Cursors.SizeNWSE;
                    form_resize_W = true;
                    form_resize_H = true;
                }else if (nX > Width   - grip && nY > Height - grip * 3) {
                    Cursor = Cursors.SizeWE;
                    form_resize_W = true;
                    form_resize_H = false;
                }else if (nY > Height - grip && nX > Width   - grip * 3) {
                    Cursor = Cursors.SizeNS;
                    form_resize_W = false;
                    form_resize_H = true;
                }else {
                    Cursor = Cursors.Default;
                    form_resize_W = false;
                    form_resize_H = false;
                }
            }
        }

        /// <summary>
        /// Ends a drag. A changed size clears fit_text, mirrors the new bounds into an open dialog
        /// and records the web width. A changed position is mirrored into the dialog as well. Only
        /// a real change bumps changed_win.
        /// </summary>
        private void xMouseUp(object sender, MouseEventArgs e) {
            if (form_resize_start) {
                if (base.Size != form_size_old) {
                    fit_text = false;
                    if (form3 != null && !form3.IsDisposed) {
                        form3.numericUpDown_W.Value = this.Width;
                        form3.numericUpDown_H.Value = this.Height;
                    }
                    if (control_ie != null && !control_ie.IsDisposed) {
                        special_URL_W = control_ie.get_W();
                    }
                    changed_win++;
                }
                form_resize_start = false;
                // Focus goes back to the web control, and any exception is ignored.
                try {
                    if (textBox_focus.Visible) {
                        control_ie.ie_focus();
                    }
                }catch {}   // application hangup 対策
            }
            if (form_move_start) {
                if (base.Location != form_location_old) {
                    changed_win++;
                    if (form3 != null && !form3.IsDisposed) {
                        form3.numericUpDown_X.Value = this.Left;
                        form3.numericUpDown_Y.Value = this.Top;
                    }
                }
                form_move_start = false;
                try {
                    if (textBox_focus.Visible) {
                        control_ie.ie_focus();
                    }
                }catch {}   // application hangup 対策
            }
            Cursor = Cursors.Default;
        }

        private void label1_MouseHover(object sender, EventArgs e) {
            // The first hover after the context menu closes is swallowed.
            if (mouse_leave_by_menu) {
                mouse_leave_by_menu = false;
                return;
            }
            toolTip_show();
        }

        private void label1_MouseLeave(object sender, EventArgs e) {
            int mx = Cursor.Position.X;
            int my = Cursor.Position.Y;
            // The flag is cleared only when the pointer is outside the form, not when it has
            // merely moved onto a child control.
            if (mx < this.Left || mx > this.Right || my < this.Top || my > this.Bottom) {
                mouse_leave_by_menu = false;
            }
            toolTip_hide();
        }

        /// <summary>
        /// Shows the Form7 popup with content chosen by disp_mode. An unpinned request while the
        /// cursor is a move or resize cursor is deferred through toolTip_show_pending. An existing
        /// popup is reused; when pinned, its navigation labels are shown for web content and the
        /// popup is activated.
        /// </summary>
        private void toolTip_show() {
            if (!toolTip_show_by_menu && label1.Cursor != Cursors.Default) {
                toolTip_show_pending = true;
                return;
            }
            toolTip_show_pending = false;
            if (form7 != null && !form7.IsDisposed) {
                if (toolTip_show_by_menu && disp_mode == "URL") {
                    form7.label_menu.Show();
                    form7.label_back.Show();
                    form7.label_forward.Show();
                    form7.label3.Show();
                    form7.label4.Show();
                }
                if (toolTip_show_by_menu) {form7.Activate();}   // "?script_"実行後に戻る場合、"?script_" 前景のままで、隠せなくなるのを回避
                return;
            }
            // A new popup is shown and immediately hidden before it is filled.
            form7 = new Form7();
            form7.form2 = this;
            form7.Show();
            form7.Hide();
            // Icon notes with an image show the image, icon web notes show the page, and
            // everything else shows toolTip_text.
            disp_mode = icon_mode && image_file != ""         ? "image"
                      : icon_mode && special_tab == "tabPage_URL" ? "URL"
                      : "text";
            if (disp_mode == "text") {
                form7.text_mode = true;
                form7.label1.Font = label1.Font;
                // The readout and view tabs get fixed fonts. The readout tabs are left-aligned and
                // the clock tab is centred.
                if (special_tab == "tabPage_tokei" || special_tab == "tabPage_cpu" || special_tab == "tabPage_memory" || special_tab == "tabPage_view") {
                    form7.label1.Font = new Font("ＭＳ ゴシック", label1.Font.Size, label1.Font.Unit);
                }else if (special_tab == "tabPage_HDD" || special_tab == "tabPage_net") {
                    form7.label1.Font = new Font("MS UI Gothic", label1.Font.Size, label1.Font.Unit);
                }
                string align = label1.TextAlign.ToString();
                form7.label1.TextAlign = align.IndexOf("Left") >= 0 ? ContentAlignment.TopLeft : align.IndexOf("Center") >= 0 ? ContentAlignment.TopCenter : ContentAlignment.TopRight;
                if (special_tab == "tabPage_cpu" || special_tab == "tabPage_memory" || special_tab == "tabPage_HDD" || special_tab == "tabPage_net" || special_tab == "tabPage_view") {
                    form7.label1.TextAlign = ContentAlignment.TopLeft;
                }else if (special_tab == "tabPage_tokei") {
                    form7.label1.TextAlign = ContentAlignment.TopCenter;
                }
                if (special_tab == "tabPage_tokei") {
                    // The clock tab shows the current date and time, and the CPU tab shows total,
                    // user and OS (total minus user) from V1 and V2.
                    toolTip_text = DateTime.Now.ToString("yyyy年M月d日(ddd)\nHH:mm:ss");
                }else if(special_tab == "tabPage_cpu"){
                    toolTip_text = "CPU使用率" + string.Format("{0, 3}",V1) + "%\r\n  USER  =" + string.Format("{0, 3}",V2) + "%\r\n  OS    =" + string.Format("{0, 3}",(V1 - V2)) + "%";
                }else if (special_tab == "tabPage_memory") {
                    // Bytes are divided by 1048576 to give MB; only total physical memory is
                    // rounded up.
                    const int coef1=1048576;
                    try{
                        toolTip_text = "表示形式  : " + special_memory
                            + "\r\n------------------------------------------"
                            + "\r\n物理メモリ:" + string.Format(" 合計 ={0, 4}MB,", Math.Ceiling((float)ms.dwTotalPhys / coef1))
                            + string.Format(" 空き ={0, 4}MB\r\n", ms.dwAvailPhys / coef1)
                            + "仮想メモリ:" + string.Format(" 合計 ={0, 4}MB,", ms.dwTotalPageFile / coef1)
                            + string.Format(" 空き ={0, 4}MB", ms.dwAvailPageFile / coef1);
                    }catch {
                        toolTip_text = "空きメモリ量";
                    }
                }else if (special_tab == "tabPage_HDD") {
                    // These fields throw while the counter has not been built yet, and the catch
                    // then shows the plain title.
                    try{
                        toolTip_text = "HDDアクセス表示内容\r\n  "
                                        + performanceCounter_HDD.CategoryName + "\r\n  "
                                        + special_HDD + "\r\n  "
                                        + performanceCounter_HDD.CounterName;
                    }catch {
                        toolTip_text = "HDDアクセス状況";
                    }
                }else if (special_tab == "tabPage_net") {
                    try{
                        toolTip_text = "ネットアクセス表示内容\r\n  "
                                        + performanceCounter_net.InstanceName + "\r\n  "
                                        + special_net;
                    }catch {
                        toolTip_text = "ネットアクセス状況";
                    }
                }
                // Mode 0 sizes the popup and also positions it beside the note.
                form7_size_adjust (0);
                form7.Show();
                form7.TopMost = false;
            }else if (disp_mode == "image") {
                try {
                    bm7a = new Bitmap(image_file);
                    // The image is loaded again from image_file and scaled by image_mag inside a
                    // 1-pixel border.
                    int w2 = bm7a.Width * image_mag / 100;
                    int h2 = bm7a.Height * image_mag / 100;
                    int margin = 1;
                    bm7b = new Bitmap(w2, h2);
                    form7.label1.Image = bm7b;
                    form7.Width = w2 + margin * 2;
                    form7.Height = h2 + margin * 2;
                    form7.label1.Left = margin;
                    form7.label1.Top = margin;
                    form7.label1.Width = w2;
                    form7.label1.Height = h2;
                    
                    set_form7_pos();
                    
                    Graphics g = Graphics.FromImage(bm7b);
                    g.DrawImage(bm7a, 0, 0, w2, h2);
                    g.Dispose();
                    
                    form7.label1.Text = "";
                    form7.label2.Hide();
                    form7.Show();
                    form7.TopMost = false;
                }catch {}
            }else if (disp_mode == "URL") {
                Cursor BakCsr = Cursor;
                Cursor = Cursors.AppStarting;
                try {
                    // The web popup takes the note's normal-mode size W and H, and hosts a second
                    // web control that uses the stored offsets.
                    form7.Width = W;
                    form7.Height = H;
                    set_form7_pos();
                    form7.label1.Hide();
                    form7.label2.Hide();
                    form7.label_menu.Top = form7.label_back.Top = form7.label_forward.Top = margin;
                    form7.label_menu.Visible = toolTip_show_by_menu;
                    form7.label_back.Visible = toolTip_show_by_menu;
                    form7.label_forward.Visible = toolTip_show_by_menu;
                    form7.label3.BackColor = form7.label4.BackColor = this.BackColor;
                    form7.label3.Visible = toolTip_show_by_menu;
                    form7.label4.Visible = toolTip_show_by_menu;
                    form7.BackColor = this.BackColor;
                    control_ie2 = new UserControl1();
                    form7.Controls.Add(control_ie2);
                    control_ie2.SendToBack();
                    control_ie2.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
                    control_ie2.margin = margin;
                    control_ie2.set_X = special_URL_X;
                    control_ie2.set_Y = special_URL_Y;
                    control_ie2.set_W = special_URL_W;
                    control_ie2.set_bottom = special_URL_bottom;
                    control_ie2.set_URL = special_URL;
                    control_ie2.disp_ini();
                    control_ie2.navi();
                    // On a navigation error, the second control is disposed and an error message
                    // fills the popup.
                    if (control_ie2.error_navi) {
                        control_ie2.Dispose();
                        form7.label2.Width = form7.Width - margin * 2;
                        form7.label2.Height = form7.Height - margin * 2;
                        form7.label2.Left = margin;
                        form7.label2.Top = margin;
                        form7.label2.Font = new Font("ＭＳ ゴシック", 11, label1.Font.Unit);
                        form7.label2.Text = ">>>  WebBrowser Error !!  <<<\n\nページを表示できません。\n\n指定したURLが正しくない可能性があります。";
                        form7.label2.TextAlign = ContentAlignment.MiddleCenter;
                        form7.label2.Show();
                        form7.label2.BackColor = Color.FromArgb(248, 248, 248);
                    }
                    form7.Show();
                    form7.TopMost = false;
                }catch {}
                Cursor = BakCsr;
            }
            // setting_end is raised after every branch, including failed ones.
            form7.setting_end = true;
        }

        /// <summary>
        /// Sizes the text popup to toolTip_text and, in mode 0, places it beside the note. It is
        /// kept at least space pixels from the top and bottom of the primary working area.
        /// </summary>
        public void form7_size_adjust(int mode) {   // mode=0...小窓の横に表示位置も調整 / mode=1...サイズのみ調整
            int Wmax = 0;
            int Hmax = 0;
            const int margin = 1;
            const int space = 10;
            int screenW = Screen.PrimaryScreen.WorkingArea.Width;
            int screenH = Screen.PrimaryScreen.WorkingArea.Height;
            int max_W = screenW - space * 2;
            if (mode == 0) {
                // In mode 0 the width is capped by the room on the chosen side, then at half the
                // screen. Example: a screen width of 1920 and a note Right of 400 give 1920 - (400
                // + 2 + 4) = 1514, capped to 960.
                max_W = base.Left < screenW / 2 ? screenW - (base.Right + 2 + (margin + 1) * 2) : base.Left - (2 + (margin + 1) * 2);
                max_W = Math.Min(max_W, screenW/2);
            }
            int line_char_max = 0;
            foreach (string toolTip_line in toolTip_text.Split('\n')) {
                // line_char_max records the longest line in Shift_JIS bytes for Form7.
                line_char_max = Math.Max(line_char_max,encoding.GetByteCount (toolTip_line.Replace ("\r","")));
                form7.label1 .Text = toolTip_line + "\n";
                int i = form7.label1.PreferredWidth;
                if (i <= 0) {
                    i = (int)Math.Ceiling(form7.label1.Font.GetHeight()) * encoding.GetByteCount(toolTip_line) / 2;
                }
                Wmax = Math.Max(Wmax, i);
                // Uses the same wrap estimate as fit_text_win: one line height per ceil(width /
                // max_W × 1.05) rows.
                Hmax += (int)Math.Ceiling(form7.label1.Font.GetHeight()) * (int)Math.Ceiling((double)i / max_W * 1.05);
            }
            
            form7.line_char_max = line_char_max;

            Wmax = Math.Min(Wmax, max_W);
            Graphics G = form7.label1.CreateGraphics();   // 表示文字列の描画サイズを見る
            SizeF SizeV = G.MeasureString(toolTip_text, form7.label1.Font, max_W);
            G.Dispose();
            // The estimate is capped by the height MeasureString reports for the whole text at
            // max_W, and then by the screen height.
            Hmax = Math.Min(Hmax, (int)Math.Ceiling(SizeV.Height));
            Hmax = Math.Min(Hmax, screenH - (margin + 1) * 2 - space * 2);
            form7.Width = Wmax + (margin + 1) * 2;
            form7.Height = Hmax + (margin + 1) * 2;
            form7.label1.Text = toolTip_text;
            form7.label1.Left = margin + 1;
            form7.label1.Top = margin + 1;
            form7.label1.Width = Wmax;
            form7.label1.Height = Hmax;
            form7.label2.Text = "";
            form7.label2.Left = margin;
            form7.label2.Top = margin;
            form7.label2.Width = Wmax + margin * 2;
            form7.label2.Height = Hmax + margin * 2;
            if (mode == 0) {
                // The popup goes right of the note when the note is in the left half, otherwise
                // left of it. Its top edge is aligned with the note in the upper half, and its
                // bottom edge otherwise.
                form7.Left = base.Left < screenW / 2 ? base.Right + 2 : base.Left - form7.Width - 2;
                form7.Top = base.Top < screenH / 2 ? base.Top : base.Bottom - form7.Height;
            }
            if (form7.Bottom > screenH - space) {
                form7.Top = screenH - space - form7.Height;
            }
            if(form7.Top < space) {
                form7.Top = space;
            }
        }

        /// <summary>
        /// Positions the image or web popup. If a rectangle of the popup's size at the normal
        /// position X/Y would not overlap the icon rectangle, the popup goes there; otherwise it
        /// goes beside the note.
        /// </summary>
        private void set_form7_pos() {   // 表示位置の調整
            bool flag_x = (Xi < X ? Xi + Wi > X : X + form7.Width > Xi);
            bool flag_y = (Yi < Y ? Yi + Hi > Y : Y + form7.Height > Yi);
            if (!flag_x || !flag_y) {
                form7.Left = X;
                form7.Top = Y;
                return;
            }
            form7.Left = base.Left < Screen.PrimaryScreen.WorkingArea.Width / 2 ? base.Right + 2 : base.Left - form7.Width - 2;
            form7.Top = base.Top < Screen.PrimaryScreen.WorkingArea.Height / 2 ? base.Top : base.Bottom - form7.Height;
            // A popup that would run past the bottom of the primary working area is moved to the
            // top.
            if (form7.Top + form7.Height > Screen.PrimaryScreen.WorkingArea.Height) {
                form7.Top = 0;
            }
            if (form7.Top < 0) {
                form7.Top = 0;
            }
        }

        /// <summary>
        /// Closes an unpinned popup and frees its image bitmaps; a pinned popup stays open.
        /// </summary>
        private void toolTip_hide() {
            if (toolTip_show_by_menu) {return;}
            if (form7 != null && !form7.IsDisposed) {
                form7.Close();
                form7 = null;
                if (bm7a != null) {
                    bm7a.Dispose();
                    bm7a = null;
                }
                if (bm7b != null) {
                    bm7b.Dispose();
                    bm7b = null;
                }
            }
        }

        private void Form2_VisibleChanged(object sender, System.EventArgs e) {
            // The web control receives navi_blank when the note is hidden and navi when it is
            // shown again.
            if (control_ie != null && !control_ie.IsDisposed) {
                if (!Visible) {
                    control_ie.navi_blank();
                }else {
                    control_ie.navi();
                }
            }
        }

        private void menuItem_arrange_Click(object sender, System.EventArgs e) {
            // Like the handlers that follow, this only raises a static request flag on Form1.
            Form1.req_arrange = true;
        }

        private void menuItem_hide_Click(object sender, System.EventArgs e) {
            Form1.req_hide = true;
        }

        private void menuItem_disclose_Click(object sender, System.EventArgs e) {
            Form1.req_disclose = true;
        }

        private void menuItem_recycle_Click(object sender, System.EventArgs e) {
            Form1.req_recycle = true;
        }

        private void menuItem_watch_Click(object sender, System.EventArgs e) {
            Form1.req_watch = true;
        }

        private void menuItem_load_Click(object sender, System.EventArgs e) {
            Form1.req_load = true;
        }

        private void menuItem_save_Click(object sender, System.EventArgs e) {
            Form1.req_save = true;
        }

        private void menuItem_manual_Click(object sender, System.EventArgs e) {
            Form1.req_manual = true;
        }

        private void menuItem_ver_Click(object sender, System.EventArgs e) {
            Form1.req_ver = true;
        }

        private void menuItem_exit_Click(object sender, System.EventArgs e) {
            Form1.req_exit = true;
        }

        private void label1_MouseEnter(object sender, System.EventArgs e) {
            toolTip_show_pending = false;
        }
        private void label_grip_MouseEnter(object sender, System.EventArgs e) {
        }
        private void label_ie_MouseEnter(object sender, System.EventArgs e) {
        }

        private void Form2_MouseEnter(object sender, System.EventArgs e) {
        }

        private void menuItem_move_shift_Click(object sender, System.EventArgs e) {
            // Toggles the global Shift-to-move rule and records a change.
            Form1.move_shift = ! Form1.move_shift ;
            menuItem_move_shift.Checked = Form1.move_shift;
            changed_win++;
        }

        /// <summary>
        /// In icon mode the image is stretched to label1, so a resize must redraw it. Each event
        /// aborts the pending delayed redraw and starts a new one 300 ms later, so the final size
        /// is drawn; in the meantime an immediate redraw runs at most once every 0.5 s.
        /// </summary>
        private void label1_Resize(object sender, System.EventArgs e) {
            if (image_file == "") {return;}
            if (!icon_mode) {return;}
            try {   // 連続した Resize では最後の結果だけを遅延表示する
                thread_label1_Resize.Abort();
            }catch{}
            thread_label1_Resize = new Thread(new ThreadStart(last_show_image));
            thread_label1_Resize.Start();
            if ((DateTime.Now - show_image_time).TotalSeconds > 0.5) {
                show_image_time = DateTime.Now;
                show_image();
            }
        }
        // Resize 中は、時間差をつけつつ、最後の結果を表示する
        private void last_show_image() {
            Thread.Sleep(300);
            show_image();
        }

        private void menuItem_blink_no_Click(object sender, System.EventArgs e) {
            blink_mode = 0;
            blink_menu_check();
            changed_win++;
        }

        private void menuItem_blink_slow_Click(object sender, System.EventArgs e) {
            blink_mode = 1;
            blink_menu_check();
            changed_win++;
        }

        private void menuItem_blink_fast_Click(object sender, System.EventArgs e) {
            blink_mode = 2;
            blink_menu_check();
            changed_win++;
        }

        /// <summary>
        /// Syncs the three blink menu checks. A non-zero mode starts a 100 ms timer once and stores
        /// the steady opacity; mode zero disposes the timer and restores that opacity.
        /// </summary>
        private void blink_menu_check() {
            menuItem_blink_no.Checked = (blink_mode == 0);
            menuItem_blink_slow.Checked = (blink_mode == 1);
            menuItem_blink_fast.Checked = (blink_mode == 2);
            if (blink_mode != 0) {
                if (timer_blink == null) {
                    opacity2 = Opacity;
                    timer_blink = new System.Windows.Forms.Timer();
                    timer_blink.Tick += new System.EventHandler(timer_blink_Tick);
                    timer_blink.Interval = 100;
                    timer_blink.Start(); 
                }
            }else {
                if (timer_blink != null) {
                    timer_blink.Dispose();
                    timer_blink = null;
                    Opacity = opacity2;
                }
            }
        }

        /// <summary>
        /// Full opacity while blink_count is 0 or more, and 0.4 below 0. Slow mode runs counts 0..6
        /// and then -3..-1, which is 7 bright and 3 dim ticks per second. Fast mode runs 0..2 and
        /// then -2..-1, which is 3 bright and 2 dim ticks per half second.
        /// </summary>
        private void timer_blink_Tick(object sender, System.EventArgs e) {   // OFF時(==0以上)は 1.0
            try{
            Opacity = (blink_count >= 0 ? 1.0 : 0.4);
            }catch{}
            blink_count++;
            if (blink_mode == 1 && blink_count >= 7) {
                blink_count = -3;
            }
            if (blink_mode == 2 && blink_count >= 3) {
                blink_count = -2;
            }
        }

        private void menuItem_tooltip_Click(object sender, System.EventArgs e) {
            // An unchecked item pins and shows the popup; a checked item unpins and closes it.
            if (!menuItem_tooltip.Checked) {
                toolTip_show_by_menu = true;
                toolTip_show();
            }else {
                toolTip_show_by_menu = false;
                form7.Close();
            }
        }

        /// <summary>
        /// Centres the stored values of the active rectangle, not the window itself.
        /// </summary>
        public void set_center_XYWH() {
            set_center_XYWH(icon_mode);
        }
        /// <summary>
        /// Example: a primary working width of 1920 and a W of 200 give X = 860.
        /// </summary>
        public void set_center_XYWH(bool mode) {   // XYWH値だけを中心寄せ
            if (mode) {
                Xi = (Screen.PrimaryScreen.WorkingArea.Width - Wi) / 2;
                Yi = (Screen.PrimaryScreen.WorkingArea.Height - Hi) / 2;
            }else {
                X = (Screen.PrimaryScreen.WorkingArea.Width - W) / 2;
                Y = (Screen.PrimaryScreen.WorkingArea.Height - H) / 2;
            }
        }
        /// <summary>
        /// Moves the window itself to the centre of the primary working area.
        /// </summary>
        public void set_center_this() {   // 現在の小窓を中心に
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// Draws the memory readout as a bar bitmap behind the label text. The green length is the
        /// free fraction, so 25% free on a 200-pixel label gives a 50-pixel bar.
        /// </summary>
        public void memory_info_disp() {
            if (!ms_valid) {
                ms_valid = true;
                ms = new tagMEMORYSTATUS();
                ms.dwLength = Marshal.SizeOf(ms);
                ms_brush1 = new SolidBrush(Color.Black);
                ms_brush2 = new SolidBrush(Color.Lime);
            }
            if (ms_W != label1.Width || ms_H != label1.Height) {
                ms_bmp = new Bitmap(label1.Width, label1.Height);
                ms_grfx = Graphics.FromImage(ms_bmp);
                ms_W = label1.Width;
                ms_H = label1.Height;
            }
            label1.Image = ms_bmp;
            GlobalMemoryStatus(ref ms);
            // Values are whole MB, right-aligned in a field of width 4.
            string W1 = string.Format("{0, 4}",ms.dwAvailPhys / 1048576) + "MB";
            string W2 = string.Format("{0, 4}",ms.dwAvailPageFile / 1048576) + "MB";
            float D1 = (float)ms.dwAvailPhys / ms.dwTotalPhys ;
            float D2 = (float)ms.dwAvailPageFile / ms.dwTotalPageFile ;
            // special_memory is matched by substring. タイトルなし drops the captions, グラフのみ drops the
            // numbers, 改行 shows both values on bars split at mid-height (改行1 with one line break,
            // otherwise two), and 仮想 shows only virtual memory; otherwise only physical memory is
            // shown.
            if (special_memory.IndexOf ("タイトルなし") < 0){
                if (special_memory.IndexOf ("グラフのみ") >= 0) {
                    W1 = "";
                }else {
                    W1 = "空き物理" + W1;
                }
            }
            if (special_memory.IndexOf ("タイトルなし") < 0){
                if (special_memory.IndexOf ("グラフのみ") >= 0) {
                    W2 = "";
                }else {
                    W2 = "空き仮想" + W2;
                }
            }
            if (special_memory.IndexOf ("改行") >= 0) {
                label1.Text = W1 + ( special_memory.IndexOf ("改行1") >= 0 ? "\n" : "\n\n" ) + W2;
                int Y = label1.Height / 2;
                ms_grfx.FillRectangle (ms_brush1 , 0 , 0 ,label1.Width , label1.Height );
                ms_grfx.FillRectangle (ms_brush2 , 0f , 0f ,label1.Width * D1 , Y );
                ms_grfx.FillRectangle (ms_brush2 , 0f , (float)(Y + 1) ,label1.Width * D2 , Y );
            }else if (special_memory.IndexOf ("仮想") >= 0) {
                label1.Text = W2;
                ms_grfx.FillRectangle (ms_brush1 , 0 , 0 ,label1.Width , label1.Height );
                ms_grfx.FillRectangle (ms_brush2 , 0f , 0f ,label1.Width * D2 , label1.Height );
            }else {
                label1.Text = W1;
                ms_grfx.FillRectangle (ms_brush1 , 0 , 0 ,label1.Width , label1.Height );
                ms_grfx.FillRectangle (ms_brush2 , 0f , 0f ,label1.Width * D1 , label1.Height );
            }
            label1.Refresh();   // 更新しないと表示されない
        }

        /// <summary>
        /// Updates the disk readout. A changed special_HDD disposes the counter and resets the
        /// first-sample flags. The first call builds the counter on a worker thread, calls made
        /// while that thread is pending do nothing, and later calls sample synchronously.
        /// </summary>
        public void HDD_access_info_disp() {
            if (special_HDD_prev != "" && special_HDD_prev != special_HDD) {   // 設定が変わった時
                HDD_1st = true;
                HDD_1st_start = false;
                performanceCounter_HDD.Dispose();
            }
            // The black bitmap is rebuilt when the size changes, and it is shown only while the
            // counter reads zero.
            if (HDD_W != label1.Width || HDD_H != label1.Height) {
                HDD_bmp = new Bitmap(label1.Width, label1.Height);
                HDD_grfx = Graphics.FromImage(HDD_bmp);
                HDD_W = label1.Width;
                HDD_H = label1.Height;
                HDD_grfx.FillRectangle(Brushes.Black , 0 , 0 ,label1.Width , label1.Height );
            }
            if (HDD_1st) {   // 初回処理依頼中は重複させない
                if (!HDD_1st_start) {
                    HDD_1st_start = true;
                    Thread T = new Thread(new ThreadStart (HDD_access_info_disp2));
                    T.Start();
                    return;
                }
            }else {
                HDD_access_info_disp2();
            }
        }

        public void HDD_access_info_disp2() {
            int N = 0;
            if (HDD_1st) {
                special_HDD_prev = special_HDD;
                // Total becomes the _Total instance, which uses the PhysicalDisk category like
                // names starting with a digit; other names use LogicalDisk.
                string sHDD = special_HDD == "Total" ? "_Total" : special_HDD;
                performanceCounter_HDD = new PerformanceCounter();
                performanceCounter_HDD.CategoryName = sHDD == "_Total" || Regex.Match(sHDD,"^[0-9]").Success ? "PhysicalDisk" : "LogicalDisk";
                performanceCounter_HDD.InstanceName = sHDD;
                performanceCounter_HDD.CounterName = "Disk Bytes/sec";
            }
            // Label prefix: Total shows HDD:, a name starting with a digit shows that digit and a
            // colon, and other names are shown as stored.
            string VC = special_HDD;
            if (VC == "Total") {
                VC = "HDD:";
            }else if (Regex.Match(VC, "^[0-9]").Success) {
                VC = VC[0] + ":";
            }
            try {
                // Disk Bytes/sec divided by 1024 gives KB/s. A failure shows question marks and
                // counts as zero.
                N = (int)(performanceCounter_HDD.NextValue() / 1024);
                label1.Text = VC + string.Format("{0, 6}", N) + " KB/s" ;
            }catch{
                N = 0;
                label1.Text = VC + " ????? KB/s" ;
            }
            // A black background when idle, and the label's own colour when there is traffic.
            label1.Image = (N == 0) ? HDD_bmp : null;

            label1.Refresh();  // 表示更新
            HDD_1st = false;
        }

        /// <summary>
        /// Same flow as HDD_access_info_disp, applied to the network counter.
        /// </summary>
        public void net_access_info_disp() {
            if (special_net_prev != "" && special_net_prev != special_net) {   // 設定が変わった時
                net_1st = true;
                net_1st_start = false;
                performanceCounter_net.Dispose();
            }
            if (net_W != label1.Width || net_H != label1.Height) {
                net_bmp = new Bitmap(label1.Width, label1.Height);
                net_grfx = Graphics.FromImage(net_bmp);
                net_W = label1.Width;
                net_H = label1.Height;
                net_grfx.FillRectangle(Brushes.Black , 0 , 0 ,label1.Width , label1.Height );
            }
            if (net_1st) {   // 初回処理依頼中は重複させない
                if (!net_1st_start) {
                    net_1st_start = true;
                    Thread T = new Thread(new ThreadStart (net_access_info_disp2));
                    T.Start();
                    return;
                }
            }else {
                net_access_info_disp2();
            }
        }

        public void net_access_info_disp2() {
            int N = 0;
            if (net_1st) {
                special_net_prev = special_net;
                performanceCounter_net = new PerformanceCounter() ;
                performanceCounter_net.CategoryName = "Network Interface" ;
                performanceCounter_net.InstanceName = Form1.net_instance ;
                // The counter always samples bytes. A setting that begins with Bits is mapped to
                // the matching Bytes counter and converted below.
                performanceCounter_net.CounterName = special_net.IndexOf ("Bits") == 0 ? special_net .Replace ("Bits","Bytes") : special_net;
            }
            string VC = special_net;
            try {
                // Bits settings show bytes × 8 / 1000 in k bit, and Bytes settings show bytes /
                // 1024 in KB, followed by the rest of the setting name. Example: 125000 bytes/s
                // under a Bits setting shows 1000. Values above 99999 are capped to fit the 5-wide
                // field.
                N = (int)performanceCounter_net.NextValue();
                if (VC.IndexOf ("Bits") == 0) {
                    N = N * 8 / 1000;
                    VC = " k bit" + VC.Substring (4);
                }else if (VC.IndexOf ("Bytes") == 0) {
                    N = N / 1024;
                    VC = " KB" + VC.Substring (5);
                }
                if (N > 99999) {
                    N = 99999;
                }
                label1.Text = string.Format("{0, 5}", N) + VC;
            }catch{
                N = 0;
                label1.Text = "???? " + VC ;
            }
            label1.Image = (N == 0) ? net_bmp : null;

            label1.Refresh();  // 表示更新
            net_1st = false;
        }

        /// <summary>
        /// The first call builds the counters on a worker thread, and later calls sample
        /// synchronously.
        /// </summary>
        public void cpu_info_disp() {
            if (cpu_1st) {   // 初回処理依頼中は重複させない
                if (!cpu_1st_start) {
                    cpu_1st_start = true;
                    Thread T = new Thread(new ThreadStart (cpu_info_disp2));
                    T.Start();
                    return;
                }
            }else {
                cpu_info_disp2();
            }
        }

        public void cpu_info_disp2() {
            if (cpu_1st) {
                // When the Processor category exists, total and user time are read directly.
                // Otherwise the total is 100 minus the Idle process's processor time.
                pcc_or_mode = PerformanceCounterCategory.Exists("Processor");   // Win2K/Xp/... の確認
                pcc_cpu1 = new PerformanceCounter();
                pcc_cpu2 = new PerformanceCounter();
                if (pcc_or_mode) {   // Win2k/Xp/...
                    pcc_cpu1.CategoryName = "Processor" ;
                    pcc_cpu1.InstanceName = "_Total";
                    pcc_cpu1.CounterName = "% Processor Time";   // 「ユーザー+OS」
                    pcc_cpu2.CategoryName = "Processor" ;
                    pcc_cpu2.InstanceName = "_Total";
                    pcc_cpu2.CounterName = "% User Time";
                }else {
                    pcc_cpu1.CategoryName = "Process" ;
                    pcc_cpu1.InstanceName = "Idle";
                    pcc_cpu1.CounterName = "% Processor Time";   // Idle の使用率 ... CPU使用率では反転
                    pcc_cpu2.CategoryName = "Process" ;
                    pcc_cpu2.InstanceName = "_Total";
                    pcc_cpu2.CounterName = "% User Time";
                }
                cpu_brush1 = new SolidBrush(Color.Black);
                cpu_brush2 = new SolidBrush(Color.Lime);
                cpu_brush3 = new SolidBrush(Color.ForestGreen);
            }
            // A size change rebuilds both bitmaps, clears the display to black and shows a
            // preparing text.
            if (cpu_W != label1.Width || cpu_H != label1.Height) {
                cpu_bmp1 = new Bitmap(label1.Width, label1.Height);
                cpu_bmp2 = new Bitmap(label1.Width, label1.Height);
                cpu_grfx1 = Graphics.FromImage(cpu_bmp1);
                cpu_grfx2 = Graphics.FromImage(cpu_bmp2);
                cpu_grfx1.FillRectangle(cpu_brush1, 0, 0, label1.Width, label1.Height);
                cpu_W = label1.Width;
                cpu_H = label1.Height;
                label1.Text = "準備中...";
            }

            label1.Image = cpu_bmp1;
            try {
                if (pcc_or_mode) {
                    V1 = (int)pcc_cpu1.NextValue();
                    V2 = (int)pcc_cpu2.NextValue();
                }else {
                    V1 = 100 - (int)pcc_cpu1.NextValue();   // 値は Idle の率なので、使用率は反転させる必要有
                    V2 = (int)pcc_cpu2.NextValue();
                }
            }catch{
                V1 = 0;
                V2 = 0;
            }
            // The first sample is forced to 0, so the graph starts from an empty column.
            if (cpu_1st) {   // 0% からの開始
                V1 = 0;
                V2 = 0;
            }
            // User time can momentarily exceed the total because the two counters are read at
            // different moments, so it is clamped.
            if (V2 > V1) {   // ２つの値の時差で前後関係がでる場合の処置
                V2 = V1;
            }
            // A and B are the top rows of the total and OS bars on a scale of Height - 1. Example:
            // Height 51, V1 40 and V2 10 give A = 50 × 60 / 100 = 30 and B = 50 × 70 / 100 = 35,
            // so rows 30..34 are user time in lime and rows from 35 down are OS time in dark
            // green.
            int A = (label1.Height - 1) * (100 - V1) / 100;
            int B = (label1.Height - 1) * (100 - (V1 - V2)) / 100;
            // With no user time, A equals B; moving B down one row leaves a single lime row at the
            // top of the bar.
            if (A == B) {
                B++;
            }
            // An empty special_cpu shows both numbers and graph. Otherwise 数値 enables the numbers
            // (1種類 shows the total only) and グラフ enables the graph.
            if (special_cpu .IndexOf ("数値") != -1 || special_cpu == "") {
                if (special_cpu.IndexOf ("1種類") != -1) {
                    label1.Text = "CPU " + V1.ToString() + "%\n";
                }else {
                    label1.Text = "CPU " + V1.ToString().PadLeft(3) + "%\nUSER" + V2.ToString().PadLeft(3) + "%\nOS  " + (V1 - V2).ToString().PadLeft(3) + "%";
                }
            }else {
                label1.Text = "";
            }
            if (special_cpu .IndexOf ("グラフ") != -1 || special_cpu == "") {
                // Scrolls by cpu_step pixels: copies the image to bmp2 and draws it back shifted
                // left, then paints the new right-hand column black, lime from row A and dark
                // green from row B.
                cpu_grfx2.DrawImage(cpu_bmp1, 0, 0);
                cpu_grfx1.DrawImage(cpu_bmp2, -cpu_step, 0);
                cpu_grfx1.FillRectangle(cpu_brush1, label1.Width - cpu_step, 0, cpu_step, label1.Height);
                cpu_grfx1.FillRectangle(cpu_brush2, label1.Width - cpu_step, A, cpu_step, label1.Height - A);
                cpu_grfx1.FillRectangle(cpu_brush3, label1.Width - cpu_step, B, cpu_step, label1.Height - B);
            }else {
                label1.Image = null;
            }
            label1.Refresh();  // 表示更新
            cpu_1st = false;
        }

        // スクリプトファイル、またはこの小窓の文書を用い、スクリプトの実行
        private void script_exe() {
            // Runs on the worker thread started by app_exe. The script comes from the file in
            // app_arg or from the note text. Each line is echoed to the monitor and executed in
            // order, until the end or until the monitor requests close.
            string text2 = "";
            if (app_arg != "") {
                if (File.Exists (app_arg)) {
                    StreamReader objReader = new StreamReader(app_arg, encoding);
                    text2 = objReader.ReadToEnd();
                    objReader.Close();
                }else {
                    MessageBox.Show ("スクリプトファイルが、見つかりません！\n\n" +  app_arg
                                        , "小窓プロジェクト"
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Warning);
                    text2 = "";
                }
            }else {
                text2 = this.text;   // この小窓の文書をそのままスクリプトと扱う
            }
            // CR is removed so that lines split on LF alone.
            string[] lines = text2.Replace("\r","").Split('\n');
            // The last started process, used by wait_for_exit. It is null before any exe line, and
            // the exception from waiting on it is ignored.
            Process process = null;
            foreach (string line in lines) {
                string cmd1;
                string cmd2;
                string cmd3;
                get_cmd(line,out cmd1,out cmd2,out cmd3);
                form_monitor.append_text(line + "\r\n");   // textBox には、\r\n で改行する

                // スクリプトコマンドの実行
                if (cmd1 == "hide") {
                    form_monitor.Hide();
                }else if (cmd1 == "pause") {
                    // pause shows the monitor and polls every 100 ms until a key is released there
                    // or closing is requested.
                    form_monitor.Show();
                    form_monitor.Activate();
                    form_monitor.key_up = false;
                    form_monitor.append_text("何かキーを押してください...");
                    while (!form_monitor.key_up && !form_monitor.close_req) {
                        Thread.Sleep (100);
                    }
                    form_monitor.append_text("\r\n");
                }else if (cmd1 == "wait_for_exit") {
                    try {
                        process.WaitForExit();
                    }catch{}
                }else if (cmd1 == "wait") {
                    try {
                        // wait takes whole seconds; a non-numeric value is ignored.
                        Thread.Sleep (1000 * int.Parse (cmd2));
                    }catch{}
                }else if (cmd1 == "exe" || cmd1 == "exe_min" || cmd1.IndexOf("exe@") == 0 || cmd1.IndexOf("exe_min@") == 0) {
                    // The day letters are indexed by DayOfWeek, with Sunday first. An exe line
                    // with @ runs only when the current day's letter appears after it, so exe@月水
                    // runs on Monday and Wednesday. exe_min starts the program minimised.
                    string dw = "日月火水木金土".Substring ((int)DateTime.Now.DayOfWeek ,1);
                    if (cmd1.IndexOf ("@") < 0 || cmd1.IndexOf (dw) >= 0) {   // @ の後に曜日指定
                        process = new Process();
                        process.StartInfo.WindowStyle = cmd1.IndexOf ("exe_min",0) == 0 ? ProcessWindowStyle.Minimized : ProcessWindowStyle.Normal;
                        process.StartInfo.FileName = cmd2;
                        process.StartInfo.Arguments = cmd3;
                        // The working directory is the program's folder. Start failures and
                        // input-idle failures are ignored.
                        process.StartInfo.WorkingDirectory = str_get_path_name(cmd2);
                        try {
                            process.Start();
                            process.WaitForInputIdle();
                        }catch{}
                    }
                }
                if (form_monitor.close_req) {   // 強制終了
                    break;
                }
            }
            // Allows the monitor to close again, closes it and signals completion.
            form_monitor.close_inhibit = false;
            form_monitor.Close();
            script_end = true;
        }

        /// <summary>
        /// Splits a script line into command, first argument and the rest. With at most three
        /// words, A3 is the third word; when a fourth word exists, A3 is re-read raw from after the
        /// first argument to the end of the line. Example: exe, then a quoted C:\p\a.exe, then -x
        /// -y gives exe, C:\p\a.exe and -x -y.
        /// </summary>
        private void get_cmd(string line,out string A1,out string A2,out string A3) {
            int i;
            int next_i = 0;
            get_word(line,next_i,out A1,out next_i,0);   // コマンド部切出し
            get_word(line,next_i,out A2,out next_i,0);   // パラメータ1切出し
            i = next_i;
            get_word(line,next_i,out A3,out next_i,0);   // パラメータ2切出し
            string A4;
            get_word(line,next_i,out A4,out next_i,0);   // パラメータ3切出し
            if (A4 != "") {
                get_word(line,i,out A3,out next_i,1);   // パラメータ2以降の全域切出し
            }
        }

        /// <summary>
        /// Extracts one word starting at start_index and returns where scanning stopped. Mode 0
        /// splits on spaces, full-width spaces, tabs, line breaks and quotes, and drops the quotes
        /// around a quoted word. Mode 1 keeps everything, quotes included, up to the end of the
        /// line or a // comment.
        /// </summary>
        private void get_word(string str,//入力
                              int start_index,
                              out string word,//出力
                              out int next_index,
                              int mode) {
            int i = start_index;
            int r1 = start_index;
            int max = str.Length - 1;
            int r2 = -1;
            int r3 = -1;
            bool flag_s = false;
            bool flag_b = false;
            while (true) {
                if (r1 > max) {
                    r3 = r1 - 1;
                    break;
                }
                // A backslash makes the next character ordinary, so an escaped quote neither opens
                // nor closes a quote. The backslash itself stays in the word, and a backslash
                // right before a closing quote keeps that quote inside the word.
                if(flag_b){   // \ の後の文字は無条件で取込み
                    flag_b = false;
                }else if (str[r1] == '\\') {   // \" を許す
                    flag_b = true;
                    if (r2 < 0) {r2 = r1;}
                }else if(flag_s){
                    if(str[r1] == '\"') {
                        flag_s = false;
                        // In mode 0 the closing quote ends the word, and scanning resumes after
                        // it.
                        if (mode == 0) {   // 引数タイプならクオテーション終了として word を確定
                            r3 = r1 - 1;
                            r1++;
                            break;
                        }                   // 全域切出しタイプなら、クオテーションも取込み
                    }
                }else if(str[r1] == '\"') {
                    flag_s = true;
                    if (r2 < 0) {
                        // In mode 0, a quote that follows word characters ends the word and leaves
                        // the quote for the next call.
                        r2 = (mode == 0 ? r1 + 1 : r1);   // 全域切出しタイプなら、クオテーションも取込み
                    }else if (mode == 0) {   // 引数タイプなら、クオテーション開始を区切りとして扱う
                        r3 = r1 - 1;
                        break;
                    }
                }else if(str[r1] == '/') {
                    // // starts a comment that ends the line, except inside :// so that URLs
                    // survive. The check needs a character both before and after the slash within
                    // this scan.
                    if(i<r1 && r1<max && str[r1-1] == ':' && str[r1+1] == '/') {   // 「://」なら無視
                        r1++;   // 2つ目の '/' もスキップ
                    }else if (r1<max && str[r1+1] == '/') {   // '//' の後は、コメントなので、取り込み終了
                        r3 = r1 - 1;
                        r1 = max + 1;
                        break;
                    }else if (r2 < 0) {r2 = r1;}
                }else if(str[r1] == ' ' || str[r1]=='　' || str[r1] == '\t' || str[r1] == '\r' || str[r1] == '\n') {
                    // In mode 0, whitespace ends a word only after the word has started, so
                    // leading whitespace is skipped.
                    if (r2 >= 0 && mode == 0) {   // space 等が複数連続していたら無視
                        r3 = r1 - 1;
                        break;
                    }
                }else {
                    if (r2 < 0) {
                        r2 = r1;
                    }
                }
                r1++;
            }
            // An empty string when no word started before the stopping point.
            word = (r2 >= 0 && r2 <= r3) ? str.Substring(r2 , r3 - r2 +1) : "";
            next_index = r1;
        }
    }
}
