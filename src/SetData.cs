/*
 * Holds the values of the detailed settings page. The tests build them into one block of 53
 * characters and receive it back.
 */
namespace ITF_7200Tool
{
	/// <summary>
	/// 詳細設定データ
	/// </summary>
	/// <remarks>
	/// 初期値は受信または読込みまで"No Data"を表示させる値（一覧の"No Data"の位置、ボタンは0,1以外）
	/// </remarks>
	public class SetData
	{
		public byte btHDMI_resolution = 32;
		public byte btoutkind_select = 2;
		public byte btHDCPkind_select = 2;
		public byte btSMPTE_mode = 6;
		public byte btHDCPmusk_select = 2;
		public byte btHDMI_Cut = 5;
		public byte btscaler_on = 2;
		public byte btHDCP_Retry = 2;
		public byte btscaler_asp = 2;
		public byte btEDID_GetTime = 6;
		public byte btOff_Search = 2;
		public byte btOff_wait = 5;
		public byte btOff_Cond = 2;
		public byte btSDI_Settei;
		public byte btSDI_Format;
		public byte btSDI_Frame;
		/// <summary>
		/// These are SDI size digits, with H4 and V4 the highest. H 1,9,2,0 and V 1,0,8,0 show as
		/// 1920 and 1080.
		/// </summary>
		public byte btSDI_H1;
		public byte btSDI_H2;
		public byte btSDI_H3;
		public byte btSDI_H4;
		public byte btSDI_V1;
		public byte btSDI_V2;
		public byte btSDI_V3;
		public byte btSDI_V4;
	}
}
