/*
 * Holds one output's projector settings: serial parameters, delays, command strings with their
 * lengths, input-change names and commands, mute commands, and the power on/off confirmation
 * block. The tests keep three of these and fill them from the projector page and its dialogs. They
 * build them into a block with CreateCommand_PJData, receive that block back, and save and load
 * them as files.
 */
namespace ITF_7200Tool
{
	/// <summary>
	/// プロジェクタ設定データ（OUT1～OUT3で1つずつ）
	/// </summary>
	/// <remarks>
	/// 初期値は0と空文字。切替コマンド名称はコンボボックスに並べるためnullにせず、種別番号を初期値とする
	/// </remarks>
	public class PJData
	{
		public byte btCd;
		public string sModel_maker = "";
		public byte btBaudrate;
		public byte btStopbit;
		public byte btParity;
		public byte btMkcd;
		/// <summary>
		/// Delays are uint so values above 65535 fit. The tests show 90000 in nCooling and 70000 in
		/// a delay box surviving a round trip.
		/// </summary>
		public uint nOn_dly;
		public uint nRdy_dly;
		public uint nOff_dly;
		public uint nCooling;
		public uint nInterval;
		public byte btErr_chk;
		public byte btCmd_enq_f;
		public byte btCmd_enq_len;
		public byte btCmd_eot_len;
		public byte btCmd_on_len;
		public byte btCmd_off_len;
		/// <summary>
		/// One length per change command, sCmd_chg1 to sCmd_chg6. Index 5 appears in the command
		/// dialog as TXT_ChangeLen6.
		/// </summary>
		public byte[] btCmd_chg_len = new byte[6];
		public byte btOn_retry;
		public byte btOff_retry;
		public byte btChg_retry;
		public uint nEnq_eot_dly;
		public uint nRetry_delay;
		public byte btMute_cmd_ei;
		public byte btMute_on_len;
		public byte btMute_off_len;
		public byte btMute_off_ei;
		public uint nMute_dly;
		/// <summary>
		/// The seven names fill the change-command combos in order, so sChg_kind3 becomes Items[2].
		/// Setting it to "RGB" shows "RGB" there.
		/// </summary>
		public string sChg_kind1 = "1";
		public string sChg_kind2 = "2";
		public string sChg_kind3 = "3";
		public string sChg_kind4 = "4";
		public string sChg_kind5 = "5";
		public string sChg_kind6 = "6";
		public string sChg_kind7 = "7";
		public string sCmd_enq = "";
		public string sCmd_eot = "";
		public string sCmd_on = "";
		public string sCmd_off = "";
		public string sCmd_chg1 = "";
		public string sCmd_chg2 = "";
		public string sCmd_chg3 = "";
		public string sCmd_chg4 = "";
		public string sCmd_chg5 = "";
		public string sCmd_chg6 = "";
		public string sCmd_mute_on = "";
		public string sCmd_mute_off = "";
		public byte btData_bit;
		public byte btMute_retry;
		public byte btOnCheck;
		public byte btOnCheckCmd;
		public byte btOnCmdLen;
		public uint nOnCheckCmdTime;
		public uint nOnRetryTerm;
		public byte btOnRetryNum;
		public string sOnChkCmd = "";
		public byte btOnChkCmdLen;
		public byte btOnAC1_Exec;
		public byte btOnAC1_Ofset;
		public byte btOnAC1_And;
		public byte btOnAC1_Data;
		public byte btOnAC2_Exec;
		public byte btOnAC2_Ofset;
		public byte btOnAC2_And;
		public byte btOnAC2_Data;
		public byte btOnAC3_Exec;
		public byte btOnAC3_Ofset;
		public byte btOnAC3_And;
		public byte btOnAC3_Data;
		public byte btOnAC4_Exec;
		public byte btOnAC4_Ofset;
		public byte btOnAC4_And;
		public byte btOnAC4_Data;
		public byte btOffCheck;
		public byte btOffCheckCmd;
		public byte btOffCmdLen;
		public uint nOffCheckCmdTime;
		public uint nOffRetryTerm;
		public byte btOffRetryNum;
		public string sOffChkCmd = "";
		public byte btOffChkCmdLen;
		public byte btOffAC1_Exec;
		public byte btOffAC1_Ofset;
		public byte btOffAC1_And;
		public byte btOffAC1_Data;
		public byte btOffAC2_Exec;
		public byte btOffAC2_Ofset;
		public byte btOffAC2_And;
		public byte btOffAC2_Data;
		public byte btOffAC3_Exec;
		public byte btOffAC3_Ofset;
		public byte btOffAC3_And;
		public byte btOffAC3_Data;
		public byte btOffAC4_Exec;
		public byte btOffAC4_Ofset;
		public byte btOffAC4_And;
		public byte btOffAC4_Data;
		public byte btKansi_cd;
	}
}
