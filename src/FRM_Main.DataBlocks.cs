using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;

namespace ITF_7200Tool
{
	public partial class FRM_Main : System.Windows.Forms.Form
	{
		/*------------------------------------------------------------------------------
		' 通信データと設定ファイルの項目順
		' 通信データ：1バイトの項目は16進2桁、uintは16進8桁、文字列はShift-JISのバイト数(16進2桁)と
		' 各バイト(16進2桁)、配列は要素ごと。最後にCR。""は予備の1バイト（"00"を送り、受信時は読み飛ばす）
		' 設定ファイル：1行目"ITF-7200"、以降1行に1項目（数値は10進）
		'------------------------------------------------------------------------------*/
		private static readonly string[] US_List = { "btPj_use", "btStandby", "btPower_link", "btOff", "btPwrcon_timing", "btPj_off_mode", "btOn_blink",
			"btPj_cmd", "btInchg_link", "btOption_link", "btKey_lock", "btOff_sdi", "btLast_mem", "btIni_ch", "btExt_power", "btStandby_led",
			"btAll_vol_ei", "btOption_ctl1", "btSaisho_chg", "btHdmi_audio", "btOff_led" };
		private static readonly string[] MT_List = { "btPj_mode", "btPj_on_mode", "btPj_cmd" };
		// SETRECEIVEの長さ判定（"< 36"で初期化する5項目が13～17番目、以降1項目ずつ）に合わせた26項目
		private static readonly string[] Set_List = { "btHDMI_resolution", "btoutkind_select", "btHDCPkind_select",
			"btSDI_H1", "btSDI_H2", "btSDI_H3", "btSDI_H4", "btSDI_V1", "btSDI_V2", "btSDI_V3", "btSDI_V4", "", "",
			"btSMPTE_mode", "btSDI_Settei", "btSDI_Format", "btSDI_Frame", "btHDCPmusk_select",
			"btHDMI_Cut", "btscaler_on", "btHDCP_Retry", "btscaler_asp", "btEDID_GetTime", "btOff_Search", "btOff_wait", "btOff_Cond" };
		// 設定ファイル（.usr）はFileDataSetの読込み順
		private static readonly string[] SetFile_List = { "btHDMI_resolution", "btoutkind_select", "btHDCPkind_select", "btSMPTE_mode",
			"btHDCPmusk_select", "btHDMI_Cut", "btscaler_on", "btHDCP_Retry", "btscaler_asp", "btEDID_GetTime", "btOff_Search", "btOff_wait", "btOff_Cond" };
		private static readonly string[] EncDec_List = { "btVGA_Select", "btAuto_input_size_adjust", "btS_NO_adjust", "btOut_size_adjust",
			"btOut_format_adjust", "btSlt_Input_adjust", "btScl_out_adjust", "btScl_size_adjust", "btScling_adjust", "btScl_aspct_adjust" };
		// プロジェクタ設定（通信データと.iswファイル共通）。PJ_OptListはファイルで省略できる末尾の項目
		private static readonly string[] PJ_List = { "btCd", "sModel_maker", "btBaudrate", "btStopbit", "btParity",
			"nOn_dly", "nRdy_dly", "nOff_dly", "nCooling", "nInterval", "btErr_chk", "btCmd_enq_f", "btCmd_enq_len", "btCmd_eot_len",
			"btCmd_on_len", "btCmd_off_len", "btCmd_chg_len", "btOn_retry", "btOff_retry", "btChg_retry", "nEnq_eot_dly", "nRetry_delay",
			"btMute_cmd_ei", "btMute_on_len", "btMute_off_len", "btMute_off_ei", "nMute_dly",
			"sChg_kind1", "sChg_kind2", "sChg_kind3", "sChg_kind4", "sChg_kind5", "sChg_kind6", "sChg_kind7",
			"sCmd_enq", "sCmd_eot", "sCmd_on", "sCmd_off", "sCmd_chg1", "sCmd_chg2", "sCmd_chg3", "sCmd_chg4", "sCmd_chg5", "sCmd_chg6",
			"sCmd_mute_on", "sCmd_mute_off", "btData_bit", "btMute_retry" };
		private static readonly string[] PJ_OptList = { "btMkcd", "btKansi_cd",
			"btOnCheck", "btOnCheckCmd", "btOnCmdLen", "nOnCheckCmdTime", "nOnRetryTerm", "btOnRetryNum", "sOnChkCmd", "btOnChkCmdLen",
			"btOnAC1_Exec", "btOnAC1_Ofset", "btOnAC1_And", "btOnAC1_Data", "btOnAC2_Exec", "btOnAC2_Ofset", "btOnAC2_And", "btOnAC2_Data",
			"btOnAC3_Exec", "btOnAC3_Ofset", "btOnAC3_And", "btOnAC3_Data", "btOnAC4_Exec", "btOnAC4_Ofset", "btOnAC4_And", "btOnAC4_Data",
			"btOffCheck", "btOffCheckCmd", "btOffCmdLen", "nOffCheckCmdTime", "nOffRetryTerm", "btOffRetryNum", "sOffChkCmd", "btOffChkCmdLen",
			"btOffAC1_Exec", "btOffAC1_Ofset", "btOffAC1_And", "btOffAC1_Data", "btOffAC2_Exec", "btOffAC2_Ofset", "btOffAC2_And", "btOffAC2_Data",
			"btOffAC3_Exec", "btOffAC3_Ofset", "btOffAC3_And", "btOffAC3_Data", "btOffAC4_Exec", "btOffAC4_Ofset", "btOffAC4_And", "btOffAC4_Data" };

		// 項目順にdataの各値（byte,uint,string）をfnへ渡し、fnの返した値を書き戻す。fnがnullを返すとそこで終える
		private static void WalkFields(object data, string[] sList, Func<object, object> fn)
		{
			foreach (string sName in sList)
			{
				FieldInfo fi = sName == "" ? null : data.GetType().GetField(sName);
				object val = fi == null ? (byte)0 : fi.GetValue(data);
				Array ary = val as Array;
				for (int i = 0; i < (ary == null ? 1 : Buffer.ByteLength(ary)); i++)
				{
					object ret = fn(ary == null ? val : Buffer.GetByte(ary, i));
					if (ret == null)
					{
						return;
					}
					if (ary != null)
					{
						Buffer.SetByte(ary, i, (byte)ret);
					}
					else if (fi != null)
					{
						fi.SetValue(data, ret);
					}
				}
			}
		}

		// dataを通信データの文字列にする（CR付き）
		private static string CreateBlock(object data, params string[] sList)
		{
			StringBuilder sb = new StringBuilder();
			Encoding enc = Encoding.GetEncoding("shift_jis");
			WalkFields(data, sList, val =>
			{
				if (val is uint)
				{
					sb.Append(((uint)val).ToString("X8"));
				}
				else if (val is byte)
				{
					sb.Append(((byte)val).ToString("X2"));
				}
				else
				{
					byte[] bt = enc.GetBytes((string)val ?? "");
					sb.Append(bt.Length.ToString("X2"));
					foreach (byte b in bt) sb.Append(b.ToString("X2"));
				}
				return val;
			});
			return sb.Append("\r").ToString();
		}

		// 通信データの文字列をposから読んでdataに入れる。文字列が尽きた項目以降はそのまま。読み終えた位置を返す
		private static int SetBlock(object data, string sRcv, int pos, params string[] sList)
		{
			Encoding enc = Encoding.GetEncoding("shift_jis");
			WalkFields(data, sList, val =>
			{
				int nLen = val is uint ? 8 : 2;
				if (pos + nLen > sRcv.Length)
				{
					return null;
				}
				uint nVal = Convert.ToUInt32(sRcv.Substring(pos, nLen), 16);
				pos += nLen;
				if (val is uint) return nVal;
				if (val is byte) return (byte)nVal;
				byte[] bt = new byte[nVal];
				for (int i = 0; i < bt.Length; i++, pos += 2)
				{
					bt[i] = Convert.ToByte(sRcv.Substring(pos, 2), 16);
				}
				return enc.GetString(bt);
			});
			return pos;
		}

		// 受信データをCRを除いた文字列にする
		private string Change2_1byte(byte[] btCmd)
		{
			return Encoding.ASCII.GetString(btCmd).TrimEnd('\r');
		}

		private string CreateCommand_USData()
		{
			return CreateBlock(US_Data, US_List);
		}

		// ユーザー設定に続けてメンテナンス設定
		private string CreateCommand_USMTData()
		{
			return CreateBlock(US_Data, US_List).TrimEnd('\r') + CreateBlock(MT_Data, MT_List);
		}

		private string CreateCommand_EncDecTData()
		{
			return CreateBlock(EncDec_Data, EncDec_List);
		}

		private string CreateCommand_PJData()
		{
			return CreateBlock(PJ_Data[PJNum], PJ_List).TrimEnd('\r') + CreateBlock(PJ_Data[PJNum], PJ_OptList);
		}

		private string CreateCommand_SetData()
		{
			return CreateBlock(Set_Data, Set_List);
		}

		// USRREQの応答：ユーザー設定に続けてメンテナンス設定
		private void SetRcvData_USR(string sRcvData)
		{
			SetBlock(MT_Data, sRcvData, SetBlock(US_Data, sRcvData, 0, US_List), MT_List);
		}

		private void SetRcvData_EncDec(string sRcvData)
		{
			SetBlock(EncDec_Data, sRcvData, 0, EncDec_List);
		}

		private void SetRcvData_PJ(string sRcvData)
		{
			SetBlock(PJ_Data[PJNum], sRcvData, SetBlock(PJ_Data[PJNum], sRcvData, 0, PJ_List), PJ_OptList);
		}

		private void SetRcvData_Set(string sRcvData)
		{
			SetBlock(Set_Data, sRcvData, 0, Set_List);
		}

		/*------------------------------------------------------------------------------
		' 設定ファイル
		'------------------------------------------------------------------------------*/
		private static void WriteLines(StreamWriter sw, object data, string[] sList)
		{
			WalkFields(data, sList, val => { sw.WriteLine(val); return val; });
		}

		// FileListのi番目から読む。bMust:行が足りなければ例外、falseなら足りない項目以降はそのまま
		private static int ReadLines(ArrayList FileList, int i, object data, string[] sList, bool bMust)
		{
			WalkFields(data, sList, val =>
			{
				if (i >= FileList.Count && !bMust) return null;
				string s = (string)FileList[i++];
				if (val is uint) return uint.Parse(s);
				if (val is byte) return byte.Parse(s);
				return s;
			});
			return i;
		}

		// .usrファイル：File_Selectが確かめる1行目とFileDataSetの読込み順
		private void FileDataWrite_Usr_Mnt_Encdec(string sPath)
		{
			using (StreamWriter sw = new StreamWriter(sPath, false, Encoding.Default))
			{
				sw.WriteLine("ITF-7200");
				WriteLines(sw, Set_Data, SetFile_List);
			}
		}

		private void FileDataWrite_PJ(string sPath)
		{
			FileDataSet_PJ();
			using (StreamWriter sw = new StreamWriter(sPath, false, Encoding.Default))
			{
				sw.WriteLine("ITF-7200");
				WriteLines(sw, PJ_Data[PJNum], PJ_List);
				WriteLines(sw, PJ_Data[PJNum], PJ_OptList);
			}
		}

		private void PJFileDataSete(ArrayList FileList)
		{
			ReadLines(FileList, ReadLines(FileList, 0, PJ_Data[PJNum], PJ_List, true), PJ_Data[PJNum], PJ_OptList, false);
		}
	}
}
