/*
 * Checks the window's pages and its initial No Data display, saving and loading settings and
 * projector files, and reading each block the unit returns. File tests use random temp paths and
 * drive the save and open dialogs through tool.FileDialog. They then compare the message box text
 * and the restored controls. Block tests build each block with the tool's own CreateCommand
 * methods, reset the data, and pass the block back through AnalyzCommand.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ITF_7200Tool;
using Xunit;

public class ScreenAndFileTests
{
	/// <summary>
	/// Builds a random file name in the temp folder. The tests delete their main files at the end.
	/// </summary>
	static string TempFile(string ext) { return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ext); }

	[Fact]
	public void WindowOpensWithItsPagesAndTheSetPageOnNoData()
	{
		using (var tool = new Tool())
		{
			Assert.Equal(new[] { "ユーザー設定", "メンテナンス", "エンコーダー/デコーダー", "プロジェクタ設定", "詳細設定", "調整" },
				tool.Ui(() => tool.Get<TabControl>("TAB_Main").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
			// Before any receive or load, the detailed settings show No Data, while user settings
			// already show initial values such as スタンバイ.
			Assert.Equal("No Data", tool.Text("BTN_scaler_on"));
			Assert.Equal("No Data", tool.Ui(() => tool.Get<ComboBox>("CMB_HDMIresolution").SelectedItem));
			Assert.Equal("No Data", tool.Ui(() => tool.Get<ComboBox>("CMB_EDID_GetTime").SelectedItem));
			Assert.Equal("No Data", tool.Ui(() => tool.Get<ComboBox>("CMB_scaler").SelectedItem));
			Assert.Equal("スタンバイ", tool.Text("BTN_Standby"));
		}
	}

	[Fact]
	public void SettingsFileSavedAndLoadedBackShowsItsValues()
	{
		string path = TempFile(".usr");
		using (var tool = new Tool())
		{
			// The test starts from the defaults, so after loading, the HDMI resolution shows "1"
			// rather than No Data.
			tool.Click("BTN_Set_Default");
			tool.Click("BTN_scaler_asp");
			tool.Click("BTN_Off_Search");
			tool.Pick(tool.Get<ComboBox>("CMB_Off_wait"), 3);
			tool.Click("BTN_Set_File_Save");
			tool.FileDialog("SFD_File_Save", path);
			Assert.Equal("設定ファイル書き込みに成功しました", tool.Box());
			// A saved settings file begins with the model line ITF-7200.
			Assert.Equal("ITF-7200", File.ReadLines(path).First());

			tool.Set("Set_Data", new SetData());
			tool.Click("BTN_Set_File_Slt");
			tool.FileDialog("OFD_File_Slt", path);
			Assert.Equal("設定ファイル読込みに成功しました。", tool.Box());
			Assert.Equal("アスペクト無視", tool.Text("BTN_scaler_asp"));
			Assert.Equal("入力連動", tool.Text("BTN_Off_Search"));
			Assert.Equal(3, tool.Ui(() => tool.Get<ComboBox>("CMB_Off_wait").SelectedIndex));
			// A loaded value removes the No Data entry from the list, not only from the selection.
			Assert.Equal("1", tool.Ui(() => tool.Get<ComboBox>("CMB_HDMIresolution").SelectedItem));
			Assert.DoesNotContain("No Data", tool.Ui(() => tool.Get<ComboBox>("CMB_HDMIresolution").Items.Cast<string>().ToArray()));
			Assert.Equal(Path.GetFileName(path), tool.Text("LBL_Set_File_Name"));

			string bad = TempFile(".usr");
			// A file whose first line names another model is refused with the read-failure
			// message.
			File.WriteAllText(bad, "ITF-7300\n1\n");
			tool.Click("BTN_File_Slt");
			tool.FileDialog("OFD_File_Slt", bad);
			Assert.Equal("設定ファイル読込みに失敗しました。ファイルを確認してください。", tool.Box());
		}
		File.Delete(path);
	}

	[Fact]
	public void ProjectorFileSavedAndLoadedBackShowsItsValues()
	{
		string path = TempFile(".isw");
		using (var tool = new Tool())
		{
			var cmd = tool.Get<FRM_Cmd>("FM_Cmd");
			var pjon = tool.Get<FRM_PJOn>("FM_PJOn");
			tool.Ui(() =>
			{
				tool.Get<TextBox>("TXT_ModelName").Text = "機種A";
				tool.Get<TextBox>("TXT_DelayTime1").Text = "70000";
				tool.Get<TextBox>("TXT_CheckCode").Text = "A5";
				cmd.TXT_PowerOnBinary.Text = "02 50 4F 4E 03";
				pjon.TXT_OffAC4_Data.Text = "7F";
				pjon.CMB_OnCheck.SelectedIndex = 1;
			});
			tool.Click("BTN_PJ_File_Save");
			tool.FileDialog("SFD_File_Save", path);
			Assert.Equal("設定ファイル書き込みに成功しました", tool.Box());

			// Default_PJ and then PJDataSet blank the screen, so the values checked after the load
			// can only come from the file.
			tool.Call("Default_PJ");
			tool.Call("PJDataSet");
			Assert.Equal("", tool.Text("TXT_ModelName"));
			tool.Click("BTN_PJ_File_Slt");
			tool.FileDialog("OFD_File_Slt", path);
			// The message names OUT1 because CMB_PjNum is still at index 0.
			Assert.Equal("OUT1の設定ファイル読込みに成功しました。", tool.Box());
			Assert.Equal("機種A", tool.Text("TXT_ModelName"));
			Assert.Equal("70000", tool.Text("TXT_DelayTime1"));
			Assert.Equal("A5", tool.Text("TXT_CheckCode"));
			Assert.Equal("02 50 4F 4E 03", tool.Ui(() => cmd.TXT_PowerOnBinary.Text));
			Assert.Equal("7F", tool.Ui(() => pjon.TXT_OffAC4_Data.Text));
			Assert.Equal(1, tool.Ui(() => pjon.CMB_OnCheck.SelectedIndex));

			// A file that stops before the optional maker code, monitor code and on/off checks
			// loads with those back at their initial values.
			string shortFile = TempFile(".isw");
			// Removing the last 50 lines cuts the file before those settings while keeping the
			// model name, which still loads as 機種A.
			File.WriteAllLines(shortFile, File.ReadAllLines(path).Take(File.ReadAllLines(path).Length - 50), Encoding.Default);
			tool.Click("BTN_PJ_File_Slt");
			tool.FileDialog("OFD_File_Slt", shortFile);
			Assert.Equal("OUT1の設定ファイル読込みに成功しました。", tool.Box());
			Assert.Equal("00", tool.Text("TXT_CheckCode"));
			Assert.Equal("00", tool.Ui(() => pjon.TXT_OffAC4_Data.Text));
			Assert.Equal("機種A", tool.Text("TXT_ModelName"));
		}
		File.Delete(path);
	}

	// Each block as the unit sends it back, handed to AnalyzCommand as the receive path does.
	static void Receive(Tool tool, string button, string cmd, string block)
	{
		// NowBtn and NowSendCmd make AnalyzCommand treat the block as the reply to that button's
		// command, for example USRREQ\r for BTN_Usr_Rcv.
		tool.Set("NowBtn", tool.Get<Button>(button));
		tool.Set("NowSendCmd", cmd);
		// BeginInvoke queues the call on the form's thread without waiting. That leaves the test
		// thread free to read the message box with tool.Box().
		tool.Main.BeginInvoke((System.Action)(() => tool.Call("AnalyzCommand", Encoding.ASCII.GetBytes(block))));
		tool.Box();
	}

	[Fact]
	public void EachDataBlockIsReadBackAndShown()
	{
		using (var tool = new Tool())
		{
			var us = tool.Get<UserData>("US_Data");
			var mt = tool.Get<MaintenanceData>("MT_Data");
			// These are non-initial values in both data objects, so each check below passes only
			// if the block carries that value.
			us.btPj_use = 1; us.btPj_cmd[5] = 2; us.btOption_ctl1[2] = 1; mt.btPj_mode = 2; mt.btPj_cmd[1, 0] = 3;
			string usr = (string)tool.Call("CreateCommand_USMTData");
			tool.Set("US_Data", new UserData());
			tool.Set("MT_Data", new MaintenanceData());
			Receive(tool, "BTN_Usr_Rcv", "USRREQ\r", usr);
			Assert.Equal("有り", tool.Text("BTN_Pj_use"));
			Assert.Equal("オルタネート", tool.Text("BTN_Option_ctl1_02"));
			// btPj_mode 2 is the third step of the cycle that starts at 1台制御, so it shows 3台制御.
			Assert.Equal("3台制御", tool.Text("BTN_Pj_mode"));
			Assert.Equal(2, tool.Ui(() => tool.Get<ComboBox[]>("CMB_PjCmd_Ary_Out1")[5].SelectedIndex));
			// mt.btPj_cmd[1,0] = 3 lands in the first Out3 combo, so maintenance row 1 feeds Out3
			// just as row 0 feeds Out2.
			Assert.Equal(3, tool.Ui(() => tool.Get<ComboBox[]>("CMB_PjCmd_Ary_Out3")[0].SelectedIndex));

			var ed = tool.Get<EncDecData>("EncDec_Data");
			ed.btOut_size_adjust = 42; ed.btScl_aspct_adjust = 1;
			string enc = (string)tool.Call("CreateCommand_EncDecTData");
			tool.Set("EncDec_Data", new EncDecData());
			Receive(tool, "BTN_EncDec_AllRcv", "FPGAREQ\r", enc);
			Assert.Equal(42, tool.Ui(() => tool.Get<ComboBox>("CMB_Out_size").SelectedIndex));
			Assert.Equal(1, tool.Ui(() => tool.Get<ComboBox>("CMB_Scl_aspct").SelectedIndex));

			var pj = tool.Get<PJData[]>("PJ_Data")[0];
			// nCooling 90000 needs its uint range, and btCmd_chg_len[5] is the sixth length box.
			// 0xFE comes back as the text FE.
			pj.sModel_maker = "PJ-1"; pj.nCooling = 90000; pj.sChg_kind1 = "HDMI"; pj.btCmd_chg_len[5] = 9; pj.btOffAC4_Data = 0xFE;
			string pjb = (string)tool.Call("CreateCommand_PJData");
			tool.Call("Default_PJ");
			Receive(tool, "BTN_PJ_Rcv", "MKRREQ1\r", pjb);
			Assert.Equal("PJ-1", tool.Text("TXT_ModelName"));
			Assert.Equal("90000", tool.Text("TXT_CoolingTime"));
			Assert.Equal("9", tool.Ui(() => tool.Get<FRM_Cmd>("FM_Cmd").TXT_ChangeLen6.Text));
			Assert.Equal("FE", tool.Ui(() => tool.Get<FRM_PJOn>("FM_PJOn").TXT_OffAC4_Data.Text));
			Assert.Equal("HDMI", tool.Ui(() => tool.Get<ComboBox[]>("CMB_PjCmd_Ary_Out1")[0].Items[0]));

			var sd = new SetData { btHDMI_resolution = 7, btoutkind_select = 1, btHDCPkind_select = 0, btSMPTE_mode = 2, btHDCPmusk_select = 1, btHDMI_Cut = 3,
				btscaler_on = 0, btHDCP_Retry = 1, btscaler_asp = 0, btEDID_GetTime = 0, btOff_Search = 1, btOff_wait = 4, btOff_Cond = 0,
				btSDI_Format = 2, btSDI_Frame = 3, btSDI_H4 = 1, btSDI_H3 = 9, btSDI_H2 = 2, btSDI_H1 = 0, btSDI_V4 = 1, btSDI_V3 = 0, btSDI_V2 = 8, btSDI_V1 = 0 };
			tool.Set("Set_Data", sd);
			string set = (string)tool.Call("CreateCommand_SetData");
			// The detailed-settings block is a fixed 53 characters.
			Assert.Equal(53, set.Length);
			tool.Set("Set_Data", new SetData());
			Receive(tool, "BTN_Set_Rcv", "SETRECEIVE\r", set);
			// The SDI digits come back in order H4 to H1 and V4 to V1, giving 1920 and 1080.
			Assert.Equal("1920", tool.Text("LBL_SDI_H"));
			Assert.Equal("1080", tool.Text("LBL_SDI_V"));
			Assert.Equal("SMPTE", tool.Text("LBL_SDI_Format"));
			Assert.Equal("60i", tool.Text("LBL_SDI_Frame"));
			Assert.Equal("7", tool.Ui(() => tool.Get<ComboBox>("CMB_HDMIresolution").SelectedItem));
			// btEDID_GetTime 0 shows the list entry "0", even though that entry sits at index 2.
			Assert.Equal("0", tool.Ui(() => tool.Get<ComboBox>("CMB_EDID_GetTime").SelectedItem));
			Assert.Equal(4, tool.Ui(() => tool.Get<ComboBox>("CMB_Off_wait").SelectedIndex));
			Assert.Equal("SDI周期信号", tool.Text("BTN_Off_Cond"));
			Assert.Equal("DVI", tool.Text("BTN_Digital_select"));
		}
	}
}
