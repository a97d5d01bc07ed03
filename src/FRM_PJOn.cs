/*
 * Builds the dialog for one projector output's power-on and power-off confirmation settings. For
 * each direction it has the check switches, lengths, check time, retry interval and count, the
 * check command text, and four response checks. Each response check is a judgement combo plus
 * position, mask and data boxes. Nothing here writes PJData. The main form reads and fills these
 * public controls for the selected output; the tests show FileDataSet_PJ copying TXT_OnAC1_Ofset
 * into btOnAC1_Ofset.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ITF_7200Tool
{
	/// <summary>
	/// プロジェクタのON/OFF確認設定画面
	/// </summary>
	public class FRM_PJOn : Form
	{
		/// <summary>
		/// Each combo matches the PJData byte with the same stem, such as CMB_OnCheck with
		/// btOnCheck. The tests save SelectedIndex 1 of CMB_OnCheck to a file and load it back as
		/// 1.
		/// </summary>
		public ComboBox CMB_OnCheck, CMB_OnCheckCmd, CMB_OnAC1_Exec, CMB_OnAC2_Exec, CMB_OnAC3_Exec, CMB_OnAC4_Exec, CMB_OffCheck, CMB_OffCheckCmd, CMB_OffAC1_Exec, CMB_OffAC2_Exec, CMB_OffAC3_Exec, CMB_OffAC4_Exec;
		/// <summary>
		/// Text fields are declared in the same order as PJData's On/Off fields. The check-time and
		/// retry-term boxes pair with uint fields there. The others pair with bytes, apart from the
		/// check command text.
		/// </summary>
		public TextBox TXT_OnCmdLen, TXT_OnCheckCmdTime, TXT_OnRetryTerm, TXT_OnRetryNum, TXT_OnChkCmdBi, TXT_OnChkCmdLen, TXT_OnAC1_Ofset, TXT_OnAC1_And, TXT_OnAC1_Data, TXT_OnAC2_Ofset, TXT_OnAC2_And, TXT_OnAC2_Data, TXT_OnAC3_Ofset, TXT_OnAC3_And, TXT_OnAC3_Data, TXT_OnAC4_Ofset;
		/// <summary>
		/// Mask and data boxes hold hexadecimal text, so a received 0xFE shows as "FE". A projector
		/// file that ends before these settings leaves them at "00".
		/// </summary>
		public TextBox TXT_OnAC4_And, TXT_OnAC4_Data, TXT_OffCmdLen, TXT_OffCheckCmdTime, TXT_OffRetryTerm, TXT_OffRetryNum, TXT_OffChkCmdBi, TXT_OffChkCmdLen, TXT_OffAC1_Ofset, TXT_OffAC1_And, TXT_OffAC1_Data, TXT_OffAC2_Ofset, TXT_OffAC2_And, TXT_OffAC2_Data, TXT_OffAC3_Ofset, TXT_OffAC3_And, TXT_OffAC3_Data, TXT_OffAC4_Ofset, TXT_OffAC4_And, TXT_OffAC4_Data;

		public FRM_PJOn()
		{
			CMB_OnCheck = FRM_Main.Cmb(this, "ON確認", FRM_Main.Nums(10));
			CMB_OnCheckCmd = FRM_Main.Cmb(this, "ON確認コマンド", FRM_Main.Nums(10));
			TXT_OnCmdLen = FRM_Main.Put(this, "ONコマンド長さ", new TextBox());
			TXT_OnCheckCmdTime = FRM_Main.Put(this, "ON確認時間", new TextBox());
			TXT_OnRetryTerm = FRM_Main.Put(this, "ONリトライ間隔", new TextBox());
			TXT_OnRetryNum = FRM_Main.Put(this, "ONリトライ回数", new TextBox());
			TXT_OnChkCmdBi = FRM_Main.Put(this, "ON確認コマンド", new TextBox());
			TXT_OnChkCmdLen = FRM_Main.Put(this, "ON確認コマンド長さ", new TextBox());
			// Each response check is the judgement combo followed by its position, mask and data
			// boxes. The four checks per direction differ only in their number.
			CMB_OnAC1_Exec = FRM_Main.Cmb(this, "ON応答1 判定", FRM_Main.Nums(10));
			TXT_OnAC1_Ofset = FRM_Main.Put(this, "ON応答1 位置", new TextBox());
			TXT_OnAC1_And = FRM_Main.Put(this, "ON応答1 マスク(16進)", new TextBox());
			TXT_OnAC1_Data = FRM_Main.Put(this, "ON応答1 データ(16進)", new TextBox());
			CMB_OnAC2_Exec = FRM_Main.Cmb(this, "ON応答2 判定", FRM_Main.Nums(10));
			TXT_OnAC2_Ofset = FRM_Main.Put(this, "ON応答2 位置", new TextBox());
			TXT_OnAC2_And = FRM_Main.Put(this, "ON応答2 マスク(16進)", new TextBox());
			TXT_OnAC2_Data = FRM_Main.Put(this, "ON応答2 データ(16進)", new TextBox());
			CMB_OnAC3_Exec = FRM_Main.Cmb(this, "ON応答3 判定", FRM_Main.Nums(10));
			TXT_OnAC3_Ofset = FRM_Main.Put(this, "ON応答3 位置", new TextBox());
			TXT_OnAC3_And = FRM_Main.Put(this, "ON応答3 マスク(16進)", new TextBox());
			TXT_OnAC3_Data = FRM_Main.Put(this, "ON応答3 データ(16進)", new TextBox());
			CMB_OnAC4_Exec = FRM_Main.Cmb(this, "ON応答4 判定", FRM_Main.Nums(10));
			TXT_OnAC4_Ofset = FRM_Main.Put(this, "ON応答4 位置", new TextBox());
			TXT_OnAC4_And = FRM_Main.Put(this, "ON応答4 マスク(16進)", new TextBox());
			TXT_OnAC4_Data = FRM_Main.Put(this, "ON応答4 データ(16進)", new TextBox());
			CMB_OffCheck = FRM_Main.Cmb(this, "OFF確認", FRM_Main.Nums(10));
			CMB_OffCheckCmd = FRM_Main.Cmb(this, "OFF確認コマンド", FRM_Main.Nums(10));
			TXT_OffCmdLen = FRM_Main.Put(this, "OFFコマンド長さ", new TextBox());
			TXT_OffCheckCmdTime = FRM_Main.Put(this, "OFF確認時間", new TextBox());
			TXT_OffRetryTerm = FRM_Main.Put(this, "OFFリトライ間隔", new TextBox());
			TXT_OffRetryNum = FRM_Main.Put(this, "OFFリトライ回数", new TextBox());
			TXT_OffChkCmdBi = FRM_Main.Put(this, "OFF確認コマンド", new TextBox());
			TXT_OffChkCmdLen = FRM_Main.Put(this, "OFF確認コマンド長さ", new TextBox());
			CMB_OffAC1_Exec = FRM_Main.Cmb(this, "OFF応答1 判定", FRM_Main.Nums(10));
			TXT_OffAC1_Ofset = FRM_Main.Put(this, "OFF応答1 位置", new TextBox());
			TXT_OffAC1_And = FRM_Main.Put(this, "OFF応答1 マスク(16進)", new TextBox());
			TXT_OffAC1_Data = FRM_Main.Put(this, "OFF応答1 データ(16進)", new TextBox());
			CMB_OffAC2_Exec = FRM_Main.Cmb(this, "OFF応答2 判定", FRM_Main.Nums(10));
			TXT_OffAC2_Ofset = FRM_Main.Put(this, "OFF応答2 位置", new TextBox());
			TXT_OffAC2_And = FRM_Main.Put(this, "OFF応答2 マスク(16進)", new TextBox());
			TXT_OffAC2_Data = FRM_Main.Put(this, "OFF応答2 データ(16進)", new TextBox());
			CMB_OffAC3_Exec = FRM_Main.Cmb(this, "OFF応答3 判定", FRM_Main.Nums(10));
			TXT_OffAC3_Ofset = FRM_Main.Put(this, "OFF応答3 位置", new TextBox());
			TXT_OffAC3_And = FRM_Main.Put(this, "OFF応答3 マスク(16進)", new TextBox());
			TXT_OffAC3_Data = FRM_Main.Put(this, "OFF応答3 データ(16進)", new TextBox());
			CMB_OffAC4_Exec = FRM_Main.Cmb(this, "OFF応答4 判定", FRM_Main.Nums(10));
			TXT_OffAC4_Ofset = FRM_Main.Put(this, "OFF応答4 位置", new TextBox());
			TXT_OffAC4_And = FRM_Main.Put(this, "OFF応答4 マスク(16進)", new TextBox());
			TXT_OffAC4_Data = FRM_Main.Put(this, "OFF応答4 データ(16進)", new TextBox());
			// The close button is also CancelButton, so Esc closes the dialog too. Its
			// DialogResult of OK ends a ShowDialog call when it is clicked.
			CancelButton = FRM_Main.Put(this, "", new Button { Text = "閉じる", DialogResult = DialogResult.OK });
			Text = "ON/OFF確認";
			ClientSize = new Size(690, 700);
			// AutoScroll adds scroll bars when the controls reach past the 690 by 700 client area,
			// so the lower OFF rows stay reachable.
			AutoScroll = true;
		}
	}
}
