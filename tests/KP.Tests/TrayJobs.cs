// One test a job of the tray icon's menu (Form1), through Form1 as Main starts it.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXRIRA;
using Xunit;

/// <summary>
/// Each fact starts Form1 from an ini text with App.Start, runs a tray or note menu item by name
/// through App.Click or App.Call, advances the timer with App.Tick, and then checks the notes, the
/// helper forms and the files written: KP.ini, KP_#last.txt, KP_#del.txt and the record files.
/// Message boxes are captured by Boxes: Boxes.Said holds the text that was shown and Boxes.Reset
/// sets the answer given. Where a job sets a static flag on Form1, such as arrange_busy or
/// undel_busy, the test checks that closing the job's window clears it.
/// </summary>
public class TrayJobs
{
	[Fact]
	public void Start_shows_the_version_window_then_the_layout_and_records_it_as_last()
	{
		// The colours are given as 0xAARRGGBB values.
		string ini = "env{\nmove_shift=False\n}\n" + App.Note("first\nsecond", "color=0xffffff80", "font_name=DejaVu Sans", "font_size=12", "font_color=0xff0000ff");
		Form1 form1 = App.Start(ini);
		form1.Show();
		// The ini text is copied unchanged to KP_#last.txt during App.Start, before the first
		// tick.
		Assert.Equal(ini, App.Read("KP_#last.txt"));
		App.Tick(form1);
		Form2 note = App.Notes().Single();
		// An LF line break in the ini becomes CRLF in the note's text.
		Assert.Equal("first\r\nsecond", note.text);
		// unchecked is needed because 0xffffff80 is larger than int.MaxValue.
		Assert.Equal(Color.FromArgb(unchecked((int)0xffffff80)), note.label1.BackColor);
		Assert.Equal(Color.FromArgb(unchecked((int)0xff0000ff)), note.label1.ForeColor);
		Assert.Equal(12f, note.label1.Font.Size);
		Assert.True(note.Visible);
		Assert.True(form1.Visible);
		// The version window shown at start is hidden after two more ticks.
		App.Tick(form1, 2);
		Assert.False(form1.Visible);
	}

	[Fact]
	public void New_note_is_kept_by_OK_and_erased_by_Cancel()
	{
		Form1 form1 = App.Start("");
		App.Tick(form1);
		// A new note comes with its Form3 editor open in edit_new mode.
		App.Click(form1, "menuItem_new");
		Form2 note = App.Notes().Single();
		Form3 form3 = App.Get<Form3>(note, "form3");
		Assert.True(form3.Visible && form3.edit_new);
		Assert.StartsWith("新規作成", form3.Text);
		form3.textBox1.Text = "kept";
		App.Click(form3, "button_ok");
		Assert.True(form3.IsDisposed);
		App.Click(form1, "menuItem_new");
		Form2 second = App.Notes().Last();
		// Cancel on a new note's editor discards that note on the next tick, so only the note kept
		// by OK remains.
		App.Click(App.Get<Form3>(second, "form3"), "button_cancel");
		App.Tick(form1);
		Assert.Equal("kept", App.Notes().Single().text);
		Assert.True(second.IsDisposed);
	}

	[Fact]
	public void Arrange_aligns_left_spaces_vertically_and_undoes()
	{
		Form1 form1 = App.Start(App.Note("a", "X=100", "Y=100") + App.Note("b", "X=300", "Y=400"));
		App.Tick(form1);
		Form2 a = App.Notes()[0], b = App.Notes()[1];
		int bLeft = b.Left, bTop = b.Top;
		App.Click(form1, "menuItem_arrange");
		Form5 form5 = App.Open<Form5>();
		// reduct scales screen positions onto Form5's map; adding 5 puts each click inside a note,
		// and clicking a note selects it.
		float reduct = App.Get<float>(form5, "reduct");
		App.Mouse(form5, "label1_MouseDown", MouseButtons.Left, (int)(reduct * (b.Left + 5)), (int)(reduct * (b.Top + 5)));
		App.Mouse(form5, "label1_MouseDown", MouseButtons.Left, (int)(reduct * (a.Left + 5)), (int)(reduct * (a.Top + 5)));
		Assert.True(a.sel && b.sel);
		App.Click(form5, "button_L");
		Assert.Equal(a.Left, b.Left);
		App.Get<NumericUpDown>(form5, "numericUpDown_Hs").Value = 10;
		App.Click(form5, "button_Hs");
		// Hs stacks b below a with the gap set in numericUpDown_Hs, so b.Top = a.Top + a.Height +
		// 10.
		Assert.Equal(a.Top + a.Height + 10, b.Top);
		// Two undo steps reverse the spacing and then the alignment, which puts b back where it
		// started.
		App.Click(form5, "button_prev");
		App.Click(form5, "button_prev");
		Assert.Equal(new Point(bLeft, bTop), b.Location);
		App.Click(form5, "button_L");
		form5.Close();   // as the title bar's close box does
		Assert.False(Form1.arrange_busy);
		App.Tick(form1, 2);
		// After aligning left again and closing, the saved entry for b has a's left edge and b's
		// original top.
		Assert.Contains("X=" + a.Left + "\nY=" + bTop, App.Read("KP.ini"));
	}

	[Fact]
	public void Disclose_and_hide_all_are_toggles()
	{
		Form1 form1 = App.Start(App.Note("shown") + App.Note("hidden", "hide_start=True"));
		App.Tick(form1);
		Form2 shown = App.Notes()[0], hidden = App.Notes()[1];
		Assert.False(hidden.Visible);
		// Disclose shows notes started hidden and sets Form1.disclose; a second click hides them
		// again.
		App.Click(form1, "menuItem_disclose");
		Assert.True(hidden.Visible && Form1.disclose);
		App.Click(form1, "menuItem_disclose");
		Assert.False(hidden.Visible);
		Assert.True(shown.Visible);
		// Hide all hides every note; a second click shows only the notes that were not started
		// hidden.
		App.Click(form1, "menuItem_hide");
		Assert.False(shown.Visible);
		App.Click(form1, "menuItem_hide");
		Assert.True(shown.Visible);
		Assert.False(hidden.Visible);
	}

	[Fact]
	public void Move_needs_shift_is_saved_in_the_env_block_and_read_back()
	{
		Form1 form1 = App.Start("env{\nmove_shift=False\n}\n");
		App.Tick(form1);
		App.Click(form1, "menuItem_move_shift");
		Assert.Contains("env{\nmove_shift=True\n}\n", App.Read("KP.ini"));
		// The static is reset before restarting from the saved KP.ini, so the true value must come
		// from the file.
		Form1.move_shift = false;
		App.Tick(App.Start(App.Read("KP.ini")));
		Assert.True(Form1.move_shift);
	}

	[Fact]
	public void Recycle_bin_gets_a_deleted_note_and_gives_it_back()
	{
		Form1 form1 = App.Start(App.Note("to the bin"));
		App.Tick(form1);
		// Deleting a note moves its text into KP_#del.txt with a date_delete entry.
		App.Click(App.Notes().Single(), "menuItem_del");
		App.Tick(form1);
		Assert.Empty(App.Notes());
		Assert.Contains("to the bin\n", App.Read("KP_#del.txt"));
		Assert.Contains("date_delete=", App.Read("KP_#del.txt"));
		App.Click(form1, "menuItem_recycle");
		Form4 form4 = App.Open<Form4>();
		ListBox list = App.Get<ListBox>(form4, "listBox1");
		Assert.Single(list.Items);
		App.Click(form4, "button_recycle");
		App.Tick(form1);
		Assert.Equal("to the bin", App.Notes().Single().text);
		// Closing the bin after restoring from it empties KP_#del.txt and clears undel_busy.
		App.Click(form4, "button_close");
		Assert.Equal("", App.Read("KP_#del.txt"));
		Assert.False(Form1.undel_busy);
	}

	[Fact]
	public void Partial_restore_from_a_record_copies_notes_and_keeps_the_file()
	{
		Form1 form1 = App.Start("");
		App.Tick(form1);
		string record = App.Note("one") + App.Note("two");
		// App.Bin opens Form4 on a record file; with index 0 selected, only the first note is
		// restored and the record file is left unchanged.
		Form4 form4 = App.Bin(true, "KP_#2026-01-01_000000.txt", record);
		App.Get<ListBox>(form4, "listBox1").SelectedIndex = 0;
		App.Click(form4, "button_recycle");
		App.Tick(form1);
		Assert.Equal("one", App.Notes().Single().text);
		App.Click(form4, "button_close");
		Assert.Equal(record, App.Read("KP_#2026-01-01_000000.txt"));
	}

	[Fact]
	public void Going_back_to_a_record_replaces_the_desktop()
	{
		Form1 form1 = App.Start(App.Note("now"));
		App.Tick(form1);
		// The "model{" block becomes Form1.form2_model, and the other block becomes the only note.
		App.Write("KP_#2026-01-01_000000.txt", App.Note("m").Replace("{", "model{") + App.Note("then"));
		App.Call(form1, "resume_win", App.PathOf("KP_#2026-01-01_000000.txt"));
		App.Call(form1, "resume_win", App.PathOf("KP_#2026-01-01_000000.txt"));
		Assert.Equal("then", App.Notes().Single().text);
		Assert.Equal("m", Form1.form2_model.text);
	}

	[Fact]
	public void Recording_the_present_writes_a_record_file_and_says_so()
	{
		Form1 form1 = App.Start(App.Note("recorded"));
		App.Tick(form1);
		App.Click(form1, "menuItem_save");
		// The message names the record file; the file is written under Application.StartupPath, so
		// it is deleted in finally.
		string name = System.Text.RegularExpressions.Regex.Match(Boxes.Said, @"KP_#[-_0-9]+\.txt").Value;
		Assert.True(name != "", Boxes.Said);
		string path = Path.Combine(Application.StartupPath, name);
		try {
			// Record files are written in Shift-JIS with CRLF line breaks.
			Assert.Contains("recorded\n", File.ReadAllText(path, App.SJIS).Replace("\r", ""));
		} finally {
			File.Delete(path);
		}
	}

	[Fact]
	public void Manual_is_built_beside_the_program_and_opened_with_iexplore()
	{
		string built = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "KP_取扱説明書.html");
		Assert.Contains("取扱説明書", File.ReadAllText(built));
		Form1 form1 = App.Start("");
		string path = Path.Combine(Application.StartupPath, "KP_取扱説明書.html");
		App.Click(form1, "menuItem_manual");
		// The click only shows a message while the manual is not in Application.StartupPath.
		Assert.Contains("KP_取扱説明書.html が、ありません。", Boxes.Said);
		File.Copy(built, path, true);
		try {
			App.IExplore();
			App.Click(form1, "menuItem_manual");
			Assert.True(App.Wait(() => File.Exists(App.PathOf("args.txt"))));
			// After App.IExplore, the launched program receives the manual's path as its only
			// argument, which args.txt records followed by a newline.
			Assert.Equal(path + "\n", File.ReadAllText(App.PathOf("args.txt")));
		} finally {
			File.Delete(path);
		}
	}

	[Fact]
	public void Version_window_shows_and_its_link_opens_the_homepage()
	{
		Form1 form1 = App.Start("");
		App.Tick(form1);
		App.Click(form1, "menuItem_ver");
		Assert.True(form1.Visible);
		App.IExplore();
		// Clicking the link hides the version window and launches an http address.
		App.Call(form1, "linkLabel_homepage_LinkClicked", null, null);
		Assert.False(form1.Visible);
		Assert.True(App.Wait(() => File.Exists(App.PathOf("args.txt"))));
		Assert.StartsWith("http://", File.ReadAllText(App.PathOf("args.txt")));
	}

	[Fact]
	public void Exit_asks_first_and_No_keeps_the_program_running()
	{
		Form1 form1 = App.Start(App.Note("active"));
		App.Tick(form1);
		App.Call(form1, "notifyIcon1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		// Every question asked from here on is answered No.
		Boxes.Reset(DialogResult.No);
		App.Notes()[0].Left += 10;
		App.Notes()[0].changed_win++;
		App.Tick(form1);
		App.Click(form1, "menuItem_exit");
		Assert.Contains("本当に、終了しますか？", Boxes.Said);
		Assert.True(App.Get<NotifyIcon>(form1, "notifyIcon1").Visible);
		// Answering No leaves the tray icon visible and keeps the moved position out of KP.ini.
		Assert.DoesNotContain("X=110", App.Read("KP.ini"));
	}
}
