using System;
using System.Windows.Forms;

namespace ITF_7200Tool
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイント
		/// </summary>
		/// <param name="args">1つ目：ツール種別（0:ユーザー設定送信 USRSET、1:メンテナンス込み USRMNTSET、省略時0）</param>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			FRM_Main frm = new FRM_Main();
			frm.nToolType = args.Length > 0 ? int.Parse(args[0]) : 0;
			Application.Run(frm);
		}
	}
}
