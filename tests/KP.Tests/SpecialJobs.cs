// The special notes that Form1's timer refreshes, the startup script, and the text window (Form6).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXRIRA;
using Xunit;

/// <summary>
/// Tests drive Form1 with an ini text through App.Start, advance its timer with App.Tick, and read
/// the notes (Form2) that App.Notes returns. Each fact covers one special job: the clock and
/// meters, a network image, a text file view, a web page note, the startup script, and Form6 text
/// windows. Some results arrive in the background, so App.Wait polls a condition, ticking again
/// inside the loop when the timer must run for the value to refresh.
/// </summary>
public class SpecialJobs
{
	[Fact]
	public void Clock_and_meters_are_refreshed_every_tick()
	{
		// Five notes, one for each special kind; the assertions below index the notes in this
		// order.
		Form1 form1 = App.Start(
			App.Note("", "special_tab=tabPage_tokei", "special_tokei=yyyy<改行>MM") +
			App.Note("", "special_tab=tabPage_cpu", "special_cpu=数値") +
			App.Note("", "special_tab=tabPage_memory", "special_memory=物理") +
			App.Note("", "special_tab=tabPage_HDD", "special_HDD=Total") +
			App.Note("", "special_tab=tabPage_net", "special_net=Bytes Total/sec"));
		// One tick is enough for the clock and free memory, but the CPU, disk and network readings
		// need more ticks, so those are checked inside the Wait loop.
		App.Tick(form1);
		Form2[] notes = App.Notes();
		// The "<改行>" in the format turns into a newline, so the label shows the year and the month
		// on separate lines.
		Assert.Equal(DateTime.Now.ToString("yyyy\nMM"), notes[0].label1.Text);
		Assert.Matches(@"^空き物理 *[0-9]+MB$", notes[2].label1.Text);
		Assert.True(App.Wait(() => {
			App.Tick(form1);
			return notes[1].label1.Text.StartsWith("CPU") && notes[3].label1.Text != "" && notes[4].label1.Text != "";
		}));
		Assert.Matches(@"^CPU *-?[0-9]+%\nUSER *-?[0-9]+%\nOS *-?[0-9]+%$", notes[1].label1.Text);
		// The disk reading may show a row of question marks instead of a number.
		Assert.Matches(@"^HDD: +(\?\?\?\?\?|[0-9]+) KB/s$", notes[3].label1.Text);
		Assert.Matches(@"^ *-?[0-9]+ KB Total/sec$", notes[4].label1.Text);
	}

	[Fact]
	public void Net_image_is_reloaded_at_its_interval()
	{
		Form1 form1 = App.Start("");
		// An array is used so the server can raise the request count and the test can see it; each
		// fetch of the image adds one.
		int[] count = { 0 };
		string url = App.Serve(App.Png(30, 20), count);
		App.Tick(form1);
		Form2 note = new Form2();
		note.image_file = url + "pic.png";
		note.image_interval = "1秒";
		note.Show();
		Assert.True(App.Wait(() => note.label1.Image != null && count[0] == 1));
		// The wait is longer than the 1秒 interval, so the next tick fetches the image again.
		System.Threading.Thread.Sleep(1100);
		App.Tick(form1);
		Assert.True(App.Wait(() => count[0] == 2));
	}

	[Fact]
	public void Text_file_view_shows_the_file_in_the_tooltip_window()
	{
		App.Start("");
		App.Write("view.txt", "line one\nline two\n");
		Form2 note = new Form2();
		note.special_tab = "tabPage_view";
		note.app = App.PathOf("view.txt");
		note.text = "title";
		note.Show();
		App.Click(note, "menuItem_tooltip");
		// The tooltip window puts the note text first, then a separator line, then the file's
		// lines, with the file's LF line breaks shown as CRLF.
		Assert.Contains("title\r\n--------------------< Text File View >--------------------\r\nline one\r\nline two", note.form7.label1.Text);
	}

	[Fact]
	public void Web_page_note_navigates_and_its_width_button_is_saved()
	{
		// special_URL_bottom=True turns on the bottom flag that is checked again after going back
		// to this page.
		Form1 form1 = App.Start(App.Note("", "W=300", "special_tab=tabPage_URL", "special_URL=http://page.example/a.html", "special_URL_bottom=True"));
		App.Tick(form1);
		Form2 note = App.Notes().Single();
		UserControl1 web = note.control_ie;
		Assert.NotNull(web);
		Assert.Equal("http://page.example/a.html", web.get_URL());
		// The label_ie text is updated on the second tick, not the first.
		App.Tick(form1);
		Assert.Contains("http://page.example/a.html", App.Get<Label>(note, "label_ie").Text);
		App.Mouse(web, "button_width_MouseDown", MouseButtons.Left, 1, 1);
		// The new width reaches KP.ini only after two more ticks.
		App.Tick(form1, 2);
		Assert.Equal(web.Width, note.special_URL_W);
		Assert.Contains("special_URL_W=" + web.Width + "\n", App.Read("KP.ini"));

		// A page from the clipboard leaves the mark, bottom anchor included, to go back to.
		Clipboard.SetDataObject("http://page.example/b.html", true);
		App.Mouse(web, "button_URL_set_MouseDown", MouseButtons.Left, 1, 1);
		Assert.Equal("http://page.example/b.html", web.get_URL());
		// A page set from the clipboard has the bottom flag off.
		Assert.False(web.get_bottom());
		App.Mouse(web, "button_memory_read_MouseDown", MouseButtons.Left, 1, 1);
		Assert.Equal("http://page.example/a.html", web.get_URL());
		Assert.True(web.get_bottom());
	}

	[Fact]
	public void Startup_script_runs_in_the_monitor_before_the_layout_unless_switched_off()
	{
		// The second argument is the startup script; App.Recorder sets up recorder.sh, which
		// writes its arguments to args.txt.
		Form1 form1 = App.Start(App.Note("layout"), "exe {dir}/recorder.sh started\n");
		App.Recorder();
		// The first tick opens the monitor Form6 on Form1.form2_model, and the layout is held back
		// while the script runs.
		App.Tick(form1);
		Form6 monitor = App.Get<Form6>(Form1.form2_model, "form_monitor");
		Assert.Equal("スタートアップ - 小窓プロジェクト", monitor.Text);
		App.Tick(form1);
		Assert.Empty(App.Notes());
		Assert.True(App.Wait(() => Form1.form2_model.script_end));
		Assert.Equal("started", App.Read("args.txt").Trim());
		// After script_end, two ticks load the layout and clear startup_busy.
		App.Tick(form1, 2);
		Assert.Equal("layout", App.Notes().Single().text);
		Assert.False(Form1.startup_busy);

		// The "startup_off" argument skips the script, so the layout loads on the first tick and
		// no monitor is opened.
		form1 = App.Start(App.Note("layout"), "exe {dir}/recorder.sh started\n", "startup_off");
		App.Recorder();
		App.Tick(form1);
		Assert.Equal("layout", App.Notes().Single().text);
		Assert.Null(App.Get<Form6>(Form1.form2_model, "form_monitor"));
	}

	[Fact]
	public void Text_windows_are_kept_in_unclosed_while_open_and_make_or_edit_notes_on_closing()
	{
		Form1 form1 = App.Start(App.Note("note text"));
		App.Tick(form1);
		App.Call(form1, "menuItem_new_text_Click", null, EventArgs.Empty);
		Form6 window = App.Open<Form6>();
		Assert.True(window.new_text_mode);
		window.textBox1.Text = "typed\r\ntext";
		// After six ticks the open window's text is written to the unclosed file as a block: a
		// text= line count, followed by the lines with LF breaks.
		App.Tick(form1, 6);
		Assert.Equal("{\ntext=2\ntyped\ntext\n}\n", App.Read("KP_#unclosed.txt"));
		window.Close();
		// Closing the window turns its text into a new last note, with the CRLF breaks kept.
		App.Tick(form1);
		Assert.Equal("typed\r\ntext", App.Notes().Last().text);
		App.Tick(form1, 6);
		Assert.Equal("", App.Read("KP_#unclosed.txt"));

		Form2 note = App.Notes().First();
		App.Click(note, "menuItem_text_disp");
		window = App.Open<Form6>();
		window.textBox1.Text = "edited";
		// Escape closes an edit window and writes its text back into the note it was opened from.
		App.Call(window, "Form6_KeyDown", window, new KeyEventArgs(Keys.Escape));
		Assert.True(window.IsDisposed);
		Assert.Equal("edited", note.text);
	}
}
