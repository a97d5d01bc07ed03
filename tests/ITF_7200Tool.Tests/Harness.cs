using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ITF_7200Tool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs FRM_Main on its own UI thread and lets a test press its buttons, answer its message boxes
// (Mono's MessageBoxForm, found in Application.OpenForms) and fill in its file dialogs.
sealed class Tool : IDisposable
{
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	public FRM_Main Main;
	// One UI thread for the whole run: Mono's X11 driver mixes up windows of several UI threads.
	static readonly Control uiThread = StartUiThread();

	static Control StartUiThread()
	{
		Control marshal = null;
		var ready = new ManualResetEvent(false);
		new Thread(() => { marshal = new Control(); marshal.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true }.Start();
		ready.WaitOne();
		return marshal;
	}

	public Tool(int nToolType = 0)
	{
		// Fonts left by the previous window are finalized now, not while this one draws
		// (libgdiplus may crash when a font is freed on the finalizer thread during drawing).
		GC.Collect();
		GC.WaitForPendingFinalizers();
		var ready = new ManualResetEvent(false);
		uiThread.Invoke((Action)(() => { Main = new FRM_Main { nToolType = nToolType }; Main.Shown += (s, e) => ready.Set(); Main.Show(); }));
		Assert.True(ready.WaitOne(20000), "window did not open");
	}

	public static object Field(object o, string name)
	{
		for (Type t = o.GetType(); ; t = t.BaseType)
		{
			FieldInfo fi = t.GetField(name, Any);
			if (fi != null) return fi.GetValue(o);
		}
	}

	public T Get<T>(string name) { return (T)Field(Main, name); }

	public void Set(string name, object value) { Ui(() => typeof(FRM_Main).GetField(name, Any).SetValue(Main, value)); }

	public T Ui<T>(Func<T> f) { return (T)Main.Invoke(f); }

	public void Ui(Action a) { Main.Invoke(a); }

	public object Call(string method, params object[] args)
	{
		try
		{
			return Ui(() => typeof(FRM_Main).GetMethod(method, Any).Invoke(Main, args));
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	public string Text(string control) { return Ui(() => Get<Control>(control).Text); }

	// Shows the button's page and presses it without waiting: a modal box may open from it.
	public void Click(string button)
	{
		Main.BeginInvoke((Action)(() =>
		{
			Button btn = Get<Button>(button);
			if (btn.Parent is TabPage) Get<TabControl>("TAB_Main").SelectedTab = (TabPage)btn.Parent;
			btn.PerformClick();
		}));
	}

	// The user picks an entry in a combo box (SelectionChangeCommitted is what a pick raises).
	public void Pick(ComboBox cmb, int index)
	{
		Ui(() =>
		{
			cmb.SelectedIndex = index;
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", Any).Invoke(cmb, new object[] { EventArgs.Empty });
		});
	}

	public static Form WaitForm(Func<Form, bool> match, int ms = 15000)
	{
		for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms; Thread.Sleep(50))
		{
			Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(match);
			if (f != null && f.Visible) return f;
		}
		throw new TimeoutException("no such window");
	}

	// Waits for the next message box, answers it and returns its text.
	public string Box(DialogResult answer = DialogResult.OK)
	{
		Form box = WaitForm(f => f.GetType().Name == "MessageBoxForm");
		string text = (string)Field(box, "msgbox_text");
		Thread.Sleep(100);
		box.Invoke((Action)(() => box.DialogResult = answer));
		for (int i = 0; i < 100 && Application.OpenForms.Cast<Form>().Contains(box); i++) Thread.Sleep(20);
		return text;
	}

	// Fills in the open or save dialog held in the named field with a path and accepts it.
	public void FileDialog(string dialog, string path)
	{
		FileDialog dlg = Get<FileDialog>(dialog);
		Form form = (Form)Field(dlg, "form");
		Shown(form);
		form.Invoke((Action)(() =>
		{
			((ComboBox)Field(dlg, "fileNameComboBox")).Text = path;
			((Button)Field(dlg, "openSaveButton")).PerformClick();
		}));
	}

	// Waits until a dialog is up (Mono's TextBox fails if its window hides while still showing).
	public static void Shown(Form form)
	{
		for (int i = 0; i < 200 && !form.Visible; i++) Thread.Sleep(50);
		Thread.Sleep(300);
	}

	// Sets the link in the 通信設定 dialog as a user does (type: 0 RS-232C, 1 UDP, 2 TCP, 3 TCP waiting).
	public void Connect(int type, string sendPort, string receivePort)
	{
		FRM_Cnt cnt = Get<FRM_Cnt>("FM_Cnt");
		Click("BTN_Connect");
		Shown(cnt);
		cnt.Invoke((Action)(() =>
		{
			new[] { cnt.RDB_232C, cnt.RDB_UDP, cnt.RDB_TCPIP, cnt.RDB_TCPIP }[type].Checked = true;
			cnt.CMB_TcpType.SelectedIndex = type == 3 ? 1 : 0;
			cnt.TXT_IPAdress.Text = "127.0.0.1";
			cnt.TXT_SendPort.Text = sendPort;
			cnt.TXT_RecivePort.Text = receivePort;
			cnt.BTN_OK.PerformClick();
		}));
		for (int i = 0; i < 200 && cnt.Visible; i++) Thread.Sleep(50);
	}

	// Presses a button that sends at once and waits until its exchange has closed the link.
	public void Send(string button, Unit unit, string command)
	{
		Click(button);
		unit.Saw("<< " + command);
		for (int i = 0; i < 200 && Ui(() => Get<bool>("bConnected")); i++) Thread.Sleep(50);
	}

	// Presses a button that asks first, confirms, and returns the text of the box that ends the exchange.
	public string Exchange(string button)
	{
		Click(button);
		Assert.EndsWith("よろしいですか？", Box());
		return Box();
	}

	public void Dispose()
	{
		Ui(() =>
		{
			foreach (string name in new[] { "FM_Cnt", "FM_Cmd", "FM_PJOn", "OFD_File_Slt", "SFD_File_Save" }) Get<IDisposable>(name).Dispose();
			Main.Close();
		});
	}
}

// The unit's stand-in (stubs/UnitStub) as a separate process on free loopback ports.
sealed class Unit : IDisposable
{
	public readonly int TcpPort = FreePort(), UdpPort = FreePort();
	readonly Process proc;

	public Unit(string power, string extra = "")
	{
		string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Unit).Assembly.CodeBase).LocalPath), "UnitStub.exe");
		proc = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {TcpPort} --udp {UdpPort} --power {power} {extra}")
			{ UseShellExecute = false, RedirectStandardOutput = true });
		Assert.Equal("ready", proc.StandardOutput.ReadLine());
		new Thread(() => { string line; while ((line = proc.StandardOutput.ReadLine()) != null) lock (log) log.AppendLine(line); }) { IsBackground = true }.Start();
	}

	readonly System.Text.StringBuilder log = new System.Text.StringBuilder();

	// Waits until the stand-in has logged this line ("<< command" or ">> reply").
	public void Saw(string line)
	{
		for (int i = 0; i < 200; i++, Thread.Sleep(50)) lock (log) if (log.ToString().Contains(line + Environment.NewLine)) return;
		lock (log) Assert.Contains(line, log.ToString());
	}

	public static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose()
	{
		if (!proc.HasExited) proc.Kill();
		proc.WaitForExit();
	}
}
