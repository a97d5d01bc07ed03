using System.Drawing;
using System.Windows.Forms;

namespace ITF_7200Tool
{
	/// <summary>
	/// プロジェクタ制御コマンド設定画面（コマンドの長さと内容）
	/// </summary>
	public class FRM_Cmd : Form
	{
		public TextBox TXT_SendBeginLen, TXT_SendBeginBinary, TXT_SendEndLen, TXT_SendEndBinary;
		public TextBox TXT_PowerOnLen, TXT_PowerOnBinary, TXT_PowerOffLen, TXT_PowerOffBinary;
		public TextBox TXT_ChangeLen1, TXT_ChangeBinary1, TXT_ChangeLen2, TXT_ChangeBinary2, TXT_ChangeLen3, TXT_ChangeBinary3;
		public TextBox TXT_ChangeLen4, TXT_ChangeBinary4, TXT_ChangeLen5, TXT_ChangeBinary5, TXT_ChangeLen6, TXT_ChangeBinary6;
		public TextBox TXT_MuteOnLen, TXT_MuteOnBinary, TXT_MuteOffLen, TXT_MuteOffBinary;

		public FRM_Cmd()
		{
			TXT_SendBeginLen = FRM_Main.Put(this, "送信開始 長さ", new TextBox());
			TXT_SendBeginBinary = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_SendEndLen = FRM_Main.Put(this, "送信終了 長さ", new TextBox());
			TXT_SendEndBinary = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_PowerOnLen = FRM_Main.Put(this, "電源ON 長さ", new TextBox());
			TXT_PowerOnBinary = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_PowerOffLen = FRM_Main.Put(this, "電源OFF 長さ", new TextBox());
			TXT_PowerOffBinary = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_ChangeLen1 = FRM_Main.Put(this, "切替1 長さ", new TextBox());
			TXT_ChangeBinary1 = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_ChangeLen2 = FRM_Main.Put(this, "切替2 長さ", new TextBox());
			TXT_ChangeBinary2 = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_ChangeLen3 = FRM_Main.Put(this, "切替3 長さ", new TextBox());
			TXT_ChangeBinary3 = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_ChangeLen4 = FRM_Main.Put(this, "切替4 長さ", new TextBox());
			TXT_ChangeBinary4 = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_ChangeLen5 = FRM_Main.Put(this, "切替5 長さ", new TextBox());
			TXT_ChangeBinary5 = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_ChangeLen6 = FRM_Main.Put(this, "切替6 長さ", new TextBox());
			TXT_ChangeBinary6 = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_MuteOnLen = FRM_Main.Put(this, "ミュートON 長さ", new TextBox());
			TXT_MuteOnBinary = FRM_Main.Put(this, "コマンド", new TextBox());
			TXT_MuteOffLen = FRM_Main.Put(this, "ミュートOFF 長さ", new TextBox());
			TXT_MuteOffBinary = FRM_Main.Put(this, "コマンド", new TextBox());
			CancelButton = FRM_Main.Put(this, "", new Button { Text = "閉じる", DialogResult = DialogResult.OK });
			Text = "制御コマンド";
			ClientSize = new Size(690, 370);
		}
	}
}
