/*
 * Fills the main form's display controls from device data held in fields: version strings, SDI
 * status bytes, and the user and maintenance settings records. SetState is the entry point. It
 * strips placeholder items once, trims the version strings at the first carriage return, turns the
 * SDI format and frame codes into label text, and then compares NowBtn with specific buttons to
 * pick which detail routines run. UserDataSet sets each setting button's text and background
 * colour from one byte, then calls MenteDataSet for the maintenance settings and the OUT2/OUT3
 * command lists. SetState empties the four strings when it finishes, so they must be filled again
 * before the next call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ITF_7200Tool
{
	public partial class FRM_Main : System.Windows.Forms.Form
	{
        private Button BTN_Pj_use;
        private Button BTN_Usr_Rcv;
        private Button BTN_PJ_Rcv;
        private Button BTN_Saisho_chg;
        private Button BTN_All_vol_ei;
        private Button BTN_Standby_led;
        private Button BTN_Ext_power;
        private Button BTN_Last_mem;
        private Button BTN_Option_link;
        private Button BTN_Inchg_link;
        private Button BTN_On_blink;
        private Button BTN_Pj_off_mode;
        private Button BTN_Pwrcon_timing;
        private Button BTN_Power_link;
        private Button BTN_Standby;
        private ComboBox CMB_Ini_ch;
        private ComboBox CMB_Off;
        private Button BTN_Option_ctl1_02;
        private Button BTN_Option_ctl1_01;
        private Button BTN_Option_ctl1_00;
        public Button BTN_Key_lock;
        private Button BTN_Off_sdi;
        private Button BTN_Hdmi_audio;
        private Button BTN_Pj_on_mode;
        private Button BTN_Pj_mode;
        private Button BTN_EncDec_OutSend;
        private Button BTN_EncDec_Vga1Send;
        private Button BTN_EncDec_SclSend;
        private Button BTN_GetResolution;
        private Button BTN_EncDec_AllRcv;
        private Button BTN_EncDec_GetStats;
        private Button BTN_Off_led;
        private Button BTN_Set_Default;
        private Button BTN_Set_File_Slt;
        private Button BTN_Set_Rcv;
        private ComboBox CMB_resolution;
        private ComboBox CMB_HDMI_edid_write;
        private ComboBox CMB_scaler;
        private ComboBox CMB_VGA_edid_write;
        private Label LBL_Ver;
        private Label LBL_FPGAVer;
        private ComboBox CMB_HDMIresolution;
        private Label LBL_SDI_V;
        private Label LBL_SDI_H;
        private ComboBox CMB_SMPTE_mode;
        private Label LBL_SDI_Frame;
        private Label LBL_SDI_Format;
        private ComboBox CMB_HDMI_CutTime;
        private ComboBox CMB_EDID_GetTime;
        private ComboBox CMB_Off_wait;
        /// <summary>
        /// User settings record read by UserDataSet. Most of its byte fields are compared with 0
        /// and 1; btPj_cmd and btOption_ctl1 are indexed arrays.
        /// </summary>
        private UserData US_Data;
        /// <summary>
        /// Maintenance settings record. Its btPj_cmd is two-dimensional: row 0 feeds the OUT2 combo
        /// boxes and row 1 feeds the OUT3 combo boxes.
        /// </summary>
        private MaintenanceData MT_Data;
        /// <summary>
        /// Holds the SDI format and frame codes that SetState turns into label text.
        /// </summary>
        private SetData Set_Data;
        /// <summary>
        /// SetState compares this by reference with specific buttons to choose which detail
        /// routines run. If it matches none of them, only the version and SDI labels are updated.
        /// </summary>
        private Button NowBtn;
        private byte btNoDataErase = 0;
        /// <summary>
        /// sVersion, sFPGAVer, sSDI_H and sSDI_V must be non-null when SetState runs. Otherwise
        /// IndexOf throws, the empty catch absorbs it, and no control is updated.
        /// </summary>
        private String sVersion;
        private String sFPGAVer;
        private String sSDI_H;
        private String sSDI_V;
        /// <summary>
        /// The three command-list arrays set the loop bounds in UserDataSet and MenteDataSet. The
        /// matching btPj_cmd data must have at least that many elements per row, or indexing throws
        /// and the remaining updates are skipped.
        /// </summary>
        private ComboBox[] CMB_PjCmd_Ary_Out1;
        private ComboBox[] CMB_PjCmd_Ary_Out2;
        private ComboBox[] CMB_PjCmd_Ary_Out3;

        //設定情報を設定用フォームへ反映
        void SetState()
        {
            // With an empty catch, any exception ends the update quietly. The strings are then not
            // cleared at the end, so the next call sees the old values.
            try
            {
                // btNoDataErase works as a one-shot flag. It is cleared first, so the "No Data"
                // placeholders are stripped only on the first SetState after it is set to 1.
                // Removing an item that is not in a list does nothing, so a combo box without a
                // placeholder is unaffected.
                if (btNoDataErase == 1)
                {
                    btNoDataErase = 0;
                    //"No Data"削除
                    CMB_resolution.Items.Remove("No Data");
                    CMB_scaler.Items.Remove("No Data");
                    CMB_HDMI_edid_write.Items.Remove("No Data");
                    CMB_VGA_edid_write.Items.Remove("No Data");
                    CMB_HDMIresolution.Items.Remove("No Data");
                    CMB_SMPTE_mode.Items.Remove("No Data");
                    CMB_HDMI_CutTime.Items.Remove("No Data");
                    CMB_EDID_GetTime.Items.Remove("No Data");
                    CMB_Off_wait.Items.Remove("No Data");
                }

                // IndexOf returns -1 when there is no carriage return. The checks below use > 0,
                // so a missing CR, or a CR at index 0, leaves the label's previous text in place.
                Int32 iV = sVersion.IndexOf("\r");
                Int32 iFPGA = sFPGAVer.IndexOf("\r");
                Int32 iSDIH = sSDI_H.IndexOf("\r");
                Int32 iSDIV = sSDI_V.IndexOf("\r");

                //本体バージョン
                if (iV > 0)
                {
                    // Example: for "1.02\r\n", iV is 4 and Remove(4, 2) leaves "1.02" on the
                    // label.
                    LBL_Ver.Text = sVersion.Remove(iV, sVersion.Length - iV);
                }
                //FPGAバージョン
                if (iFPGA > 0)
                {
                    // Same trimming as the main version. The SDI_H and SDI_V strings that follow
                    // go to their labels untrimmed.
                    LBL_FPGAVer.Text = sFPGAVer.Remove(iFPGA, sFPGAVer.Length - iFPGA);
                }
                //SDI_H
                LBL_SDI_H.Text = sSDI_H;
                //SDI_V
                LBL_SDI_V.Text = sSDI_V;
                //SDI Format
                if (Set_Data.btSDI_Format == 0x00)
                {
                    // Only codes 0 to 2 are mapped. Any other code leaves LBL_SDI_Format showing
                    // whatever it had before.
                    LBL_SDI_Format.Text = "不明";
                }
                else if (Set_Data.btSDI_Format == 0x01)
                {
                    LBL_SDI_Format.Text = "UM";
                }
                else if (Set_Data.btSDI_Format == 0x02)
                {
                    LBL_SDI_Format.Text = "SMPTE";
                }
                //SDI Frame
                if (Set_Data.btSDI_Frame == 0x00)
                {
                    // Frame codes 0 to 6 are mapped. Code 7 or higher leaves LBL_SDI_Frame
                    // unchanged.
                    LBL_SDI_Frame.Text = "UMまたは設定以外";
                }
                else if (Set_Data.btSDI_Frame == 0x01)
                {
                    LBL_SDI_Frame.Text = "60p";
                }
                else if (Set_Data.btSDI_Frame == 0x02)
                {
                    LBL_SDI_Frame.Text = "59p";
                }
                else if (Set_Data.btSDI_Frame == 0x03)
                {
                    LBL_SDI_Frame.Text = "60i";
                }
                else if (Set_Data.btSDI_Frame == 0x04)
                {
                    LBL_SDI_Frame.Text = "59i";
                }
                else if (Set_Data.btSDI_Frame == 0x05)
                {
                    LBL_SDI_Frame.Text = "30p";
                }
                else if (Set_Data.btSDI_Frame == 0x06)
                {
                    LBL_SDI_Frame.Text = "29p";
                }

                //ユーザーボタン情報表示
                if (NowBtn == BTN_Usr_Rcv)
                {
                    // These groups are separate if statements, not else-if, but a button belongs
                    // to only one group. So for any NowBtn, at most one branch runs.
                    UserDataSet();
                }
                //EncDec情報表示
                if ((NowBtn == BTN_EncDec_AllRcv) ||
                    (NowBtn == BTN_EncDec_OutSend) ||
                    (NowBtn == BTN_EncDec_Vga1Send) ||
                    (NowBtn == BTN_GetResolution) ||
                    (NowBtn == BTN_EncDec_SclSend) ||
                    (NowBtn == BTN_EncDec_GetStats))
                {
                    // Any of the six encoder/decoder-related buttons leads to the same
                    // EncDecDataSet refresh.
                    EncDecDataSet();
                }
                //設定情報表示
                if ((NowBtn == BTN_Set_Rcv) ||
                    (NowBtn == BTN_Set_File_Slt) ||
                    (NowBtn == BTN_Set_Default))
                {
                    // Receiving, choosing a file and restoring defaults all show settings through
                    // SetDataSet.
                    SetDataSet();
                }
                //連携情報表示
                if (NowBtn == BTN_PJ_Rcv)
                {
                    // The order matters here. PJCmdListToCMB loads the command list into the combo
                    // boxes before UserDataSet sets SelectedIndex on them. An index beyond the
                    // item count leaves that list with no selection.
                    PJDataSet();
                    //連携でのコマンドリストをコンボボックスへ反映
                    PJCmdListToCMB();
                    //ユーザーデータの表示
                    UserDataSet();
                }
                // The strings are cleared after display. On a later call without new data, IndexOf
                // gives -1, so the version labels keep their text, while the SDI labels are set
                // straight to the empty strings and go blank.
                sVersion = "";
                sFPGAVer = "";
                sSDI_H = "";
                sSDI_V = "";
            }
            catch
            {
            }
        }

        //ユーザーボタン情報を表示
        void UserDataSet()
        {
            // The catch absorbs everything, including what MenteDataSet rethrows. A short
            // btOption_ctl1 or btPj_cmd array stops every update after that point, including the
            // MenteDataSet call.
            try
            {
                //連携プロジェクター有無の表示
                if (US_Data.btPj_use == 0)
                {
                    // Most two-state settings follow this pattern: 0 gives light green
                    // (192,255,192), 1 gives light pink (255,192,192). Any other value leaves the
                    // button's text and colour unchanged.
                    BTN_Pj_use.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Pj_use.Text = "無し";
                }
                else if (US_Data.btPj_use == 1)
                {
                    BTN_Pj_use.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Pj_use.Text = "有り";
                }
                //STANDBY状態の表示
                if (US_Data.btStandby == 0)
                {
                    BTN_Standby.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Standby.Text = "スタンバイ";
                }
                else if (US_Data.btStandby == 1)
                {
                    BTN_Standby.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Standby.Text = "パワーオン";
                }
                //連動PJ
                if (US_Data.btPower_link == 0)
                {
                    // Same two-state pattern: 0 means the power link is off and 1 means it is on.
                    BTN_Power_link.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Power_link.Text = "連動しない";
                }
                else if (US_Data.btPower_link == 1)
                {
                    BTN_Power_link.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Power_link.Text = "連動する";
                }
                // SelectedIndex is set before the colour. A btOff larger than the last item index
                // leaves the list with no selection.
                SelectIndex(CMB_Off, US_Data.btOff);
                // Unlike the buttons, the colour test here is zero against nonzero. Any btOff
                // other than 0, not just 1, turns the list pink.
                if (US_Data.btOff == 0)
                {
                    CMB_Off.BackColor = Color.FromArgb(192, 255, 192);
                }
                else
                {
                    CMB_Off.BackColor = Color.FromArgb(255, 192, 192);
                }
                //パワーON/OFFタイミング
                if (US_Data.btPwrcon_timing == 0)
                {
                    // 0 switches the power after cooling and 1 switches it when cooling starts.
                    // Other values change nothing.
                    BTN_Pwrcon_timing.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Pwrcon_timing.Text = "クーリング後";
                }
                else if (US_Data.btPwrcon_timing == 1)
                {
                    BTN_Pwrcon_timing.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Pwrcon_timing.Text = "クーリング開始時";
                }
                //プロジェクターoffモード
                if (US_Data.btPj_off_mode == 0)
                {
                    BTN_Pj_off_mode.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Pj_off_mode.Text = "無効";
                }
                else if (US_Data.btPj_off_mode == 1)
                {
                    BTN_Pj_off_mode.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Pj_off_mode.Text = "有効";
                }
                //ON時BLINK
                if (US_Data.btOn_blink == 0)
                {
                    BTN_On_blink.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_On_blink.Text = "しない";
                }
                else if (US_Data.btOn_blink == 1)
                {
                    BTN_On_blink.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_On_blink.Text = "する";
                }
                // Command lists use a different colour rule: value 6 is green and every other
                // value is pink. The same index i selects both the combo box and the
                // US_Data.btPj_cmd entry.
                for (int i = 0; i < CMB_PjCmd_Ary_Out1.Length; i++)
                {
                    if (US_Data.btPj_cmd[i] == 6)
                    {
                        CMB_PjCmd_Ary_Out1[i].BackColor = Color.FromArgb(192, 255, 192);
                    }
                    else
                    {
                        CMB_PjCmd_Ary_Out1[i].BackColor = Color.FromArgb(255, 192, 192);
                    }
                    SelectIndex(CMB_PjCmd_Ary_Out1[i], US_Data.btPj_cmd[i]);
                }
                // The link toggles below all use "しない" for 0 and "する" for 1 with the usual
                // green/pink colours.
                if (US_Data.btInchg_link == 0)
                {
                    BTN_Inchg_link.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Inchg_link.Text = "しない";
                }
                else if (US_Data.btInchg_link == 1)
                {
                    BTN_Inchg_link.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Inchg_link.Text = "する";
                }
                if (US_Data.btOption_link == 0)
                {
                    BTN_Option_link.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Option_link.Text = "しない";
                }
                else if (US_Data.btOption_link == 1)
                {
                    BTN_Option_link.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Option_link.Text = "する";
                }
                if (US_Data.btKey_lock == 0)
                {
                    BTN_Key_lock.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Key_lock.Text = "しない";
                }
                else if (US_Data.btKey_lock == 1)
                {
                    BTN_Key_lock.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Key_lock.Text = "する";
                }
                // 0 shows "OFF" and 1 shows "SDI". Any other value leaves the button as it was.
                if (US_Data.btOff_sdi == 0)
                {
                    BTN_Off_sdi.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Off_sdi.Text = "OFF";
                }
                else if (US_Data.btOff_sdi == 1)
                {
                    BTN_Off_sdi.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Off_sdi.Text = "SDI";
                }
                // btLast_mem also sets whether the initial-channel list is visible. With 0 it is
                // hidden, with 1 it is shown, and any other value leaves its visibility as it was.
                if (US_Data.btLast_mem == 0)
                {//指定なし
                    BTN_Last_mem.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Last_mem.Text = "ラストメモリー";
                    CMB_Ini_ch.Visible = false;
                }
                else if (US_Data.btLast_mem == 1)
                {//指定あり
                    BTN_Last_mem.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Last_mem.Text = "指定CH";
                    CMB_Ini_ch.Visible = true;
                }
                // The channel list is selected and coloured even while hidden, so it already holds
                // the current value when btLast_mem later makes it visible. Its colour uses a
                // zero/nonzero test like CMB_Off.
                SelectIndex(CMB_Ini_ch, US_Data.btIni_ch);
                if (US_Data.btIni_ch == 0)
                {
                    CMB_Ini_ch.BackColor = Color.FromArgb(192, 255, 192);
                }
                else
                {
                    CMB_Ini_ch.BackColor = Color.FromArgb(255, 192, 192);
                }
                // External power, standby LED and volume-permission buttons follow the same 0 =
                // green, 1 = pink rule.
                if (US_Data.btExt_power == 0)
                {
                    BTN_Ext_power.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Ext_power.Text = "しない";
                }
                else if (US_Data.btExt_power == 1)
                {
                    BTN_Ext_power.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Ext_power.Text = "する";
                }
                if (US_Data.btStandby_led == 0)
                {
                    BTN_Standby_led.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Standby_led.Text = "点灯";
                }
                else if (US_Data.btStandby_led == 1)
                {
                    BTN_Standby_led.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Standby_led.Text = "消灯";
                }
                if (US_Data.btAll_vol_ei == 0)
                {
                    BTN_All_vol_ei.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_All_vol_ei.Text = "両方許可";
                }
                else if (US_Data.btAll_vol_ei == 1)
                {
                    BTN_All_vol_ei.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_All_vol_ei.Text = "リモートのみ";
                }
                // The three btOption_ctl1 entries map by fixed index 0, 1 and 2 to three buttons.
                // 0 means momentary and 1 means alternate.
                if (US_Data.btOption_ctl1[0] == 0)
                {
                    BTN_Option_ctl1_00.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Option_ctl1_00.Text = "モーメンタリー";
                }
                else if (US_Data.btOption_ctl1[0] == 1)
                {
                    BTN_Option_ctl1_00.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Option_ctl1_00.Text = "オルタネート";
                }
                if (US_Data.btOption_ctl1[1] == 0)
                {
                    BTN_Option_ctl1_01.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Option_ctl1_01.Text = "モーメンタリー";
                }
                else if (US_Data.btOption_ctl1[1] == 1)
                {
                    BTN_Option_ctl1_01.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Option_ctl1_01.Text = "オルタネート";
                }
                if (US_Data.btOption_ctl1[2] == 0)
                {
                    BTN_Option_ctl1_02.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Option_ctl1_02.Text = "モーメンタリー";
                }
                else if (US_Data.btOption_ctl1[2] == 1)
                {
                    BTN_Option_ctl1_02.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Option_ctl1_02.Text = "オルタネート";
                }
                // The colours here are swapped: 0 ("無効") is pink and 1 ("有効") is green, the
                // reverse of the other buttons.
                if (US_Data.btSaisho_chg == 0)
                {
                    BTN_Saisho_chg.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Saisho_chg.Text = "無効";
                }
                else if (US_Data.btSaisho_chg == 1)
                {
                    BTN_Saisho_chg.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Saisho_chg.Text = "有効";
                }
                // 0 takes audio from the AUDIO connector and 1 from the HDMI connector.
                if (US_Data.btHdmi_audio == 0)
                {
                    BTN_Hdmi_audio.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Hdmi_audio.Text = "AUDIOコネクタ";
                }
                else if (US_Data.btHdmi_audio == 1)
                {
                    BTN_Hdmi_audio.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Hdmi_audio.Text = "HDMIコネクタ";
                }
                // The LED-when-off button finishes the user settings. 0 means lit and 1 means not
                // lit.
                if (US_Data.btOff_led == 0)
                {
                    BTN_Off_led.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Off_led.Text = "点灯する";
                }
                else if (US_Data.btOff_led == 1)
                {
                    BTN_Off_led.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Off_led.Text = "点灯しない";
                }
                // Called last, so the maintenance display is refreshed every time user data is
                // shown, whether from BTN_Usr_Rcv or BTN_PJ_Rcv.
                MenteDataSet();
            }
            catch (Exception)
            {
            }

        }

        //メンテナンス情報を表示
        private void MenteDataSet()
        {
            // Unlike the other routines, this catch rethrows. Failures reach the caller, which is
            // UserDataSet in this code, and its own catch absorbs them.
            try
            {
                // This is a three-state setting. 0 (one projector) is green, 1 (two) is pink and 2
                // (three) is light orange (255,224,192).
                if (MT_Data.btPj_mode == 0)
                {
                    BTN_Pj_mode.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Pj_mode.Text = "1台制御";
                }
                else if (MT_Data.btPj_mode == 1)
                {
                    BTN_Pj_mode.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Pj_mode.Text = "２台制御";
                }
                else if (MT_Data.btPj_mode == 2)
                {
                    BTN_Pj_mode.BackColor = Color.FromArgb(255, 224, 192);
                    BTN_Pj_mode.Text = "3台制御";
                }
                // 0 syncs power-on with OUT1 and 1 controls each output separately. Other values
                // leave the button unchanged.
                if (MT_Data.btPj_on_mode == 0)
                {
                    BTN_Pj_on_mode.BackColor = Color.FromArgb(192, 255, 192);
                    BTN_Pj_on_mode.Text = "OUT1に同期";
                }
                else if (MT_Data.btPj_on_mode == 1)
                {
                    BTN_Pj_on_mode.BackColor = Color.FromArgb(255, 192, 192);
                    BTN_Pj_on_mode.Text = "個別";
                }
                // Row 0 of MT_Data.btPj_cmd drives the OUT2 lists. The loop bound is the combo-box
                // array length, so the row must be at least that long.
                for (int i = 0; i < CMB_PjCmd_Ary_Out2.Length; i++)
                {
                    if (MT_Data.btPj_cmd[0, i] == 6)
                    {
                        CMB_PjCmd_Ary_Out2[i].BackColor = Color.FromArgb(192, 255, 192);
                    }
                    else
                    {
                        CMB_PjCmd_Ary_Out2[i].BackColor = Color.FromArgb(255, 192, 192);
                    }
                    // The same rule applies as for OUT1: value 6 is green. A value that is not an
                    // item index leaves the list with no selection.
                    SelectIndex(CMB_PjCmd_Ary_Out2[i], MT_Data.btPj_cmd[0, i]);
                }
                // Row 1 drives the OUT3 lists. It follows the same value-6-is-green rule and the
                // same length requirement as OUT2.
                for (int i = 0; i < CMB_PjCmd_Ary_Out3.Length; i++)
                {
                    if (MT_Data.btPj_cmd[1, i] == 6)
                    {
                        CMB_PjCmd_Ary_Out3[i].BackColor = Color.FromArgb(192, 255, 192);
                    }
                    else
                    {
                        CMB_PjCmd_Ary_Out3[i].BackColor = Color.FromArgb(255, 192, 192);
                    }
                    SelectIndex(CMB_PjCmd_Ary_Out3[i], MT_Data.btPj_cmd[1, i]);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }
}
