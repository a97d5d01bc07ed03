namespace ITF_7200Tool
{
	/// <summary>
	/// メンテナンス設定データ（初期値は各設定の緑表示の値）
	/// </summary>
	public class MaintenanceData
	{
		public byte btPj_mode;
		public byte btPj_on_mode;
		// 切替コマンド　行0:OUT2　行1:OUT3（入力ごとに1つ）
		public byte[,] btPj_cmd = { { 6, 6, 6, 6, 6, 6 }, { 6, 6, 6, 6, 6, 6 } };
	}
}
