using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ITF_7200Tool
{
	public partial class FRM_Main : System.Windows.Forms.Form
	{
		private string NowSendCmd = "";
		private int PJNum = 0;
		private ArrayList PJCmdList = new ArrayList();
		// 0:USRSETでユーザー設定を送信　1:USRMNTSETでメンテナンス設定も送信（起動時の引数で決める）
		public int nToolType = 0;
		// 0:RS-232C　1:UDP　2:TCP（本体へ接続）　3:TCP（受信ポートで本体からの接続待ち）
		private int nConnectType = 0;
		private int nCOMPort = 0;
		private string sSendIP = "127.0.0.1";
		private int nSendPort = 5000;
		private int nReceivePort = 5001;
		private bool bConnected = false;
		private MethodInvoker DelSet;
		private EncDecData EncDec_Data = new EncDecData();
		private PJData[] PJ_Data = { new PJData(), new PJData(), new PJData() };
		private FRM_Cnt FM_Cnt = new FRM_Cnt();
		private FRM_Cmd FM_Cmd = new FRM_Cmd();
		private FRM_PJOn FM_PJOn = new FRM_PJOn();
		private UdpClient UDP_Client;
		private TcpClient TCP_Client;
		private TcpListener TCP_Listener;
		private List<byte> RcvBuf = new List<byte>();

		public FRM_Main()
		{
			US_Data = new UserData();
			MT_Data = new MaintenanceData();
			Set_Data = new SetData();
			sVersion = sFPGAVer = sSDI_H = sSDI_V = "";
			DelSet = new MethodInvoker(SetState);
			InitializeComponent();

			//切替コマンドのコンボボックス（入力ごとに1つ）
			string[] sInput = { "HDMI-1", "HDMI-2", "VGA-1", "VGA-2", "VIDEO-1", "VIDEO-2" };
			CMB_PjCmd_Ary_Out1 = new ComboBox[sInput.Length];
			CMB_PjCmd_Ary_Out2 = new ComboBox[sInput.Length];
			CMB_PjCmd_Ary_Out3 = new ComboBox[sInput.Length];
			for (int i = 0; i < sInput.Length; i++)
			{
				int n = i;
				CMB_PjCmd_Ary_Out1[i] = Cmb(PAG_Usr, "OUT1 " + sInput[i] + " 切替");
				CMB_PjCmd_Ary_Out2[i] = Cmb(PAG_Mente, "OUT2 " + sInput[i] + " 切替");
				CMB_PjCmd_Ary_Out3[i] = Cmb(PAG_Mente, "OUT3 " + sInput[i] + " 切替");
				Bind(CMB_PjCmd_Ary_Out1[i], v => US_Data.btPj_cmd[n] = v);
				Bind(CMB_PjCmd_Ary_Out2[i], v => MT_Data.btPj_cmd[0, n] = v);
				Bind(CMB_PjCmd_Ary_Out3[i], v => MT_Data.btPj_cmd[1, n] = v);
			}
			//選択した位置を各データに書き込む
			Bind(CMB_Off, v => US_Data.btOff = v);
			Bind(CMB_Ini_ch, v => US_Data.btIni_ch = v);
			Bind(CMB_HDMIresolution, v => Set_Data.btHDMI_resolution = v);
			Bind(CMB_SMPTE_mode, v => Set_Data.btSMPTE_mode = v);
			Bind(CMB_HDMI_CutTime, v => Set_Data.btHDMI_Cut = v);
			// SetDataSetの対応の逆（位置0:1、1:2、2:0、3～:同じ値）
			Bind(CMB_EDID_GetTime, v => Set_Data.btEDID_GetTime = (byte)(v < 3 ? (v + 1) % 3 : v));
			Bind(CMB_Off_wait, v => Set_Data.btOff_wait = v);
			Bind(CMB_Out_size, v => EncDec_Data.btOut_size_adjust = v);
			Bind(CMB_Out_format, v => EncDec_Data.btOut_format_adjust = v);
			Bind(CMB_Slt_Input, v => EncDec_Data.btSlt_Input_adjust = v);
			Bind(CMB_Scl_out, v => EncDec_Data.btScl_out_adjust = v);
			Bind(CMB_Scl_size, v => EncDec_Data.btScl_size_adjust = v);
			Bind(CMB_Scling, v => EncDec_Data.btScling_adjust = v);
			Bind(CMB_Scl_aspct, v => EncDec_Data.btScl_aspct_adjust = v);
			Bind(CMB_Auto_input_size, v => EncDec_Data.btAuto_input_size_adjust = v);
			Bind(CMB_S_NO, v => EncDec_Data.btS_NO_adjust = v);
			CMB_PjNum.SelectionChangeCommitted += CMB_PjNum_SelectionChangeCommitted;
			//"No Data"だけの一覧も"No Data"を表示する
			foreach (ComboBox cmb in new ComboBox[] { CMB_resolution, CMB_scaler, CMB_HDMI_edid_write, CMB_VGA_edid_write })
			{
				cmb.SelectedIndex = 0;
			}

			for (PJNum = 2; PJNum >= 0; PJNum--)
			{
				PJCmdListToCMB();
			}
			PJNum = 0;
			PJDataSet();
			UserDataSet();
			EncDecDataSet();
			SetDataSet();
		}

		// コンボボックスで選んだ位置をsetで書き込む（利用者の選択時のみ）
		private static void Bind(ComboBox cmb, Action<byte> set)
		{
			cmb.SelectionChangeCommitted += (s, e) => set((byte)cmb.SelectedIndex);
		}

		// 値の位置を選ぶ。一覧にない値は選択なしにする
		private static void SelectIndex(ComboBox cmb, int index)
		{
			cmb.SelectedIndex = index < cmb.Items.Count ? index : -1;
		}

		// 設定値を次の値（0～n-1の順、範囲外は0）にして表示し直す
		private static void Step(ref byte bt, int n, MethodInvoker show)
		{
			bt = (byte)(bt + 1 < n ? bt + 1 : 0);
			show();
		}

		private void BTN_Send_Click(object sender, EventArgs e)
		{
			//通信中のクリックは無視する（NowBtnは通信中の応答の解析に使う）
			if (bConnected)
			{
				return;
			}
			NowBtn = (Button)sender;
			Data_Send();
		}

		private void BTN_FileSlt_Click(object sender, EventArgs e)
		{
			NowBtn = (Button)sender;
			File_Select();
		}

		private void BTN_FileSave_Click(object sender, EventArgs e)
		{
			NowBtn = (Button)sender;
			File_Save();
		}

		private void BTN_Connect_Click(object sender, EventArgs e)
		{
			ConnectinInfoSetState();
			if (FM_Cnt.ShowDialog(this) == DialogResult.OK)
			{
				ConnectinInfoGetState();
			}
		}

		//詳細設定を標準値（緑表示の値）にする
		private void BTN_Set_Default_Click(object sender, EventArgs e)
		{
			NowBtn = BTN_Set_Default;
			Set_Data = new SetData { btHDMI_resolution = 1, btoutkind_select = 0, btHDCPkind_select = 0, btSMPTE_mode = 0, btHDCPmusk_select = 0, btHDMI_Cut = 0,
				btscaler_on = 1, btHDCP_Retry = 0, btscaler_asp = 0, btEDID_GetTime = 1, btOff_Search = 0, btOff_wait = 0, btOff_Cond = 1 };
			SetState();
		}

		private void CMB_PjNum_SelectionChangeCommitted(object sender, EventArgs e)
		{
			PJNum = CMB_PjNum.SelectedIndex;
			PJDataSet();
			PJCmdListToCMB();
			UserDataSet();
		}

		//エンコーダー/デコーダー情報を表示
		private void EncDecDataSet()
		{
			try
			{
				LBL_VGA_Select.Text = EncDec_Data.btVGA_Select.ToString();
				LBL_Resolution.Text = EncDec_Data.sGetResolution;
				SelectIndex(CMB_Out_size, EncDec_Data.btOut_size_adjust);
				SelectIndex(CMB_Out_format, EncDec_Data.btOut_format_adjust);
				SelectIndex(CMB_Slt_Input, EncDec_Data.btSlt_Input_adjust);
				SelectIndex(CMB_Scl_out, EncDec_Data.btScl_out_adjust);
				SelectIndex(CMB_Scl_size, EncDec_Data.btScl_size_adjust);
				SelectIndex(CMB_Scling, EncDec_Data.btScling_adjust);
				SelectIndex(CMB_Scl_aspct, EncDec_Data.btScl_aspct_adjust);
				SelectIndex(CMB_Auto_input_size, EncDec_Data.btAuto_input_size_adjust);
				SelectIndex(CMB_S_NO, EncDec_Data.btS_NO_adjust);
			}
			catch (Exception)
			{
			}
		}

		//選択中のプロジェクタ設定を初期値に戻す
		private void Default_PJ()
		{
			PJ_Data[PJNum] = new PJData();
		}

		//ON/OFF確認の設定（と監視・メーカーコード）を初期値に戻して表示する
		private void SetPJAckFormInit()
		{
			PJData ini = new PJData();
			foreach (string sName in PJ_OptList)
			{
				typeof(PJData).GetField(sName).SetValue(PJ_Data[PJNum], typeof(PJData).GetField(sName).GetValue(ini));
			}
			PJDataSet();
		}

		/*------------------------------------------------------------------------------
		' 通信
		'------------------------------------------------------------------------------*/
		//nConnectTypeで選んだ接続を開く（失敗時は例外をData_Sendへ）
		private void CreateConnection()
		{
			RcvBuf.Clear();
			if (nConnectType == 0)
			{
				SLP_232C.Open();
			}
			else if (nConnectType == 1)
			{
				UDP_Client = new UdpClient(nReceivePort);
				new Thread(UDP_Receive) { IsBackground = true }.Start(UDP_Client);
			}
			else
			{
				if (nConnectType == 2)
				{
					TCP_Client = new TcpClient(sSendIP, nSendPort);
				}
				else
				{
					// 本体からの接続を待つ。接続エラー判定の時間内に来なければ失敗とする
					TCP_Listener = new TcpListener(IPAddress.Any, nReceivePort);
					TCP_Listener.Start();
					Task<TcpClient> tAccept = TCP_Listener.AcceptTcpClientAsync();
					if (!tAccept.Wait(TMR_ConnectError.Interval))
					{
						throw new TimeoutException();
					}
					TCP_Client = tAccept.Result;
				}
				new Thread(TCP_Receive) { IsBackground = true }.Start(TCP_Client);
			}
			bConnected = true;
		}

		private void DisposeConnection()
		{
			bConnected = false;
			try
			{
				if (SLP_232C.IsOpen)
				{
					SLP_232C.Close();
				}
				if (UDP_Client != null) UDP_Client.Close();
				if (TCP_Client != null) TCP_Client.Close();
				if (TCP_Listener != null) TCP_Listener.Stop();
			}
			catch (Exception)
			{
			}
			UDP_Client = null;
			TCP_Client = null;
			TCP_Listener = null;
		}

		private byte[] CreateCommand(string sCmd)
		{
			return Encoding.ASCII.GetBytes(sCmd);
		}

		private void SendCommand(byte[] btCmd)
		{
			if (nConnectType == 0)
			{
				SLP_232C.Write(btCmd, 0, btCmd.Length);
			}
			else if (nConnectType == 1)
			{
				UDP_Client.Send(btCmd, btCmd.Length, sSendIP, nSendPort);
			}
			else
			{
				TCP_Client.GetStream().Write(btCmd, 0, btCmd.Length);
			}
		}

		private void SLP_232C_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			byte[] bt = new byte[SLP_232C.BytesToRead];
			ReceiveBytes(bt, SLP_232C.Read(bt, 0, bt.Length));
		}

		private void UDP_Receive(object client)
		{
			try
			{
				while (true)
				{
					IPEndPoint ep = null;
					byte[] bt = ((UdpClient)client).Receive(ref ep);
					ReceiveBytes(bt, bt.Length);
				}
			}
			catch (Exception)
			{	// 接続を閉じると終了
			}
		}

		private void TCP_Receive(object client)
		{
			try
			{
				NetworkStream ns = ((TcpClient)client).GetStream();
				byte[] bt = new byte[1024];
				int nLen;
				while ((nLen = ns.Read(bt, 0, bt.Length)) > 0)
				{
					ReceiveBytes(bt, nLen);
				}
			}
			catch (Exception)
			{	// 接続を閉じると終了
			}
		}

		// 受信したバイトを溜め、CRまでを1つの応答としてAnalyzCommandへ渡す（受信スレッドで実行）
		// AnalyzCommandは画面のスレッドで動かす。Mono上では別スレッドのメッセージボックスが
		// メイン画面の描画と競合して落ちるため（this.Invoke(DelSet)はそのまま動く）
		private void ReceiveBytes(byte[] bt, int nLen)
		{
			for (int i = 0; i < nLen && bConnected; i++)
			{
				RcvBuf.Add(bt[i]);
				if (bt[i] == 0x0D)
				{
					byte[] btCmd = RcvBuf.ToArray();
					RcvBuf.Clear();
					BeginInvoke(new Action<byte[]>(AnalyzCommand), btCmd);
				}
			}
		}

		//本体から応答がない
		private void TMR_ConnectError_Tick(object sender, EventArgs e)
		{
			TMR_ConnectError.Enabled = false;
			DisposeConnection();
			MessageBox.Show("ITF-7200を接続してください", "ITF-7200コミュニケーションツール", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
