/*
 * Checks editing without any unit: stepping buttons, and combos writing into the data objects. It
 * also covers the EDID list's index-to-value mapping and FileDataSet_PJ copying the projector page
 * and dialogs into the selected output's PJData.
 */
using System.Windows.Forms;
using ITF_7200Tool;
using Xunit;

public class EditingTests
{
	[Fact]
	public void UserAndMaintenanceButtonsStepAndCombosStoreTheirValue()
	{
		using (var tool = new Tool())
		{
			tool.Click("BTN_Standby");
			Assert.Equal("パワーオン", tool.Text("BTN_Standby"));
			tool.Click("BTN_Standby");
			Assert.Equal("スタンバイ", tool.Text("BTN_Standby"));
			tool.Click("BTN_Option_ctl1_01");
			Assert.Equal("オルタネート", tool.Text("BTN_Option_ctl1_01"));
			Assert.Equal("モーメンタリー", tool.Text("BTN_Option_ctl1_00"));
			// BTN_Pj_mode cycles through three modes and wraps back to 1台制御.
			foreach (string text in new[] { "２台制御", "3台制御", "1台制御" })
			{
				tool.Click("BTN_Pj_mode");
				Assert.Equal(text, tool.Text("BTN_Pj_mode"));
			}
			// The Out2 combos write row 0 of MaintenanceData.btPj_cmd. Row 1 stays at its initial
			// 6, and the fifth combo is column 4.
			tool.Pick(tool.Get<ComboBox[]>("CMB_PjCmd_Ary_Out2")[4], 1);
			tool.Pick(tool.Get<ComboBox>("CMB_Ini_ch"), 3);
			Assert.Equal(1, tool.Get<MaintenanceData>("MT_Data").btPj_cmd[0, 4]);
			Assert.Equal(6, tool.Get<MaintenanceData>("MT_Data").btPj_cmd[1, 4]);
			Assert.Equal(3, tool.Get<UserData>("US_Data").btIni_ch);
		}
	}

	[Fact]
	public void DetailedSettingsStepFromNoDataAndMapTheEdidList()
	{
		using (var tool = new Tool())
		{
			tool.Click("BTN_scaler_on");
			Assert.Equal("スケーラ有(表示固定)", tool.Text("BTN_scaler_on"));
			var edid = tool.Get<ComboBox>("CMB_EDID_GetTime");
			// The EDID list is not in value order: index 2 stores 0, index 4 stores 4, and index 0
			// stores 1.
			tool.Pick(edid, 2);
			Assert.Equal(0, tool.Get<SetData>("Set_Data").btEDID_GetTime);
			tool.Pick(edid, 4);
			Assert.Equal(4, tool.Get<SetData>("Set_Data").btEDID_GetTime);
			tool.Pick(edid, 0);
			Assert.Equal(1, tool.Get<SetData>("Set_Data").btEDID_GetTime);
		}
	}

	[Fact]
	public void OutputSelectorShowsThatOutputAndItsDialogsFeedItsData()
	{
		using (var tool = new Tool())
		{
			var pj = tool.Get<PJData[]>("PJ_Data")[2];
			pj.sModel_maker = "OUT3-PJ";
			pj.sChg_kind3 = "RGB";
			// Selecting index 2 shows PJ_Data[2], and its third change name fills Items[2] of the
			// Out3 combos.
			tool.Pick(tool.Get<ComboBox>("CMB_PjNum"), 2);
			Assert.Equal("OUT3-PJ", tool.Text("TXT_ModelName"));
			Assert.Equal("RGB", tool.Ui(() => tool.Get<ComboBox[]>("CMB_PjCmd_Ary_Out3")[0].Items[2]));
			Assert.Equal(6, tool.Ui(() => tool.Get<ComboBox[]>("CMB_PjCmd_Ary_Out3")[0].SelectedIndex));

			var pjon = tool.Get<FRM_PJOn>("FM_PJOn");
			tool.Click("BTN_PJOn");
			Tool.Shown(pjon);
			pjon.Invoke((System.Action)(() => { pjon.TXT_OnAC1_Ofset.Text = "17"; pjon.Close(); }));
			var cmd = tool.Get<FRM_Cmd>("FM_Cmd");
			tool.Click("BTN_Cmd");
			Tool.Shown(cmd);
			cmd.Invoke((System.Action)(() => { cmd.TXT_MuteOnBinary.Text = "02 4D 03"; cmd.Close(); }));
			// FileDataSet_PJ copies into PJ_Data[2] only, so output 1's mute command stays empty.
			tool.Call("FileDataSet_PJ");
			Assert.Equal(17, pj.btOnAC1_Ofset);
			Assert.Equal("02 4D 03", pj.sCmd_mute_on);
			Assert.Equal("", tool.Get<PJData[]>("PJ_Data")[0].sCmd_mute_on);
		}
	}
}
