/*
 * Drives the tool against simulated units started in standby or on state, over TCP, UDP and a
 * connection the unit opens to the tool. Each test checks the message box text, the command the
 * unit records and the screen values read back. The last test covers refusals from a unit in the
 * wrong state, a unit that has gone away, and a port of "abc".
 */
using System.Windows.Forms;
using ITF_7200Tool;
using Xunit;

public class CommunicationTests
{
	/// <summary>
	/// Looks the combo up by name each time, then picks the index through Tool.Pick.
	/// </summary>
	static void Pick(Tool tool, string combo, int index) { tool.Pick(tool.Get<ComboBox>(combo), index); }

	/// <summary>
	/// Runs for tool types 0 and 1. They differ in the user-settings command the unit sees (USRSET
	/// or USRMNTSET) and in the mode text BTN_Pj_mode shows after the round trip.
	/// </summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void UserSettingsSentAndReceivedBack(int nToolType)
	{
		using (var unit = new Unit("standby"))
		using (var tool = new Tool(nToolType))
		{
			tool.Connect(2, unit.TcpPort.ToString(), "0");
			tool.Click("BTN_Key_lock");
			tool.Click("BTN_Pj_mode");
			Assert.Equal("ユーザー設定送信に成功しました", tool.Exchange("BTN_Usr_Send"));
			unit.Saw(nToolType == 0 ? "<< USRSET" : "<< USRMNTSET");
			// Fresh data objects wipe the values just sent, so the checks below pass only if the
			// receive restores them.
			tool.Set("US_Data", new UserData());
			tool.Set("MT_Data", new MaintenanceData());
			Assert.Equal("ユーザー設定受信に成功しました", tool.Exchange("BTN_Usr_Rcv"));
			Assert.Equal("する", tool.Text("BTN_Key_lock"));
			Assert.Equal(nToolType == 0 ? "1台制御" : "２台制御", tool.Text("BTN_Pj_mode"));
			Assert.Equal("ITF-7200 Ver.1.00", tool.Text("LBL_Ver"));
		}
	}

	[Fact]
	public void UserSettingsOverUdpAndOverTcpWithTheToolWaiting()
	{
		// The unit is told to connect to this port. In the second half the tool uses connection
		// type 3 on it instead of a remote port.
		int port = Unit.FreePort();
		using (var unit = new Unit("standby", "--connect " + port))
		using (var tool = new Tool())
		{
			tool.Connect(1, unit.UdpPort.ToString(), Unit.FreePort().ToString());
			tool.Click("BTN_Off_led");
			Assert.Equal("ユーザー設定送信に成功しました", tool.Exchange("BTN_Usr_Send"));
			tool.Set("US_Data", new UserData());
			Assert.Equal("ユーザー設定受信に成功しました", tool.Exchange("BTN_Usr_Rcv"));
			Assert.Equal("点灯しない", tool.Text("BTN_Off_led"));

			tool.Connect(3, "0", port.ToString());
			// Each click steps BTN_Off_led, so the second send carries the other value: 点灯しない,
			// then 点灯する.
			tool.Click("BTN_Off_led");
			Assert.Equal("ユーザー設定送信に成功しました", tool.Exchange("BTN_Usr_Send"));
			tool.Set("US_Data", new UserData());
			Assert.Equal("ユーザー設定受信に成功しました", tool.Exchange("BTN_Usr_Rcv"));
			Assert.Equal("点灯する", tool.Text("BTN_Off_led"));
		}
	}

	[Fact]
	public void EncoderDecoderExchanges()
	{
		// The standby unit takes the full encoder/decoder send, which an on unit refuses. The
		// single-item sends and adjustments that need an on unit go to the second unit.
		using (var standby = new Unit("standby"))
		using (var unit = new Unit("on"))
		using (var tool = new Tool())
		{
			tool.Connect(2, standby.TcpPort.ToString(), "0");
			Pick(tool, "CMB_Scling", 3);
			Assert.Equal("エンコーダー/デコーダー設定送信に成功しました", tool.Exchange("BTN_EncDec_AllSend"));
			standby.Saw("<< 00000000000000000300");

			tool.Connect(2, unit.TcpPort.ToString(), "0");
			Pick(tool, "CMB_Out_size", 5);
			Pick(tool, "CMB_Out_format", 1);
			tool.Click("BTN_EncDec_OutSend");
			Assert.Equal("出力設定送信に成功しました", tool.Box());
			unit.Saw("<< SETENC051");
			Pick(tool, "CMB_Slt_Input", 1);
			Pick(tool, "CMB_Scl_size", 12);
			tool.Click("BTN_EncDec_SclSend");
			Assert.Equal("スケーラー設定送信に成功しました", tool.Box());
			unit.Saw("<< SETSCL101200");
			Pick(tool, "CMB_Auto_input_size", 1);
			Pick(tool, "CMB_S_NO", 12);
			tool.Click("BTN_EncDec_Vga1Send");
			Assert.Equal("VGA入力解像度設定送信に成功しました", tool.Box());
			unit.Saw("<< SETDEC112");
			Assert.Equal("1", tool.Text("LBL_VGA_Select"));
			// Each adjustment button appends its own Tag to the command name, so the expected text
			// is built from the same Tag.
			foreach (string b in new[] { "BTN_HShift_Left", "BTN_HShift_Default", "BTN_HShift_Right" })
				tool.Send(b, unit, "HSHIFT" + tool.Get<Button>(b).Tag);
			foreach (string b in new[] { "BTN_Phase_Minus", "BTN_Phase_Default", "BTN_Phase_Plus" })
				tool.Send(b, unit, "ISOU" + tool.Get<Button>(b).Tag);
			tool.Click("BTN_GetResolution");
			Assert.Equal("解像度取得に成功しました", tool.Box());
			Assert.Equal(" 1080p", tool.Text("LBL_Resolution"));
			Assert.Equal("エンコーダー/デコーダー設定保存に成功しました。", tool.Exchange("BTN_EncDec_DataSave"));

			// After the reset, the on unit returns the indexes picked above: 5, 12 and 12.
			tool.Set("EncDec_Data", new EncDecData());
			Assert.Equal("エンコーダー/デコーダー設定受信に成功しました", tool.Exchange("BTN_EncDec_AllRcv"));
			Assert.Equal(5, tool.Ui(() => tool.Get<ComboBox>("CMB_Out_size").SelectedIndex));
			Assert.Equal(12, tool.Ui(() => tool.Get<ComboBox>("CMB_Scl_size").SelectedIndex));
			Assert.Equal(12, tool.Ui(() => tool.Get<ComboBox>("CMB_S_NO").SelectedIndex));
			// A second reset lets GetStats be checked on its own, restoring the selected input at
			// index 1.
			tool.Set("EncDec_Data", new EncDecData());
			tool.Click("BTN_EncDec_GetStats");
			Assert.Equal("エンコーダー/デコーダー状態取得に成功しました", tool.Box());
			Assert.Equal(1, tool.Ui(() => tool.Get<ComboBox>("CMB_Slt_Input").SelectedIndex));
		}
	}

	[Fact]
	public void ProjectorSettingsOfOut1AndOut2SentAndReceivedBack()
	{
		using (var unit = new Unit("standby"))
		using (var tool = new Tool())
		{
			tool.Connect(2, unit.TcpPort.ToString(), "0");
			tool.Ui(() => tool.Get<TextBox>("TXT_ModelName").Text = "PJ-A");
			Assert.Equal("プロジェクタ設定送信に成功しました", tool.Exchange("BTN_PJ_Send"));
			unit.Saw("<< MKRST1");
			// CMB_PjNum index n addresses output n+1: MKRST1 at index 0, MKRST2 and MKRREQ2 at
			// index 1.
			Pick(tool, "CMB_PjNum", 1);
			tool.Ui(() => tool.Get<TextBox>("TXT_ModelName").Text = "PJ-B");
			Assert.Equal("プロジェクタ設定送信に成功しました", tool.Exchange("BTN_PJ_Send"));
			unit.Saw("<< MKRST2");

			// All three outputs are reset, so each model name can only come from the unit. Each
			// selection gets back its own output's name.
			tool.Set("PJ_Data", new[] { new PJData(), new PJData(), new PJData() });
			Assert.Equal("プロジェクタ設定受信に成功しました", tool.Exchange("BTN_PJ_Rcv"));
			unit.Saw("<< MKRREQ2");
			Assert.Equal("PJ-B", tool.Text("TXT_ModelName"));
			Pick(tool, "CMB_PjNum", 0);
			Assert.Equal("プロジェクタ設定受信に成功しました", tool.Exchange("BTN_PJ_Rcv"));
			Assert.Equal("PJ-A", tool.Text("TXT_ModelName"));
		}
	}

	[Fact]
	public void DetailedSettingsAndAdjustmentsSentAndReceivedBack()
	{
		using (var unit = new Unit("on"))
		using (var tool = new Tool())
		{
			tool.Connect(2, unit.TcpPort.ToString(), "0");
			tool.Click("BTN_Set_Default");
			tool.Click("BTN_HDCP_select");
			Assert.Equal("設定送信に成功しました", tool.Exchange("BTN_Set_Send"));
			tool.Set("Set_Data", new SetData());
			Assert.Equal("設定受信に成功しました", tool.Exchange("BTN_Set_Rcv"));
			Assert.Equal("自動判別", tool.Text("BTN_HDCP_select"));
			Assert.Equal("ITF-7200 Ver.1.00", tool.Text("LBL_Ver"));
			Assert.Equal("2.10", tool.Text("LBL_FPGAVer"));
			Assert.Equal("0000", tool.Text("LBL_SDI_H"));
			Assert.Equal("不明", tool.Text("LBL_SDI_Format"));

			tool.Send("BTN_tracking_Up", unit, "TRASEND1");
			tool.Send("BTN_tracking_Down", unit, "TRASEND2");
			tool.Send("BTN_tracking_Reset", unit, "TRASEND0");
			tool.Send("BTN_screen_position_L", unit, "SCRSEND1");
			tool.Send("BTN_screen_position_R", unit, "SCRSEND2");
			tool.Send("BTN_screen_position_Reset", unit, "SCRSEND0");
			Assert.Equal("調整値全送信に成功しました", tool.Exchange("BTN_All_Send"));
			unit.Saw("<< ALTRSFT");
		}
	}

	[Fact]
	public void RefusedCommandsAndALostUnitShowTheirErrors()
	{
		using (var on = new Unit("on"))
		using (var standby = new Unit("standby"))
		using (var tool = new Tool())
		{
			tool.Connect(2, on.TcpPort.ToString(), "0");
			// An on unit refuses all three full sends with the same request to switch to standby.
			foreach (string b in new[] { "BTN_Usr_Send", "BTN_PJ_Send", "BTN_EncDec_AllSend" })
				Assert.Equal("ISW-6081をスタンバイ状態にしてください", tool.Exchange(b));

			// A standby unit refuses the on-only actions. The phase button's message adds a second
			// line about resolution auto-follow.
			tool.Connect(2, standby.TcpPort.ToString(), "0");
			tool.Click("BTN_EncDec_OutSend");
			Assert.Equal("ISW-6081をオン状態にしてください", tool.Box());
			tool.Click("BTN_EncDec_SclSend");
			Assert.Equal("ISW-6081をオン状態にして、HDMI-1,2,VGA-1,2,VIDEO-1,2を選択してください!!", tool.Box());
			tool.Click("BTN_EncDec_Vga1Send");
			Assert.Equal("ISW-6081をオン状態にして、VGA-1かVGA-2を選択してください!!", tool.Box());
			tool.Click("BTN_Phase_Plus");
			Assert.Equal("ISW-6081をオン状態にして、VGA-1かVGA-2を選択してください!!\r\n解像度自動追従実行中は無効です!!", tool.Box());
			tool.Click("BTN_GetResolution");
			Assert.Equal("ISW-6081をオン状態にして、HDMI-1、2、またはVGA-1、2を選択してください!!", tool.Box());

			// With the unit gone, the next receive reports that the unit must be connected.
			standby.Dispose();
			Assert.Equal("ITF-7200を接続してください", tool.Exchange("BTN_Usr_Rcv"));
			// A port of "abc" gives the communication-settings error, and only the start of the
			// message is checked.
			tool.Connect(2, "abc", "0");
			Assert.StartsWith("通信設定エラーです。", tool.Box());
		}
	}
}
