/*
 * Copies the settings held in Set_Data and in the projector record PJ_Data[PJNum] into the tool's
 * controls, including controls on the FM_Cmd and FM_PJOn forms. SetDataSet turns each basic
 * setting into a button caption or a combo selection, plus a background colour. Each setting has
 * one value shown light green, other known values shown light red, and anything out of range shown
 * yellow. PJDataSet fills the projector page from the record chosen by PJNum. PJCmdListToCMB
 * rebuilds the shared PJCmdList of seven switch-command names and loads it into the combo boxes
 * for that projector's output. Both projector methods read PJNum, so it must be set before either
 * is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace ITF_7200Tool
{
	public partial class FRM_Main : Form
	{
		/*------------------------------------------------------------------------------
		' 基本設定ページ用データセット処理
		' 
		'------------------------------------------------------------------------------*/
		private void SetDataSet()
		{
			// A value outside its list leaves that list with no selection, and its colour shows
			// yellow. An exception from any step is swallowed here. Controls after the failing
			// one keep their previous state, so keep this order in mind when adding settings.
			try
			{
				//スケーラ有無状態
				if (Set_Data.btscaler_on == 0)
				{
					// Here value 0 is light red and value 1 light green, the reverse of most
					// toggles below, which are green at 0; swapping these branches would swap
					// which state is highlighted.
					BTN_scaler_on.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_scaler_on.Text = "スケーラ有(表示固定)";
				}
				else if (Set_Data.btscaler_on == 1)
				{
					BTN_scaler_on.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_scaler_on.Text = "スケーラ無(入力に追従)";
				}
				else
				{
					// Any value other than 0 or 1, such as 2 or 255, ends up here, so the button
					// shows No Data in yellow rather than either state; the toggles below follow
					// the same rule.
					BTN_scaler_on.BackColor = System.Drawing.Color.Yellow;
					BTN_scaler_on.Text = "No Data";
				}
				//アスペクト維持
				if (Set_Data.btscaler_asp == 0)
				{
					BTN_scaler_asp.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_scaler_asp.Text = "アスペクト維持";
				}
				else if (Set_Data.btscaler_asp == 1)
				{
					BTN_scaler_asp.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_scaler_asp.Text = "アスペクト無視";
				}
				else
				{
					BTN_scaler_asp.BackColor = System.Drawing.Color.Yellow;
					BTN_scaler_asp.Text = "No Data";
				}
				//HDMI出力解像度
				SelectIndex(CMB_HDMIresolution, Set_Data.btHDMI_resolution);
				// Green only at 1. Values 0 and 2 through 31 are light red, and 32 or more are
				// yellow, so a stored 0 counts as a known value but is not the green one, unlike
				// the other combos here.
				if (Set_Data.btHDMI_resolution == 1)
				{
					CMB_HDMIresolution.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
				}
				else if (Set_Data.btHDMI_resolution >= 32)
				{
					CMB_HDMIresolution.BackColor = System.Drawing.Color.Yellow;
				}
				else
				{
					CMB_HDMIresolution.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
				}
				//HDMI出力選択
				if (Set_Data.btoutkind_select == 0)
				{
					BTN_Digital_select.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_Digital_select.Text = "HDMI";
				}
				else if (Set_Data.btoutkind_select == 1)
				{
					BTN_Digital_select.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_Digital_select.Text = "DVI";
				}
				else
				{
					BTN_Digital_select.BackColor = System.Drawing.Color.Yellow;
					BTN_Digital_select.Text = "No Data";
				}
				//HDCP送出KIND選択
				if (Set_Data.btHDCPkind_select == 0)
				{
					BTN_HDCP_select.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_HDCP_select.Text = "常時ON";
				}
				else if (Set_Data.btHDCPkind_select == 1)
				{
					BTN_HDCP_select.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_HDCP_select.Text = "自動判別";
				}
				else
				{
					BTN_HDCP_select.BackColor = System.Drawing.Color.Yellow;
					BTN_HDCP_select.Text = "No Data";
				}
				//SMPTE KIND選択
				SelectIndex(CMB_SMPTE_mode, Set_Data.btSMPTE_mode);
				// Three bands: 0 is green, 1 to 5 light red, 6 and up yellow. The HDMI_Cut and
				// Off_wait combos below use the same pattern with 5 as the yellow limit.
				if (Set_Data.btSMPTE_mode == 0)
				{
					CMB_SMPTE_mode.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
				}
				else if (Set_Data.btSMPTE_mode >= 6)
				{
					CMB_SMPTE_mode.BackColor = System.Drawing.Color.Yellow;
				}
				else
				{
					CMB_SMPTE_mode.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
				}
				//HDCP認証中画面表示選択
				if (Set_Data.btHDCPmusk_select == 0)
				{
					BTN_HDCP_musk.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_HDCP_musk.Text = "黒";
				}
				else if (Set_Data.btHDCPmusk_select == 1)
				{
					BTN_HDCP_musk.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_HDCP_musk.Text = "グレー";
				}
				else
				{
					BTN_HDCP_musk.BackColor = System.Drawing.Color.Yellow;
					BTN_HDCP_musk.Text = "No Data";
				}
				//HDCP認証中OFF時間
				SelectIndex(CMB_HDMI_CutTime, Set_Data.btHDMI_Cut);
				if (Set_Data.btHDMI_Cut == 0)
				{
					CMB_HDMI_CutTime.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
				}
				else if (Set_Data.btHDMI_Cut >= 5)
				{
					CMB_HDMI_CutTime.BackColor = System.Drawing.Color.Yellow;
				}
				else
				{
					CMB_HDMI_CutTime.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
				}
				//HDMI出力設定情報取得設定
				if (Set_Data.btHDCP_Retry == 0)
				{
					BTN_HDCP_Retry.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_HDCP_Retry.Text = "繰り返し";
				}
				else if (Set_Data.btHDCP_Retry == 1)
				{
					BTN_HDCP_Retry.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_HDCP_Retry.Text = "マスク画面出力";
				}
				else
				{
					BTN_HDCP_Retry.BackColor = System.Drawing.Color.Yellow;
					BTN_HDCP_Retry.Text = "No Data";
				}
				//EDID読み込みタイミング選択
				if (Set_Data.btEDID_GetTime == 0)
				{
					// Device value and list position differ for 0 to 2: value 0 selects index 2, 1
					// selects index 0 and 2 selects index 1, while 3 to 5 keep their own position.
					// Example: a stored 2 selects index 1, and the colour test below then paints
					// the box light red.
					CMB_EDID_GetTime.SelectedIndex = 2;
				}
				else if (Set_Data.btEDID_GetTime == 1)
				{
					CMB_EDID_GetTime.SelectedIndex = 0;
				}
				else if (Set_Data.btEDID_GetTime == 2)
				{
					CMB_EDID_GetTime.SelectedIndex = 1;
				}
				else if (Set_Data.btEDID_GetTime == 3)
				{
					CMB_EDID_GetTime.SelectedIndex = 3;
				}
				else if (Set_Data.btEDID_GetTime == 4)
				{
					CMB_EDID_GetTime.SelectedIndex = 4;
				}
				else if (Set_Data.btEDID_GetTime == 5)
				{
					CMB_EDID_GetTime.SelectedIndex = 5;
				}
				else if (Set_Data.btEDID_GetTime == 6)
				{
					// Value 6 goes through SelectIndex instead of a direct assignment. Values
					// above 6 match no branch, so the earlier selection stays as it was while the
					// colour test below still turns the box yellow.
					SelectIndex(CMB_EDID_GetTime, 6);
				}
				// Value 1 (list index 0) is the green one. Value 6 and above are yellow: 6 is the
				// "No Data" entry, which is taken out of the list once real values arrive.
				if (Set_Data.btEDID_GetTime == 1)
				{
					CMB_EDID_GetTime.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
				}
				else if (Set_Data.btEDID_GetTime >= 6)
				{
					CMB_EDID_GetTime.BackColor = System.Drawing.Color.Yellow;
				}
				else
				{
					CMB_EDID_GetTime.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
				}
				//OFF時操作選択
				if (Set_Data.btOff_Search == 0)
				{
					BTN_Off_Search.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_Off_Search.Text = "常時出力";
					//入力端子連動検出待機の設定
					CMB_Off_wait.Enabled = false;
					// The wait is forced to 0 in Set_Data itself, not only on screen. This must
					// happen before the SelectIndex call for CMB_Off_wait below, so that box then
					// shows index 0 in green whatever value came in. The box is disabled so the
					// user cannot change it in this mode.
					Set_Data.btOff_wait = 0;
					// This leaves only real wait values in the list. This method does not add No
					// Data back when btOff_Search later becomes 1 or an unknown value, even though
					// the box is enabled again in those branches.
					CMB_Off_wait.Items.Remove ("No Data");
				}
				else if (Set_Data.btOff_Search == 1)
				{
					BTN_Off_Search.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_Off_Search.Text = "入力連動";
					//入力端子連動検出待機の設定
					CMB_Off_wait.Enabled = true;
				}
				else
				{
					BTN_Off_Search.BackColor = System.Drawing.Color.Yellow;
					BTN_Off_Search.Text = "No Data";
					//入力端子連動検出待機の設定
					CMB_Off_wait.Enabled = true;
				}
				//入力端子連動検出待機
				SelectIndex(CMB_Off_wait, Set_Data.btOff_wait);
				// When btOff_Search was 0 this test always takes the green branch, because
				// btOff_wait was set to 0 just above.
				if (Set_Data.btOff_wait == 0)
				{
					CMB_Off_wait.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
				}
				else if (Set_Data.btOff_wait >= 5)
				{
					CMB_Off_wait.BackColor = System.Drawing.Color.Yellow;
				}
				else
				{
					CMB_Off_wait.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
				}
				//OFF時用信号条件
				if (Set_Data.btOff_Cond == 0)
				{
					// As with the scaler toggle, value 0 is light red and value 1 light green
					// here.
					BTN_Off_Cond.BackColor = System.Drawing.Color.FromArgb (255, 192, 192);
					BTN_Off_Cond.Text = "SDI周期信号";
				}
				else if (Set_Data.btOff_Cond == 1)
				{
					BTN_Off_Cond.BackColor = System.Drawing.Color.FromArgb (192, 255, 192);
					BTN_Off_Cond.Text = "SDIキャリア";
				}
				else
				{
					BTN_Off_Cond.BackColor = System.Drawing.Color.Yellow;
					BTN_Off_Cond.Text = "No Data";
				}

			}
			catch (Exception)
			{  // 失敗
			}
		}
		/*------------------------------------------------------------------------------
		' プロジェクタ設定ページ用データセット処理
		' 
		'------------------------------------------------------------------------------*/
		private void PJDataSet()
		{

			// Unlike SetDataSet, a failure here is not hidden. Default_PJ is called and the same
			// exception is rethrown, so the caller sees it. This method does not undo the controls
			// it filled before the failing step.
			try
			{
				//プロジェクターNo
				CMB_PjNum.SelectedIndex = PJNum;

				//物理データ
				TXT_ModelCode.Text = PJ_Data[PJNum].btCd.ToString ();
				TXT_ModelName.Text = PJ_Data[PJNum].sModel_maker;
				// Each SelectedIndex assignment throws ArgumentOutOfRangeException when the stored
				// value is not a position in that combo's list, which stops the copy at that
				// control and goes to the catch below. Stored values are used directly as indexes,
				// with no remapping like the EDID case in SetDataSet.
				CMB_OutBaudRate.SelectedIndex = PJ_Data[PJNum].btBaudrate;
				CMB_OutStopbit.SelectedIndex = PJ_Data[PJNum].btStopbit;
				CMB_OutParity.SelectedIndex = PJ_Data[PJNum].btParity;
				TXT_MakerCode.Text = PJ_Data[PJNum].btMkcd.ToString ();
				TXT_DelayTime1.Text = PJ_Data[PJNum].nOn_dly.ToString ();
				TXT_DelayTime2.Text = PJ_Data[PJNum].nRdy_dly.ToString ();
				TXT_DelayTime3.Text = PJ_Data[PJNum].nOff_dly.ToString ();
				TXT_CoolingTime.Text = PJ_Data[PJNum].nCooling.ToString ();
				TXT_InputChangTime.Text = PJ_Data[PJNum].nInterval.ToString ();
				CMB_OutErrorCheck.SelectedIndex = PJ_Data[PJNum].btErr_chk;
				CMB_SendBeginEnd.SelectedIndex = PJ_Data[PJNum].btCmd_enq_f;
				// FM_Cmd and FM_PJOn are other forms filled from the same record, so their boxes
				// show this projector only after this method has run.
				FM_Cmd.TXT_SendBeginLen.Text = PJ_Data[PJNum].btCmd_enq_len.ToString ();
				FM_Cmd.TXT_SendEndLen.Text = PJ_Data[PJNum].btCmd_eot_len.ToString ();
				FM_Cmd.TXT_PowerOnLen.Text = PJ_Data[PJNum].btCmd_on_len.ToString ();
				FM_Cmd.TXT_PowerOffLen.Text = PJ_Data[PJNum].btCmd_off_len.ToString ();
				// Array entry i goes to box i+1: btCmd_chg_len[0] feeds TXT_ChangeLen1 and
				// btCmd_chg_len[5] feeds TXT_ChangeLen6.
				FM_Cmd.TXT_ChangeLen1.Text = PJ_Data[PJNum].btCmd_chg_len[0].ToString ();
				FM_Cmd.TXT_ChangeLen2.Text = PJ_Data[PJNum].btCmd_chg_len[1].ToString ();
				FM_Cmd.TXT_ChangeLen3.Text = PJ_Data[PJNum].btCmd_chg_len[2].ToString ();
				FM_Cmd.TXT_ChangeLen4.Text = PJ_Data[PJNum].btCmd_chg_len[3].ToString ();
				FM_Cmd.TXT_ChangeLen5.Text = PJ_Data[PJNum].btCmd_chg_len[4].ToString ();
				FM_Cmd.TXT_ChangeLen6.Text = PJ_Data[PJNum].btCmd_chg_len[5].ToString ();
				TXT_PwrOnRetry.Text = PJ_Data[PJNum].btOn_retry.ToString ();
				TXT_PwrOffRetry.Text = PJ_Data[PJNum].btOff_retry.ToString ();
				TXT_ChangeRetry.Text = PJ_Data[PJNum].btChg_retry.ToString ();
				TXT_DelayTime4.Text = PJ_Data[PJNum].nEnq_eot_dly.ToString ();
				TXT_RetryTime.Text = PJ_Data[PJNum].nRetry_delay.ToString ();
				CMB_OutMute.SelectedIndex = PJ_Data[PJNum].btMute_cmd_ei;
				FM_Cmd.TXT_MuteOnLen.Text = PJ_Data[PJNum].btMute_on_len.ToString ();
				FM_Cmd.TXT_MuteOffLen.Text = PJ_Data[PJNum].btMute_off_len.ToString ();
				CMB_OutMuteOff.SelectedIndex = PJ_Data[PJNum].btMute_off_ei;
				TXT_DelayTime5.Text = PJ_Data[PJNum].nMute_dly.ToString ();
				// Name boxes are offset by one: TXT_ChgCmdName1 shows sChg_kind2, up to
				// TXT_ChgCmdName6 showing sChg_kind7. sChg_kind1 gets no box here, though
				// PJCmdListToCMB puts it first in the command list.
				TXT_ChgCmdName1.Text = PJ_Data[PJNum].sChg_kind2;
				TXT_ChgCmdName2.Text = PJ_Data[PJNum].sChg_kind3;
				TXT_ChgCmdName3.Text = PJ_Data[PJNum].sChg_kind4;
				TXT_ChgCmdName4.Text = PJ_Data[PJNum].sChg_kind5;
				TXT_ChgCmdName5.Text = PJ_Data[PJNum].sChg_kind6;
				TXT_ChgCmdName6.Text = PJ_Data[PJNum].sChg_kind7;
				// Command strings are copied as text unchanged; their lengths are shown separately
				// in the Len boxes filled above.
				FM_Cmd.TXT_SendBeginBinary.Text = PJ_Data[PJNum].sCmd_enq;
				FM_Cmd.TXT_SendEndBinary.Text = PJ_Data[PJNum].sCmd_eot;
				FM_Cmd.TXT_PowerOnBinary.Text = PJ_Data[PJNum].sCmd_on;
				FM_Cmd.TXT_PowerOffBinary.Text = PJ_Data[PJNum].sCmd_off;
				FM_Cmd.TXT_ChangeBinary1.Text = PJ_Data[PJNum].sCmd_chg1;
				FM_Cmd.TXT_ChangeBinary2.Text = PJ_Data[PJNum].sCmd_chg2;
				FM_Cmd.TXT_ChangeBinary3.Text = PJ_Data[PJNum].sCmd_chg3;
				FM_Cmd.TXT_ChangeBinary4.Text = PJ_Data[PJNum].sCmd_chg4;
				FM_Cmd.TXT_ChangeBinary5.Text = PJ_Data[PJNum].sCmd_chg5;
				FM_Cmd.TXT_ChangeBinary6.Text = PJ_Data[PJNum].sCmd_chg6;
				FM_Cmd.TXT_MuteOnBinary.Text = PJ_Data[PJNum].sCmd_mute_on;
				FM_Cmd.TXT_MuteOffBinary.Text = PJ_Data[PJNum].sCmd_mute_off;
				CMB_OutDatabit.SelectedIndex = PJ_Data[PJNum].btData_bit;
				TXT_MuteRetry.Text = PJ_Data[PJNum].btMute_retry.ToString ();
				FM_PJOn.CMB_OnCheck.SelectedIndex = PJ_Data[PJNum].btOnCheck;
				FM_PJOn.CMB_OnCheckCmd.SelectedIndex = PJ_Data[PJNum].btOnCheckCmd;
				FM_PJOn.TXT_OnCmdLen.Text = PJ_Data[PJNum].btOnCmdLen.ToString ();
				FM_PJOn.TXT_OnCheckCmdTime.Text = PJ_Data[PJNum].nOnCheckCmdTime.ToString ();
				FM_PJOn.TXT_OnRetryTerm.Text = PJ_Data[PJNum].nOnRetryTerm.ToString ();
				FM_PJOn.TXT_OnRetryNum.Text = PJ_Data[PJNum].btOnRetryNum.ToString ();
				FM_PJOn.TXT_OnChkCmdBi.Text = PJ_Data[PJNum].sOnChkCmd;
				FM_PJOn.TXT_OnChkCmdLen.Text = PJ_Data[PJNum].btOnChkCmdLen.ToString ();
				FM_PJOn.CMB_OnAC1_Exec.SelectedIndex = PJ_Data[PJNum].btOnAC1_Exec;
				FM_PJOn.TXT_OnAC1_Ofset.Text = PJ_Data[PJNum].btOnAC1_Ofset.ToString ();
				// X2 prints the value as at least two upper-case hex digits, for example 10 as 0A
				// and 255 as FF, while the offset beside it stays decimal.
				FM_PJOn.TXT_OnAC1_And.Text = PJ_Data[PJNum].btOnAC1_And.ToString ("X2");
				FM_PJOn.TXT_OnAC1_Data.Text = PJ_Data[PJNum].btOnAC1_Data.ToString ("X2");
				FM_PJOn.CMB_OnAC2_Exec.SelectedIndex = PJ_Data[PJNum].btOnAC2_Exec;
				FM_PJOn.TXT_OnAC2_Ofset.Text = PJ_Data[PJNum].btOnAC2_Ofset.ToString ();
				FM_PJOn.TXT_OnAC2_And.Text = PJ_Data[PJNum].btOnAC2_And.ToString ("X2");
				FM_PJOn.TXT_OnAC2_Data.Text = PJ_Data[PJNum].btOnAC2_Data.ToString ("X2");
				FM_PJOn.CMB_OnAC3_Exec.SelectedIndex = PJ_Data[PJNum].btOnAC3_Exec;
				FM_PJOn.TXT_OnAC3_Ofset.Text = PJ_Data[PJNum].btOnAC3_Ofset.ToString ();
				FM_PJOn.TXT_OnAC3_And.Text = PJ_Data[PJNum].btOnAC3_And.ToString ("X2");
				FM_PJOn.TXT_OnAC3_Data.Text = PJ_Data[PJNum].btOnAC3_Data.ToString ("X2");
				FM_PJOn.CMB_OnAC4_Exec.SelectedIndex = PJ_Data[PJNum].btOnAC4_Exec;
				FM_PJOn.TXT_OnAC4_Ofset.Text = PJ_Data[PJNum].btOnAC4_Ofset.ToString ();
				FM_PJOn.TXT_OnAC4_And.Text = PJ_Data[PJNum].btOnAC4_And.ToString ("X2");
				FM_PJOn.TXT_OnAC4_Data.Text = PJ_Data[PJNum].btOnAC4_Data.ToString ("X2");

				// The off-check block mirrors the on-check block above field for field, with the
				// Off names in place of On, including the hex display of the AND and data values.
				FM_PJOn.CMB_OffCheck.SelectedIndex = PJ_Data[PJNum].btOffCheck;
				FM_PJOn.CMB_OffCheckCmd.SelectedIndex = PJ_Data[PJNum].btOffCheckCmd;
				FM_PJOn.TXT_OffCmdLen.Text = PJ_Data[PJNum].btOffCmdLen.ToString ();
				FM_PJOn.TXT_OffCheckCmdTime.Text = PJ_Data[PJNum].nOffCheckCmdTime.ToString ();
				FM_PJOn.TXT_OffRetryTerm.Text = PJ_Data[PJNum].nOffRetryTerm.ToString ();
				FM_PJOn.TXT_OffRetryNum.Text = PJ_Data[PJNum].btOffRetryNum.ToString ();
				FM_PJOn.TXT_OffChkCmdBi.Text = PJ_Data[PJNum].sOffChkCmd;
				FM_PJOn.TXT_OffChkCmdLen.Text = PJ_Data[PJNum].btOffChkCmdLen.ToString ();
				FM_PJOn.CMB_OffAC1_Exec.SelectedIndex = PJ_Data[PJNum].btOffAC1_Exec;
				FM_PJOn.TXT_OffAC1_Ofset.Text = PJ_Data[PJNum].btOffAC1_Ofset.ToString ();
				FM_PJOn.TXT_OffAC1_And.Text = PJ_Data[PJNum].btOffAC1_And.ToString ("X2");
				FM_PJOn.TXT_OffAC1_Data.Text = PJ_Data[PJNum].btOffAC1_Data.ToString ("X2");
				FM_PJOn.CMB_OffAC2_Exec.SelectedIndex = PJ_Data[PJNum].btOffAC2_Exec;
				FM_PJOn.TXT_OffAC2_Ofset.Text = PJ_Data[PJNum].btOffAC2_Ofset.ToString ();
				FM_PJOn.TXT_OffAC2_And.Text = PJ_Data[PJNum].btOffAC2_And.ToString ("X2");
				FM_PJOn.TXT_OffAC2_Data.Text = PJ_Data[PJNum].btOffAC2_Data.ToString ("X2");
				FM_PJOn.CMB_OffAC3_Exec.SelectedIndex = PJ_Data[PJNum].btOffAC3_Exec;
				FM_PJOn.TXT_OffAC3_Ofset.Text = PJ_Data[PJNum].btOffAC3_Ofset.ToString ();
				FM_PJOn.TXT_OffAC3_And.Text = PJ_Data[PJNum].btOffAC3_And.ToString ("X2");
				FM_PJOn.TXT_OffAC3_Data.Text = PJ_Data[PJNum].btOffAC3_Data.ToString ("X2");
				FM_PJOn.CMB_OffAC4_Exec.SelectedIndex = PJ_Data[PJNum].btOffAC4_Exec;
				FM_PJOn.TXT_OffAC4_Ofset.Text = PJ_Data[PJNum].btOffAC4_Ofset.ToString ();
				FM_PJOn.TXT_OffAC4_And.Text = PJ_Data[PJNum].btOffAC4_And.ToString ("X2");
				FM_PJOn.TXT_OffAC4_Data.Text = PJ_Data[PJNum].btOffAC4_Data.ToString ("X2");

				// Shown in hex like the AND and data values, so 10 appears as 0A.
				TXT_CheckCode.Text = PJ_Data[PJNum].btKansi_cd.ToString ("X2");
			}
			catch (Exception)
			{  // 失敗
				// This runs first, and then throw rethrows the original exception with its stack
				// trace intact for the caller.
				Default_PJ ();
				throw;
			}
		}

		/*------------------------------------------------------------------------------
		' プロジェクタ制御コマンドの名称リストをコンボボックスに設定する
		' 
		'------------------------------------------------------------------------------*/
		private void PJCmdListToCMB()
		{
			// The list is cleared first, so repeated calls do not pile up names. It ends with
			// exactly seven entries, sChg_kind1 to sChg_kind7 in that order, so combo item i holds
			// name i+1.
			PJCmdList.Clear ();
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind1);
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind2);
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind3);
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind4);
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind5);
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind6);
			PJCmdList.Add (PJ_Data[PJNum].sChg_kind7);


			// Only PJNum 0, 1 and 2 have combo arrays here; for any other value the list is
			// rebuilt but no combo box is touched. Example: PJNum 1 reloads every box in
			// CMB_PjCmd_Ary_Out2 and leaves the Out1 and Out3 boxes as they were.
			if (PJNum == 0)
			{	//切替コマンドボタンの数だけ
				for (int j = 0; j < CMB_PjCmd_Ary_Out1.Length; j++)
				{
					ComboBox TmpComboBox = CMB_PjCmd_Ary_Out1[j];
					// Clearing removes every item, so no entry stays selected after the reload.
					TmpComboBox.Items.Clear ();
					for (int i = 0; i < PJCmdList.Count; i++)
					{ //名称リストの数だけ
						// Items.Add throws ArgumentNullException for a null name. With no try
						// block here, that exception goes straight to the caller, and boxes after
						// the current one keep their old items.
						TmpComboBox.Items.Add (PJCmdList[i]);
					}
				}
			}
			else if (PJNum == 1)
			{	//切替コマンドボタンの数だけ
				// This branch and the next repeat the reload above, differing only in which combo
				// array they fill.
				for (int j = 0; j < CMB_PjCmd_Ary_Out2.Length; j++)
				{
					ComboBox TmpComboBox = CMB_PjCmd_Ary_Out2[j];
					TmpComboBox.Items.Clear ();
					for (int i = 0; i < PJCmdList.Count; i++)
					{ //名称リストの数だけ
						TmpComboBox.Items.Add (PJCmdList[i]);
					}
				}
			}
			else if (PJNum == 2)
			{	//切替コマンドボタンの数だけ
				for (int j = 0; j < CMB_PjCmd_Ary_Out3.Length; j++)
				{
					ComboBox TmpComboBox = CMB_PjCmd_Ary_Out3[j];
					TmpComboBox.Items.Clear ();
					for (int i = 0; i < PJCmdList.Count; i++)
					{ //名称リストの数だけ
						TmpComboBox.Items.Add (PJCmdList[i]);
					}
				}
			}

		}
	}

}
