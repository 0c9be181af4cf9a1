// The rules the jobs rest on: the layout format, the script line parser, the newest-file pattern,
// the reload intervals, the meters' texts and the recycle bin's list and rewrite.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRA;
using Xunit;

/// <summary>
/// Checks the rules the menu jobs rest on by driving them directly. Layouts are loaded through
/// Form1 and read back with get_form2_data. Private methods of Form1 and Form2 are invoked by name
/// through App.Call or reflection, mostly on Form1.form2_model. Meters are exercised by calling
/// their display methods on a shown note, and the recycle bin is opened on a records text through
/// App.Bin. Each test starts the app again first.
/// </summary>
public class Rules
{
	/// <summary>
	/// Starts the app, ticks once and returns the only note; Single throws if the layout made any
	/// other number.
	/// </summary>
	static Form2 Loaded(string ini)
	{
		Form1 form1 = App.Start(ini);
		App.Tick(form1);
		return App.Notes().Single();
	}

	[Fact]
	public void Layout_text_body_keeps_lines_that_look_like_an_end_or_a_key_and_is_written_back_alike()
	{
		// text=3 claims the next three lines, so "}", "Y=5" and "last" are text even though they
		// look like an end and a key. The Y=7 after them is a key again. They are written back
		// with \r\n inside and the same count.
		Form2 note = Loaded("{\ntext=3\n}\nY=5\nlast\nY=7\n}\n");
		Assert.Equal("}\r\nY=5\r\nlast", note.text);
		Assert.Equal(7, note.Y);
		Assert.Contains("\ntext=3\n}\r\nY=5\r\nlast\n", Form1.get_form2_data(note));
	}

	[Fact]
	public void Layout_bad_number_warns_and_the_rest_of_the_block_loads()
	{
		// The bad line is reported quoted and skipped, while the keys after it still load.
		Form2 note = Loaded("{\nX=abc\nY=50\ntext=1\nok\n}\n");
		Assert.Contains("ini ファイルが、壊れています。\n\"X=abc\"", Boxes.Said);
		Assert.Equal(50, note.Y);
		Assert.Equal("ok", note.text);
	}

	[Fact]
	public void Layout_fit_text_is_on_unless_exactly_False()
	{
		// The notes have no key, exactly False and "no"; only the second turns fit_text off. Only
		// False is written back, and the default writes no key.
		Form1 form1 = App.Start(App.Note("a") + App.Note("b", "fit_text=False") + App.Note("c", "fit_text=no"));
		App.Tick(form1);
		Assert.Equal(new[] { true, false, true }, App.Notes().Select(n => n.fit_text));
		Assert.Contains("fit_text=False\n", Form1.get_form2_data(App.Notes()[1]));
		Assert.DoesNotContain("fit_text", Form1.get_form2_data(App.Notes()[0]));
	}

	[Fact]
	public void Layout_colours_are_hex_with_the_alpha_byte_in_the_sign()
	{
		Form1 form1 = App.Start("");
		// Hex is read with or without 0x and in either case. An alpha byte of ff makes the int
		// negative: 0xff00ff00 is -16711936.
		Assert.Equal(-16711936, App.Call(form1, "hex2int", "0xff00ff00"));
		Assert.Equal(-16711936, App.Call(form1, "hex2int", "FF00FF00"));
		Form2 note = Loaded(App.Note("c", "color=0xff123456", "font_color=0xFFABCDEF"));
		Assert.Equal(Color.FromArgb(0x12, 0x34, 0x56), note.label1.BackColor);
		Assert.Equal(Color.FromArgb(0xab, 0xcd, 0xef), note.label1.ForeColor);
		string data = Form1.get_form2_data(note);
		Assert.Contains("color=0xff123456\n", data);
		// Colours are written back in lower case with 0x.
		Assert.Contains("font_color=0xffabcdef\n", data);
	}

	/// <summary>
	/// Calls the private get_cmd on the model note, whose last three arguments are out parameters,
	/// and returns the command and its two parameters.
	/// </summary>
	static string[] Cmd(string line)
	{
		object[] args = { line, null, null, null };
		typeof(Form2).GetMethod("get_cmd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form1.form2_model, args);
		return new[] { (string)args[1], (string)args[2], (string)args[3] };
	}

	[Fact]
	public void Script_line_splits_into_command_and_two_parameters()
	{
		App.Start("");
		// Quotes group a path with spaces and are dropped. Everything after the first parameter is
		// the second.
		Assert.Equal(new[] { "exe", "C:\\a b\\x.exe", "-x -y" }, Cmd("exe \"C:\\a b\\x.exe\" -x -y"));
		Assert.Equal(new[] { "exe", "/usr/bin/touch", "/tmp/x" }, Cmd("exe /usr/bin/touch /tmp/x"));
		Assert.Equal(new[] { "exe", "cmd.exe", "/c dir" }, Cmd("exe cmd.exe /c dir"));
		// Leading and repeated spaces are skipped, a // comment is cut off, and a missing
		// parameter is empty. The // inside the URL below is kept.
		Assert.Equal(new[] { "wait", "2", "" }, Cmd("  wait   2 // two seconds"));
		Assert.Equal(new[] { "exe", "iexplore.exe", "http://a.example/x" }, Cmd("exe iexplore.exe http://a.example/x // page"));
		// Escaped quotes inside a quoted parameter stay escaped.
		Assert.Equal(new[] { "exe", "echo", "say \\\"hi\\\"" }, Cmd("exe echo \"say \\\"hi\\\"\""));
		Assert.Equal(new[] { "", "", "" }, Cmd("// only a comment"));
	}

	[Fact]
	public void Star_with_no_match_gives_the_folder_and_no_star_is_left_as_it_is()
	{
		App.Start("");
		App.Write("a.txt", "a");
		// A star with no match gives the folder with a trailing slash, a match gives the file, and
		// a name without a star is returned unchanged.
		Assert.Equal(App.Dir + "/", App.Call(Form1.form2_model, "get_newest_file_name", App.Dir + "/*.log"));
		Assert.Equal(App.PathOf("a.txt"), App.Call(Form1.form2_model, "get_newest_file_name", App.Dir + "/a.*"));
		Assert.Equal("notes.txt", App.Call(Form1.form2_model, "get_newest_file_name", "notes.txt"));
	}

	[Fact]
	public void Reload_intervals_count_seconds_and_minutes_and_on_the_hour_waits_for_minute_zero()
	{
		App.Start("");
		Form2 note = Form1.form2_model;
		// Sets the interval, dates the last reload back by the given seconds, runs the check, and
		// reports whether the check reset that time.
		Func<string, int, bool> reloads = (interval, ago) => {
			note.image_interval = interval;
			DateTime prev = DateTime.Now.AddSeconds(-ago);
			App.Set(note, "image_interval_time_prev", prev);
			note.image_interval_reload();
			return App.Get<DateTime>(note, "image_interval_time_prev") != prev;
		};
		// Five seconds: 3 seconds ago does not reload, 6 does. Two minutes: 100 seconds does not,
		// 121 does. None never reloads.
		Assert.False(reloads("5秒", 3));
		Assert.True(reloads("5秒", 6));
		Assert.False(reloads("2分", 100));
		Assert.True(reloads("2分", 121));
		Assert.False(reloads("なし", 100000));
		string last = App.Get<string>(note, "image_interval_last_time");
		// On the hour records the hour only when the minute is zero; otherwise the last time is
		// unchanged.
		note.image_interval = "毎正時";
		note.image_interval_reload();
		Assert.Equal(DateTime.Now.Minute == 0 ? DateTime.Now.ToString("HH") : last, App.Get<string>(note, "image_interval_last_time"));
	}

	/// <summary>
	/// Starts the app and shows a new note set to the given meter tab.
	/// </summary>
	static Form2 Meter(string tab)
	{
		App.Start("");
		Form2 note = new Form2();
		note.special_tab = tab;
		note.Show();
		return note;
	}

	[Fact]
	public void Cpu_meter_shows_numbers_graph_or_one_kind()
	{
		Form2 note = Meter("tabPage_cpu");
		// The one-kind number mode gives a single line and no graph, here at 0% on the first call.
		// Graph mode gives empty text with an image, and the empty mode gives three lines plus the
		// graph.
		note.special_cpu = "数値(1種類)";
		note.cpu_info_disp2();
		Assert.Equal("CPU 0%\n", note.label1.Text);
		Assert.Null(note.label1.Image);
		note.special_cpu = "グラフ";
		note.cpu_info_disp2();
		Assert.Equal("", note.label1.Text);
		Assert.NotNull(note.label1.Image);
		note.special_cpu = "";
		note.cpu_info_disp2();
		Assert.Matches(@"^CPU *-?[0-9]+%\nUSER *-?[0-9]+%\nOS *-?[0-9]+%$", note.label1.Text);
		Assert.NotNull(note.label1.Image);
	}

	[Fact]
	public void Memory_meter_modes_choose_titles_lines_and_kinds()
	{
		Form2 note = Meter("tabPage_memory");
		Func<string, string> text = mode => { note.special_memory = mode; note.memory_info_disp(); return note.label1.Text; };
		Assert.Matches(@"^空き物理 *[0-9]+MB$", text("物理"));
		Assert.Matches(@"^空き仮想 *[0-9]+MB$", text("仮想"));
		Assert.Matches(@"^空き物理 *[0-9]+MB\n空き仮想 *[0-9]+MB$", text("物理+仮想 改行1"));
		Assert.Matches(@"^空き物理 *[0-9]+MB\n\n空き仮想 *[0-9]+MB$", text("物理+仮想 改行2"));
		Assert.Matches(@"^ *[0-9]+MB$", text("物理 タイトルなし"));
		Assert.Equal("", text("物理 グラフのみ"));
	}

	[Fact]
	public void Net_meter_shows_bits_as_kilobits_and_bytes_as_kilobytes()
	{
		Form2 note = Meter("tabPage_net");
		// net_listing fills net_list with the counter names. Bits are shown as k bit and bytes as
		// KB.
		Form1.net_listing();
		note.special_net = "Bits Total/sec";
		note.net_access_info_disp2();
		Assert.Matches(@"^ *-?[0-9]+ k bit Total/sec$", note.label1.Text);
		Assert.Contains("Bits Total/sec", Form1.net_list);
		note.special_net = "Bytes Received/sec";
		note.net_access_info_disp2();
		Assert.Matches(@"^ *-?[0-9]+ KB Received/sec$", note.label1.Text);
	}

	[Fact]
	public void Hdd_meter_names_a_disk_by_its_number_and_shows_question_marks_when_the_counter_fails()
	{
		Form2 note = Meter("tabPage_HDD");
		// The disk is named by the number before the space.
		note.special_HDD = "0 C:";
		note.HDD_access_info_disp2();
		Assert.Matches(@"^0: +(\?\?\?\?\?|[0-9]+) KB/s$", note.label1.Text);
		// Without a counter the meter shows question marks and keeps HDD_bmp as its image.
		App.Set(note, "performanceCounter_HDD", null);
		note.special_HDD = "Total";
		note.HDD_access_info_disp2();
		Assert.Equal("HDD: ????? KB/s", note.label1.Text);
		Assert.Same(App.Get<Bitmap>(note, "HDD_bmp"), note.label1.Image);
	}

	[Fact]
	public void Recycle_bin_lists_number_date_and_a_title_by_kind()
	{
		App.Start("");
		// Four records: a clock, an image, a URL and a text.
		string records = App.Note("", "special_tab=tabPage_tokei", "special_tokei=HH:mm", "date_delete=2026-01-02 03:04", "date_write=2025-12-31 00:00")
			+ App.Note("", "image_file=/pics/cat.png", "date_delete=2026-01-02 03:05")
			+ App.Note("", "special_tab=tabPage_URL", "special_URL=http://a.example/b/page.html")
			+ App.Note("  first line\nsecond", "date_delete=2026-01-02 03:06");
		Form4 form4 = App.Bin(false, "KP_#del.txt", records);
		// Each row is numbered from 0001 and shows the deletion date or a blank, a kind tag and a
		// title. The titles are the clock format, the picture's file name, the last URL segment
		// and the trimmed first line.
		Assert.Equal(new[] {
			"0001 | 2026-01-02 03:04 | DAY = HH:mm",
			"0002 | 2026-01-02 03:05 | IMG = cat.png",
			"0003 |                  | URL = page.html",
			"0004 | 2026-01-02 03:06 | TXT = first line" }, App.Get<ListBox>(form4, "listBox1").Items.Cast<string>());
		form4.Close();
		// With true the row shows date_write instead of date_delete.
		form4 = App.Bin(true, "KP_#del.txt", records);
		Assert.StartsWith("0001 | 2025-12-31 00:00 |", (string)App.Get<ListBox>(form4, "listBox1").Items[0]);
		form4.Close();
	}

	[Fact]
	public void Recycle_bin_close_writes_restores_and_erases_with_the_capture_file_but_ESC_keeps_the_erased()
	{
		App.Start("");
		Directory.CreateDirectory(Form1.cap_dir);
		string capture = Path.Combine(Form1.cap_dir, "KP_2026-01-01_000000.png");
		File.WriteAllBytes(capture, App.Png(4, 4));
		string one = App.Note("one"), two = App.Note("two"), three = App.Note("", "image_file=" + capture);
		Form4 form4 = App.Bin(false, "KP_#del.txt", one + two + three);
		ListBox list = App.Get<ListBox>(form4, "listBox1");
		// Erases the first record and restores the second, then closes with ESC. The file keeps
		// the erased one and drops the restored one.
		list.SelectedIndex = 0;
		App.Click(form4, "button_del");
		list.SelectedIndex = 1;
		App.Click(form4, "button_recycle");
		App.Click(form4, "button_ESC");
		Assert.Equal(one + three, App.Read("KP_#del.txt"));

		form4 = App.Bin(false, "KP_#del.txt", one + two + three);
		list = App.Get<ListBox>(form4, "listBox1");
		list.SelectedIndex = 0;
		App.Click(form4, "button_del");
		// An erased row shows a placeholder, and del_cancel brings its listing back.
		Assert.Equal("   *** 消去済み ***", list.Items[0]);
		App.Click(form4, "button_del_cancel");
		Assert.StartsWith("0001 |", (string)list.Items[0]);
		// Erasing a capture record asks about its file, but the file goes only when the bin is
		// closed.
		list.SelectedIndex = 2;
		App.Click(form4, "button_del");
		Assert.Contains("キャプチャ画像ファイルも消去しますか？", Boxes.Said);
		Assert.True(File.Exists(capture));
		App.Click(form4, "button_close");
		Assert.Equal(one + two, App.Read("KP_#del.txt"));
		Assert.False(File.Exists(capture));

		// A capture file that can't be deleted is reported, and the kept records are still written.
		File.WriteAllBytes(capture, App.Png(4, 4));
		// A locked capture file is reported, and the kept records are still written.
		App.Lock(capture, true);
		try {
			form4 = App.Bin(false, "KP_#del.txt", three + one + two);
			list = App.Get<ListBox>(form4, "listBox1");
			list.SelectedIndex = 0;
			App.Click(form4, "button_del");
			App.Click(form4, "button_close");
			Assert.Contains("キャプチャ画像ファイルを、消去できませんでした。", Boxes.Said);
			Assert.Equal(one + two, App.Read("KP_#del.txt"));
		} finally {
			App.Lock(capture, false);
		}
	}
}
