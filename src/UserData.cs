/*
 * Holds the user settings page values. The tests send and receive them together with
 * MaintenanceData.
 */
namespace ITF_7200Tool
{
	/// <summary>
	/// ユーザー設定データ（初期値は各設定の緑表示の値）
	/// </summary>
	public class UserData
	{
		public byte btPj_use;
		public byte btStandby;
		public byte btPower_link;
		public byte btOff;
		public byte btPwrcon_timing;
		public byte btPj_off_mode;
		public byte btOn_blink;
		// OUT1の切替コマンド（入力ごとに1つ）
		public byte[] btPj_cmd = { 6, 6, 6, 6, 6, 6 };
		public byte btInchg_link;
		public byte btOption_link;
		public byte btKey_lock;
		public byte btOff_sdi;
		public byte btLast_mem;
		public byte btIni_ch;
		public byte btExt_power;
		public byte btStandby_led;
		public byte btAll_vol_ei;
		/// <summary>
		/// One value per button, BTN_Option_ctl1_00 to _02. A value of 1 shows as オルタネート.
		/// </summary>
		public byte[] btOption_ctl1 = new byte[3];
		public byte btSaisho_chg = 1;
		public byte btHdmi_audio;
		public byte btOff_led;
	}
}
