// One test a job of a note's menu (Form2), through the notes Form1 loads and drives.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXRIRA;
using Xunit;

/// <summary>
/// Drives each job of a note's menu through the App helper and checks what it leaves behind. A note
/// is either loaded from a layout text by starting Form1 and ticking it once, or built directly as
/// a Form2 and shown. Menu items and handlers are then invoked by name. New notes appear and KP.ini
/// is written only on later ticks of Form1, so tests tick again before looking at App.Notes() or
/// reading the file. Message boxes are checked by their text through Boxes.Said.
/// </summary>
public class NoteJobs
{
	/// <summary>
	/// Starts the app with the layout text and ticks once so its notes are created. Single throws
	/// unless exactly one note came out, so every caller passes a layout with one note block.
	/// </summary>
	static Form2 Load(out Form1 form1, string ini)
	{
		form1 = App.Start(ini);
		App.Tick(form1);
		return App.Notes().Single();
	}

	/// <summary>
	/// Shows a note built with new Form2 rather than loaded, and returns it so callers can chain.
	/// </summary>
	static Form2 Show(Form2 note)
	{
		note.Show();
		return note;
	}

	[Fact]
	public void Edit_applies_keeps_with_OK_and_restores_with_Cancel()
	{
		Form1 form1;
		// fit_text=False keeps the note at its layout size, so the later checks can compare
		// against its starting width of 200 and top-left alignment.
		Form2 note = Load(out form1, App.Note("old text", "fit_text=False"));
		App.Click(note, "menuItem_edit");
		Form3 form3 = App.Get<Form3>(note, "form3");
		Assert.StartsWith("編集/設定", form3.Text);
		form3.textBox1.Text = "changed";
		form3.textBox1.ForeColor = Color.Red;
		App.Call(form3, "button_text_align_Click", App.Get<Button>(form3, "button_text_MiddleCenter"), EventArgs.Empty);
		form3.numericUpDown_W.Value = 300;
		form3.tabControl_special.SelectedTab = form3.tabPage_tokei;
		form3.comboBox_tokei.Text = "HH:mm:ss";
		// Apply pushes each edited value onto the note while the dialog stays open: width 300,
		// centred alignment, red text and the clock tab.
		App.Click(form3, "button_apply");
		Assert.Equal(300, note.Width);
		Assert.Equal(ContentAlignment.MiddleCenter, note.label1.TextAlign);
		Assert.Equal(Color.Red, note.label1.ForeColor);
		Assert.Equal("tabPage_tokei", note.special_tab);
		// Cancel undoes everything applied since the dialog opened, back to the old text, an empty
		// special tab, width 200 and top-left alignment.
		App.Click(form3, "button_cancel");
		Assert.Equal("old text", note.text);
		Assert.Equal("", note.special_tab);
		Assert.Equal(200, note.Width);
		Assert.Equal(ContentAlignment.TopLeft, note.label1.TextAlign);
		App.Click(note, "menuItem_edit");
		form3 = App.Get<Form3>(note, "form3");
		form3.textBox1.Text = "kept text";
		form3.tabControl_special.SelectedTab = form3.tabPage_cpu;
		// OK keeps the edits, but KP.ini shows them only after two ticks of Form1.
		App.Click(form3, "button_ok");
		App.Tick(form1, 2);
		Assert.Contains("kept text\n", App.Read("KP.ini"));
		Assert.Contains("special_tab=tabPage_cpu\n", App.Read("KP.ini"));
	}

	[Fact]
	public void Edit_dialog_fits_the_image_and_asks_to_keep_a_changed_text_on_closing()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("picture"));
		// A 60 by 40 picture for the fit buttons.
		File.WriteAllBytes(App.PathOf("pic.png"), App.Png(60, 40));
		App.Click(note, "menuItem_edit");
		Form3 form3 = App.Get<Form3>(note, "form3");
		form3.textBox_image_file.Text = App.PathOf("pic.png");
		// Apply comes first so the note shows the picture before it is fitted.
		App.Click(form3, "button_apply");
		App.Click(form3, "button_fit_image");
		// Fitting sizes the note to the picture plus the margin on each side: with margin m the
		// note is 60+2m by 40+2m. The new width is also written back into the dialog's width box.
		Assert.Equal(new Size(60 + 2 * note.margin, 40 + 2 * note.margin), note.Size);
		Assert.Equal(note.Width, form3.numericUpDown_W.Value);
		Assert.Equal(ContentAlignment.MiddleCenter, form3.image_align);
		// Widens the picture area to 180 against a picture 60 wide, so the inverse fit has a ratio
		// to derive.
		note.Size = new Size(180 + 2 * note.margin, 150);
		App.Click(form3, "button_fit_image_inv");
		// The inverse fit takes the magnification from the note size: 180 / 60 gives 300 percent.
		Assert.Equal(300, form3.numericUpDown_mag.Value);
		form3.textBox1.Text = "changed";
		// Closing with a changed text raises the save prompt. Afterwards the dialog is disposed,
		// and both the text and the 300 magnification have reached the note.
		form3.Close();
		Assert.Contains("文書が更新されています。保存しますか？", Boxes.Said);
		Assert.True(form3.IsDisposed);
		Assert.Equal("changed", note.text);
		Assert.Equal(300, note.image_mag);
	}

	[Fact]
	public void Icon_form_toggles_by_menu_and_by_double_click()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("first line\nsecond"));
		// The menu asks before turning the note into an icon. After that the note is Wi by Hi and
		// lower than 70.
		App.Click(note, "menuItem_icon");
		Assert.Contains("アイコン化しますか？", Boxes.Said);
		Assert.True(note.icon_mode && note.icon_done);
		Assert.Equal(new Size(note.Wi, note.Hi), note.Size);
		Assert.True(note.Height < 70);
		// A double-click on the label leaves icon form and restores the 200 by 70 size.
		App.Call(note, "label1_DoubleClick", null, EventArgs.Empty);
		Assert.False(note.icon_mode);
		Assert.Equal(new Size(200, 70), note.Size);
	}

	[Fact]
	public void New_copy_format_inherit_and_model_make_notes_from_this_one()
	{
		Form1 form1;
		Form2 src = Load(out form1, App.Note("source", "color=0xff123456"));
		// Copy makes a visible note with the same text; it exists only after a tick.
		App.Click(src, "menuItem_copy");
		App.Tick(form1);
		Form2 copy = App.Notes().Last();
		Assert.Equal("source", copy.text);
		Assert.True(copy.Visible);
		// new2 makes an empty note that takes this note's colours and opens its edit dialog. The
		// dialog is cancelled below.
		App.Click(src, "menuItem_new2");
		App.Tick(form1);
		Form2 inherit = App.Notes().Last();
		Assert.Equal(src.label1.BackColor, inherit.label1.BackColor);
		Assert.Equal("", inherit.text);
		App.Click(App.Get<Form3>(inherit, "form3"), "button_cancel");
		// set_model stores this note's format in Form1.form2_model. menuItem_new then builds from
		// it and opens the new note's edit dialog.
		App.Click(src, "menuItem_set_model");
		App.Tick(form1);
		Assert.Equal(src.label1.BackColor, Form1.form2_model.label1.BackColor);
		App.Click(src, "menuItem_new");
		App.Tick(form1);
		Form2 made = App.Notes().Last();
		Assert.Equal(src.label1.BackColor, made.label1.BackColor);
		Assert.True(App.Get<Form3>(made, "form3").Visible);
		// By now the cancelled inherited note is gone, so three notes remain: the source, the copy
		// and the made note.
		Assert.True(inherit.IsDisposed);
		Assert.Equal(3, App.Notes().Length);
	}

	[Fact]
	public void Clipboard_text_is_cut_at_the_limit_with_a_notice()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("from"));
		// 10005 x's followed by a tail, which is longer than the limit.
		Clipboard.SetDataObject(new string('x', 10005) + " tail", true);
		App.Click(note, "menuItem_clip_text");
		App.Tick(form1);
		// The new note keeps only the first 10000 characters, so the tail is dropped. A message
		// form tells of the cut, and its button disposes it.
		Assert.Equal(new string('x', 10000), App.Notes().Last().text);
		Assert.True(Form1.form_message.Visible);
		App.Click(Form1.form_message, "button1");
		Assert.True(Form1.form_message.IsDisposed);
	}

	[Fact]
	public void Screen_captures_make_notes_showing_the_saved_picture()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("capture"));
		// A whole-screen capture is saved as cap_dir/cap_file and shown in a new note.
		App.Click(note, "menuItem_new3_screen1");
		App.Tick(form1);
		Form2 whole = App.Notes().Last();
		Assert.Equal(Path.Combine(Form1.cap_dir, Form1.cap_file), whole.image_file);
		using (Bitmap saved = new Bitmap(whole.image_file)) {
			Assert.Equal(Screen.PrimaryScreen.Bounds.Size, saved.Size);
			// The magnification fits the screen inside the fit limits by taking the smaller
			// percentage. For example, limits of 800 by 600 against a 1600 by 1200 screen give
			// min(50, 50) = 50. One less is accepted.
			int mag = Math.Min(Form1.fit_image_W_limit * 100 / saved.Width, Form1.fit_image_H_limit * 100 / saved.Height);
			Assert.InRange(whole.image_mag, mag - 1, mag);
			// The note width is the scaled picture width plus both margins.
			Assert.Equal(saved.Width * whole.image_mag / 100 + 2 * whole.margin, whole.Width);
		}
		Assert.NotNull(whole.label1.Image);

		// The dragged rectangle holds the note's text as it was on the screen before the menu.
		whole.Hide();
		// The area sits inside the note's margin, over the start of its text.
		Rectangle rect = new Rectangle(note.Left + note.margin, note.Top + note.margin, 50, 30);
		Bitmap before = new Bitmap(50, 30);
		// Waits 300 ms so the hidden capture note has left the screen before the reference pixels
		// are read.
		App.Wait(() => false, 300);
		Graphics.FromImage(before).CopyFromScreen(rect.Location, Point.Empty, rect.Size);
		// WhenOpen registers the drag to run when the capture form opens, so it has to come before
		// the menu click that opens it.
		App.WhenOpen<Form_ScreenCapture>(f => {
			App.Mouse(f, "Form_ScreenCapture_MouseDown", MouseButtons.Left, rect.Left, rect.Top);
			App.Mouse(f, "Form_ScreenCapture_MouseMove", MouseButtons.Left, rect.Right, rect.Bottom);
			App.Mouse(f, "Form_ScreenCapture_MouseUp", MouseButtons.Left, rect.Right, rect.Bottom);
		});
		App.Click(note, "menuItem_new3");
		App.Tick(form1);
		using (Bitmap saved = new Bitmap(App.Notes().Last().image_file)) {
			Assert.Equal(new Size(50, 30), saved.Size);
			bool text = false;
			// Every pixel must match the reference. At least one must be dark (brightness below
			// 0.3), so a match means the text itself was captured rather than an empty background.
			for (int x = 0; x < 50; x++) {
				for (int y = 0; y < 30; y++) {
					Assert.Equal(before.GetPixel(x, y), saved.GetPixel(x, y));
					text |= before.GetPixel(x, y).GetBrightness() < 0.3;
				}
			}
			Assert.True(text);
		}

		int count = App.Notes().Length;
		// Escape on the capture form cancels it: cap_file becomes "canceled" and no note is added.
		App.WhenOpen<Form_ScreenCapture>(f => App.Call(f, "Form_ScreenCapture_KeyDown", f, new KeyEventArgs(Keys.Escape)));
		App.Click(note, "menuItem_new3");
		App.Tick(form1);
		Assert.Equal("canceled", Form1.cap_file);
		Assert.Equal(count, App.Notes().Length);
	}

	[Fact]
	public void Registered_app_starts_with_its_argument_and_a_star_picks_the_newest_file()
	{
		App.Start("");
		App.Write("a.log", "a");
		// a.log is dated an hour back, so b.log is the newest match for the star.
		File.SetLastWriteTime(App.PathOf("a.log"), DateTime.Now.AddHours(-1));
		App.Write("b.log", "b");
		Form2 note = new Form2();
		// The recorder writes the arguments it is started with to args.txt, which the test waits
		// for.
		note.app = App.Recorder();
		note.app_arg = App.PathOf("*.log");
		Show(note);
		// A double-click starts the registered app. The star in its argument is replaced by the
		// newest matching file.
		App.Call(note, "label1_DoubleClick", null, EventArgs.Empty);
		Assert.True(App.Wait(() => File.Exists(App.PathOf("args.txt"))));
		Assert.Equal(App.PathOf("b.log"), App.Read("args.txt").Trim());
	}

	[Fact]
	public void Showhide_app_toggles_its_group()
	{
		App.Start("");
		Form2 a = new Form2(), b = new Form2(), other = new Form2(), toggle = new Form2();
		a.group_name = b.group_name = "g";
		// "?showhide" turns the note into a toggle for the group named in app_arg.
		toggle.app = "?showhide";
		toggle.app_arg = "g";
		foreach (Form2 f in new[] { a, b, other, toggle }) { Show(f); }
		// The first double-click hides a and b, the members of group g, and leaves other visible.
		// It also marks the toggle's label with a filled diamond; the second double-click shows
		// them again with a hollow one.
		App.Call(toggle, "label1_DoubleClick", null, EventArgs.Empty);
		Assert.False(a.Visible || b.Visible);
		Assert.True(other.Visible);
		Assert.StartsWith("◆ ", toggle.label1.Text);
		App.Call(toggle, "label1_DoubleClick", null, EventArgs.Empty);
		Assert.True(a.Visible && b.Visible);
		Assert.StartsWith("◇ ", toggle.label1.Text);
	}

	/// <summary>
	/// Writes the script, registers it on the note as a "?script" app and double-clicks, then
	/// returns the monitor form the note opened.
	/// </summary>
	static Form6 RunScript(Form2 note, string script)
	{
		App.Write("script.txt", script);
		note.app = "?script";
		note.app_arg = App.PathOf("script.txt");
		Show(note);
		App.Call(note, "label1_DoubleClick", null, EventArgs.Empty);
		return App.Get<Form6>(note, "form_monitor");
	}

	[Fact]
	public void Script_note_runs_its_lines_in_the_monitor_and_waits_for_a_key_at_pause()
	{
		App.Start("");
		string recorder = App.Recorder();
		Form2 note = new Form2();
		// The script runs the recorder with "one", pauses, then runs it with "two".
		Form6 monitor = RunScript(note, "exe " + recorder + " one\npause\nexe " + recorder + " two\n");
		// At the pause the monitor shows the key prompt, only "one" has been recorded and the
		// script has not ended.
		Assert.True(App.Wait(() => monitor.textBox1.Text.Contains("何かキーを押してください")));
		Assert.Equal("one", App.Read("args.txt").Trim());
		Assert.False(note.script_end);
		// A key release in the monitor resumes the script. It ends, the monitor is disposed, and
		// both arguments are recorded in order.
		App.Call(monitor, "Form6_KeyUp", monitor, new KeyEventArgs(Keys.Space));
		Assert.True(App.Wait(() => note.script_end && monitor.IsDisposed));
		Assert.True(App.Wait(() => App.Read("args.txt") == "one\ntwo\n"));
	}

	[Fact]
	public void Closing_the_monitor_stops_the_script_after_the_current_line()
	{
		App.Start("");
		string recorder = App.Recorder();
		Form2 note = new Form2();
		// The wait line holds the script for a second, so the monitor can be closed in the middle
		// of a line.
		Form6 monitor = RunScript(note, "wait 1\nexe " + recorder + " late\n");
		Assert.True(App.Wait(() => monitor.textBox1.Text.Contains("wait 1")));
		// Close does not dispose the monitor at once; it goes once the current line is done. The
		// exe line after it never runs, so args.txt is never written.
		monitor.Close();
		Assert.False(monitor.IsDisposed);
		Assert.True(App.Wait(() => note.script_end && monitor.IsDisposed));
		Assert.False(File.Exists(App.PathOf("args.txt")));
	}

	[Fact]
	public void Mail_window_gets_subject_and_body_and_sends_a_mailto_address()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("subject line\nbody line"));
		App.IExplore();
		App.Click(note, "menuItem_text_send");
		Form_SendMail mail = App.Open<Form_SendMail>();
		// The subject is the first line, and the body is the whole text with \r\n line ends.
		Assert.Equal("subject line", mail.textBox_subject.Text);
		Assert.Equal("subject line\r\nbody line", mail.textBox_body.Text);
		App.Get<TextBox>(mail, "textBox_to").Text = "someone@example.com";
		// Sending closes the window, and the mailto address lands in args.txt.
		App.Click(mail, "button_send");
		Assert.True(mail.IsDisposed);
		Assert.True(App.Wait(() => File.Exists(App.PathOf("args.txt"))));
		// Subject and body are percent-encoded: each space becomes %20 and the line break becomes
		// %0D%0A.
		Assert.Equal("mailto:someone@example.com?subject=subject%20line&body=subject%20line%0D%0Abody%20line", App.Read("args.txt").Trim());
	}

	[Fact]
	public void Text_and_image_go_to_the_clipboard_and_the_fit_items_size_the_note()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("one\ntwo\nthree"));
		App.Click(note, "menuItem_text2clip");
		// The clipboard text carries \r\n line ends.
		Assert.Equal("one\r\ntwo\r\nthree", (string)Clipboard.GetDataObject().GetData(DataFormats.Text));
		App.Click(note, "menuItem_fit_1line");
		// The one-line height is the font height rounded up plus both margins, with a floor of 10.
		// For example, a height of 12.3 with margin 4 gives 13 + 8 = 21. This item also turns
		// fit_text off.
		int line = (int)Math.Ceiling(note.label1.Font.GetHeight()) + note.margin * 2;
		Assert.Equal(Math.Max(10, line), note.Height);
		Assert.False(note.fit_text);
		App.Click(note, "menuItem_fit_text");
		// Turning fit_text back on makes room for all three lines.
		Assert.True(note.Height >= 3 * (line - note.margin * 2));

		File.WriteAllBytes(App.PathOf("pic.png"), App.Png(60, 40));
		Form2 image = new Form2();
		image.image_file = App.PathOf("pic.png");
		Show(image);
		App.Click(image, "menuItem_fit");
		Assert.Equal(new Size(60 + 2 * image.margin, 40 + 2 * image.margin), image.Size);
		// A 120 wide area over the 60 wide picture makes the inverse fit give 200 percent. KP.ini
		// stores it after two more ticks.
		image.Size = new Size(120 + 2 * image.margin, 100);
		App.Tick(form1, 2);
		App.Click(image, "menuItem_fit_inv");
		Assert.Equal(200, image.image_mag);
		App.Tick(form1, 2);
		Assert.Contains("image_mag=200\n", App.Read("KP.ini"));
		App.Click(image, "menuItem_image2clip");
		Assert.Contains("[ 画像→クリップボード ] を実行しました。", Boxes.Said);
	}

	[Fact]
	public void Net_image_is_saved_and_shown_anew_by_the_menu()
	{
		App.Start("");
		// The count is held in an array so the server can raise it on each request.
		int[] count = { 0 };
		string url = App.Serve(App.Png(30, 20), count);
		Form2 note = new Form2();
		note.image_file = url + "pic.png";
		note.image_dst = App.Dir;
		Show(note);
		// As a person does, the menu is used once the image thread is done (image shown, box answered).
		Func<bool> done = () => !App.Get<bool>(note, "image_busy");
		// The first display costs one request.
		Assert.True(App.Wait(() => note.label1.Image != null && count[0] == 1 && done()));
		App.Click(note, "menuItem_image_save");
		Assert.True(App.Wait(() => Boxes.Said.Contains("画像を、保存しました。") && done()));
		// The saved file is named from the host and the file name, and only one lands in
		// image_dst.
		Assert.Single(Directory.GetFiles(App.Dir, "KP_127.0.0.1*pic_*.png"));
		App.Click(note, "menuItem_image_reload");
		// After reload the count reaches 3, two requests more than after the first display.
		Assert.True(App.Wait(() => count[0] == 3 && Boxes.Said.Contains("画像を、再表示しました。")));
	}

	[Fact]
	public void Erase_removes_a_capture_note_with_its_picture_file()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("capture"));
		App.Click(note, "menuItem_new3_screen1");
		App.Tick(form1);
		Form2 capture = App.Notes().Last();
		// Erasing a capture note asks whether to erase its picture too. After a tick the note is
		// disposed, the file is deleted and nothing is written to KP_#del.txt.
		App.Click(capture, "menuItem_erase");
		Assert.Contains("表示中の画像ファイルも消去しますか？", Boxes.Said);
		App.Tick(form1);
		Assert.True(capture.IsDisposed);
		Assert.False(File.Exists(capture.image_file));
		Assert.False(File.Exists(App.PathOf("KP_#del.txt")));

		// A picture file that can't be deleted is reported, and the tick goes on to save.
		App.Click(note, "menuItem_new3_screen1");
		App.Tick(form1);
		capture = App.Notes().Last();
		// Locks the picture so its deletion fails.
		App.Lock(capture.image_file, true);
		try {
			App.Click(capture, "menuItem_erase");
			// The failure is reported. The next tick still saves KP.ini, and the note's image_file
			// is no longer in it.
			App.Tick(form1);
			Assert.Contains("画像ファイルを、消去できませんでした。", Boxes.Said);
			App.Tick(form1);
			Assert.DoesNotContain("image_file=", App.Read("KP.ini"));
		} finally {
			// Unlocks in finally so the file is freed even when an assertion fails.
			App.Lock(capture.image_file, false);
		}
	}

	[Fact]
	public void Hide_blink_and_the_resident_tooltip_window()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("tip text"));
		// Fast blink is mode 2, and it is saved after two ticks.
		App.Click(note, "menuItem_blink_fast");
		Assert.Equal(2, note.blink_mode);
		App.Tick(form1, 2);
		Assert.Contains("blink_mode=2\n", App.Read("KP.ini"));
		// The tooltip item opens Form7 with the note's text. Its menu sets 16 pt, and menuItem1
		// closes it.
		App.Click(note, "menuItem_tooltip");
		Form7 form7 = note.form7;
		Assert.True(form7.Visible);
		Assert.Equal("tip text", form7.label1.Text);
		App.Click(form7, "menuItem_16pt");
		Assert.Equal(16f, form7.label1.Font.Size);
		App.Click(form7, "menuItem1");
		Assert.True(form7.IsDisposed);
		// Hiding sets hide_mode and takes the note off the screen.
		App.Click(note, "menuItem_a_hide");
		Assert.True(note.hide_mode);
		Assert.False(note.Visible);
	}

	[Fact]
	public void Dragging_moves_and_sizes_the_note_and_arrow_keys_nudge_it()
	{
		Form1 form1;
		Form2 note = Load(out form1, App.Note("drag me"));
		Point start = note.Location;
		int changed = note.changed_win;
		// Dragging from (10,10) to (30,25) moves the note by 20 and 15.
		App.Mouse(note, "label1_MouseDown", MouseButtons.Left, 10, 10);
		App.Mouse(note, "label1_MouseMove", MouseButtons.Left, 30, 25);
		Assert.Equal(new Point(start.X + 20, start.Y + 15), note.Location);
		// A left arrow moves the note one pixel. Releasing the drag raises changed_win once.
		App.Call(note, "Form2_KeyDown", note, new KeyEventArgs(Keys.Left));
		App.Mouse(note, "label1_MouseUp", MouseButtons.Left, 30, 25);
		Assert.Equal(new Point(start.X + 19, start.Y + 15), note.Location);
		Assert.Equal(changed + 1, note.changed_win);
		// A point 3 pixels inside the bottom-right corner, in label coordinates. Hovering there
		// with no button first, then dragging by 30 and 20, resizes 200 by 70 to 230 by 90 and
		// turns fit_text off.
		int x = note.Width - 3 - note.label1.Left, y = note.Height - 3 - note.label1.Top;
		App.Mouse(note, "label1_MouseMove", MouseButtons.None, x, y);
		App.Mouse(note, "label1_MouseDown", MouseButtons.Left, x, y);
		App.Mouse(note, "label1_MouseMove", MouseButtons.Left, x + 30, y + 20);
		App.Mouse(note, "label1_MouseUp", MouseButtons.Left, x + 30, y + 20);
		Assert.Equal(new Size(230, 90), note.Size);
		Assert.False(note.fit_text);
	}
}
