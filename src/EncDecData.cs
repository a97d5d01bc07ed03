namespace ITF_7200Tool
{
	/// <summary>
	/// エンコーダー/デコーダー設定データ
	/// </summary>
	public class EncDecData
	{
		public byte btVGA_Select;
		public byte btAuto_input_size_adjust;
		public byte btS_NO_adjust;
		public byte btOut_size_adjust;
		public byte btOut_format_adjust;
		public byte btSlt_Input_adjust;
		public byte btScl_out_adjust;
		public byte btScl_size_adjust;
		public byte btScling_adjust;
		public byte btScl_aspct_adjust;
		// RESOREQで取得した入力解像度
		public string sGetResolution = "";
	}
}
