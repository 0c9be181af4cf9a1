// Test helper: starts Form1 the way Main does, in a folder of its own, and drives it as the
// program does (Form1's timer tick, menu clicks, the handlers of buttons and mouse events).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IXRIRA;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class App
{
	public static readonly Encoding SJIS = Encoding.GetEncoding("Shift_JIS");
	public static string Dir;
	static Form1 last;
	const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	/// <summary>A new Form1 after its Load, with KP.ini (and KP_#startup.txt) written first; its timer is driven by Tick.</summary>
	public static Form1 Start(string ini = null, string startup = null, params string[] args)
	{
		if (last != null) {
			foreach (Form f in Form1.form2s.OwnedForms) { f.Dispose(); }
			last.Dispose();
		}
		Dir = Path.Combine(Path.GetTempPath(), "kp_test_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		Form1.id_count = 0;
		Form1.monitor_time = 0;
		Form1.save_time = 0;
		Form1.hide = Form1.disclose = Form1.move_shift = Form1.startup_busy = false;
		Form1.undel_win_req = Form1.save6_req = false;
		Form1.form_message = null;
		Form1.cap_dir = Path.Combine(Dir, "Screen Capture Files");
		Form1.cap_file = "";
		Boxes.Reset();
		Form1 form1 = new Form1();
		foreach (string s in new[] { "ini_file=KP.ini", "las_file=KP_#last.txt", "del_file=KP_#del.txt", "del_old=KP_#log_del.ini", "unc_file=KP_#unclosed.txt", "sta_file=KP_#startup.txt" }) {
			string[] kv = s.Split('=');
			Set(form1, kv[0], Path.Combine(Dir, kv[1]));
		}
		if (ini != null) { Write("KP.ini", ini); }
		if (startup != null) { Write("KP_#startup.txt", startup.Replace("{dir}", Dir)); }
		if (args.Contains("startup_off")) { Set(form1, "startup_off", true); }
		form1.Show();   // as Application.Run does, so Load runs once and a later Show does not run it again
		Get<System.Windows.Forms.Timer>(form1, "timer1").Stop();
		last = form1;
		return form1;
	}

	/// <summary>One tick of Form1's timer.</summary>
	public static void Tick(Form1 form1, int n = 1)
	{
		for (int i = 0; i < n; i++) {
			Call(form1, "timer1_Tick", null, EventArgs.Empty);
			Get<System.Windows.Forms.Timer>(form1, "timer1").Stop();
		}
	}

	public static Form2[] Notes()
	{
		return Form1.form2s.OwnedForms.Cast<Form2>().ToArray();
	}

	/// <summary>A note block in KP.ini's format.</summary>
	public static string Note(string text, params string[] keys)
	{
		string[] lines = text.Split('\n');
		return "{\nX=100\nY=100\nW=200\nH=70\n" + (text == "" ? "" : "text=" + lines.Length + "\n" + text + "\n")
			+ string.Concat(keys.Select(k => k + "\n")) + "}\n";
	}

	public static object Call(object target, string name, params object[] args)
	{
		Type type = target as Type ?? target.GetType();
		MethodInfo m = type.GetMethods(ALL).First(x => x.Name == name && x.GetParameters().Length == args.Length
			&& x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
		try {
			return m.Invoke(target is Type ? null : target, args);
		} catch (TargetInvocationException e) {
			throw e.InnerException;
		}
	}

	/// <summary>What a click on the menu item or button runs (OnClick).</summary>
	public static void Click(object owner, string name)
	{
		Call(Get<object>(owner, name), "OnClick", EventArgs.Empty);
	}

	public static void Mouse(object target, string handler, MouseButtons button, int x, int y, int clicks = 1)
	{
		Call(target, handler, target, new MouseEventArgs(button, clicks, x, y, 0));
	}

	public static T Get<T>(object target, string name)
	{
		Type type = target as Type ?? target.GetType();
		for (; type != null; type = type.BaseType) {
			FieldInfo f = type.GetField(name, ALL);
			if (f != null) { return (T)f.GetValue(target is Type ? null : target); }
		}
		throw new MissingFieldException(name);
	}

	public static void Set(object target, string name, object value)
	{
		(target.GetType().GetField(name, ALL)).SetValue(target, value);
	}

	public static string PathOf(string name) { return Path.Combine(Dir, name); }
	public static string Read(string name) { return File.ReadAllText(PathOf(name), SJIS).Replace("\r", ""); }
	public static void Write(string name, string text) { File.WriteAllText(PathOf(name), text, SJIS); }

	/// <summary>Pumps the message loop until cond holds (or 10 s pass).</summary>
	public static bool Wait(Func<bool> cond, int ms = 10000)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (DateTime.Now < end) {
			Application.DoEvents();
			if (cond()) { return true; }
			Thread.Sleep(50);
		}
		return cond();
	}

	public static T Open<T>() where T : Form
	{
		return Application.OpenForms.OfType<T>().LastOrDefault();
	}

	/// <summary>Form4 over a file of records, shown as the recycle bin (keep false) or a record (keep true).</summary>
	public static Form4 Bin(bool keep, string name, string records)
	{
		Write(name, records);
		Form4 form4 = new Form4();
		form4.keep = keep;
		form4.del_file = PathOf(name);
		form4.encoding = SJIS;
		form4.Show();
		return form4;
	}

	/// <summary>Runs action on the first T that opens (a modal dialog the test thread waits in).</summary>
	public static void WhenOpen<T>(Action<T> action) where T : Form
	{
		new Thread(() => {
			for (int i = 0; i < 200; i++) {
				Thread.Sleep(50);
				T form;
				try { form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated); } catch { continue; }
				if (form != null) {
					form.BeginInvoke(new MethodInvoker(() => action(form)));
					return;
				}
			}
		}) { IsBackground = true }.Start();
	}

	/// <summary>A web server on this machine's loopback that answers every request with body; count counts them.</summary>
	public static string Serve(byte[] body, int[] count)
	{
		var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		port.Start();
		string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)port.LocalEndpoint).Port + "/";
		port.Stop();
		var listener = new System.Net.HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(() => {
			while (true) {
				var context = listener.GetContext();
				count[0]++;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return url;
	}

	public static byte[] Png(int width, int height)
	{
		using (var bitmap = new System.Drawing.Bitmap(width, height))
		using (var stream = new MemoryStream()) {
			bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
			return stream.ToArray();
		}
	}

	/// <summary>iexplore.exe on PATH: a recorder of its argument.</summary>
	public static void IExplore()
	{
		Recorder("iexplore.exe");
		string path = Environment.GetEnvironmentVariable("PATH");
		if (!path.StartsWith(Dir)) { Environment.SetEnvironmentVariable("PATH", Dir + ":" + path); }
	}

	/// <summary>Makes a file undeletable (chattr +i), as a file in use or read-only is on Windows, or deletable again.</summary>
	public static void Lock(string path, bool on)
	{
		System.Diagnostics.Process.Start("chattr", (on ? "+i" : "-i") + " '" + path + "'").WaitForExit();
	}

	/// <summary>An executable that appends its arguments to args.txt in the test folder, then lives a while.</summary>
	public static string Recorder(string name = "recorder.sh")
	{
		string path = PathOf(name);
		File.WriteAllText(path, "#!/bin/sh\necho \"$@\" >> '" + PathOf("args.txt") + "'\nsleep 2\n");
		File.SetAttributes(path, FileAttributes.Normal);
		System.Diagnostics.Process.Start("chmod", "+x '" + path + "'").WaitForExit();
		return path;
	}
}

/// <summary>Answers the message boxes that a path shows, and keeps what they said.</summary>
static class Boxes
{
	public static DialogResult Answer = DialogResult.Yes;
	public static string Said = "";
	static System.Threading.Timer timer = new System.Threading.Timer(Poll, null, 100, 100);

	public static void Reset(DialogResult answer = DialogResult.Yes)
	{
		Answer = answer;
		Said = "";
	}

	static void Poll(object state)
	{
		Form[] forms;
		try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch { return; }
		foreach (Form f in forms) {
			if (f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && f.Tag == null) {
				f.Tag = "answered";
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				Said += (text == null ? "" : text.GetValue(f)) + "\n";
				f.BeginInvoke(new MethodInvoker(() => f.DialogResult = Answer));
			}
		}
	}
}
