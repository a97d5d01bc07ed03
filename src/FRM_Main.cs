/*
 * Runs the request and reply exchange between this form and the connected device, and copies
 * connection settings to and from the connection dialog. Data_Send asks the user to confirm, opens
 * a connection, stores the first command for the pressed button (NowBtn) in NowSendCmd and sends
 * it. AnalyzCommand then reads each reply by checking it against NowSendCmd. It either stores the
 * next command and sends it, or ends the exchange. Ending closes the connection, stops
 * TMR_ConnectError and may show a result box. The ConnectinInfo methods map nConnectType to the
 * dialog's radio buttons: 0 is serial, 1 is UDP, and 2 or 3 are the two TCP choices.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;


namespace ITF_7200Tool
{
	/// <summary>
	/// ITF-7200のメイン画面
	/// </summary>
	/// <remarks>
	/// ITF-7200のメイン画面
	/// <para>作成日：2018/02/12　Ver.4.2</para>
	/// </remarks>
	public partial class FRM_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// AnalyzCommandメソッド
		/// </summary>
		/// <param name="btCmd">入力データ</param>
		/// <returns>なし</returns>
		/// <remarks>
		/// 受信したデータを解析して、処理を変更する
		/// <para>作成日：2007/10/23　v3.3</para>
		/// <para>改訂日：2011/10/26　v3.3</para>
		/// <para>編集内容：ITF-7380先行対応 420,700,760を追加</para>
		/// <para>改訂日：2014/05/26</para>
		/// <para>編集内容：ITF7260先行対応 420,700,760を削除</para>
		/// <para>改訂日：2015/07/22　v3.45</para>
		/// <para>編集内容：ITF-7250/7270両対応バージョン 420,700,760を削除</para>
		/// <para>改訂日：2015/11/30　v3.46</para>
		/// <para>編集内容：コード簡略化</para>
		/// <para>改訂日：2015/03/23　v3.47</para>
		/// <para>編集内容：.NET３.５化</para>
		/// </remarks>
		private void AnalyzCommand(byte[] btCmd)
		{
			// Any branch that ends the exchange sets bFinishFlag. The finally block uses it to
			// close the connection and report the result. While it stays false, the connection
			// stays open for the next reply.
			bool bFinishFlag=false;
			string sMessage="";
			// MessageBoxIcon.None doubles as a "no dialog" marker. A branch that finishes without
			// setting an icon ends silently.
			MessageBoxIcon iMessage=MessageBoxIcon.None;
			try
			{
				// Every branch keys on the command last stored in NowSendCmd, so NowSendCmd must
				// be assigned before each SendCommand. Two-step writes first send a short request,
				// then move NowSendCmd to an internal "_SEND" state before sending the data block.
				if(NowSendCmd=="USRMNTSET\r")
				{
					// The three bytes are ASCII "ACK"; the matching NAK check below tests ASCII
					// "NAK". A reply that matches neither sets no flag, so nothing is reported and
					// the connection stays open.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						// Set NowSendCmd before sending, so the data block's own ACK or NAK is
						// handled by the USRMNTSET_SEND branch rather than this one.
						NowSendCmd = "USRMNTSET_SEND";
						SendCommand(CreateCommand(CreateCommand_USMTData()));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						// NAK to the opening request ends the exchange with a prompt to put the
						// device on standby. That is the state these write commands expect.
						bFinishFlag=true;
						sMessage="ISW-6081をスタンバイ状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="USRMNTSET_SEND")
				{
					// The second step always finishes, whatever the reply. DelSet is invoked on
					// the UI thread only on ACK.
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						sMessage="ユーザー設定送信に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="ユーザー設定送信に失敗しました";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="USRSET\r")
				{
					// Same two-step pattern as USRMNTSET, with the payload from
					// CreateCommand_USData. Data_Send picks between the two by nToolType.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						NowSendCmd = "USRSET_SEND";
						SendCommand(CreateCommand(CreateCommand_USData()));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をスタンバイ状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="USRSET_SEND")
				{
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						sMessage="ユーザー設定送信に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="ユーザー設定送信に失敗しました";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="FPGASET\r")
				{
					// Opening step of the encoder/decoder bulk write. ACK leads to sending the
					// CreateCommand_EncDecTData block.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						NowSendCmd = "FPGASET_SEND";
						SendCommand(CreateCommand(CreateCommand_EncDecTData()));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をスタンバイ状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="FPGASET_SEND")
				{
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						sMessage="エンコーダー/デコーダー設定送信に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="ISW-6081をスタンバイ状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="FPGAREQ\r")
				{
					// FPGAREQ is reached directly from Data_Send, and also after an ACK to SETENC,
					// SETSCL or SETDEC. So any non-NAK reply is treated as the settings data.
					if (btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をスタンバイ状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
					else
					{
						// Change2_1byte converts the raw reply to a string, which
						// SetRcvData_EncDec stores into the settings fields.
						string sRcvData;
						sRcvData = Change2_1byte(btCmd);
						//「通信データ」変数にセット
						SetRcvData_EncDec(sRcvData);
						// Only the bulk-receive button stops here. GetStats and the three
						// single-setting sends go on to VGAREQ, so their final message comes from
						// that branch.
						if (NowBtn==BTN_EncDec_AllRcv)
						{
							bFinishFlag=true;
							sMessage="エンコーダー/デコーダー設定受信に成功しました";
							iMessage = MessageBoxIcon.Asterisk;
							//データセット
							this.Invoke(DelSet);
						}
						else
						{
							iMessage = MessageBoxIcon.None;
							// The icon stays None here, so the finally block shows nothing.
							// bFinishFlag is still false, which keeps the connection open for the
							// VGAREQ reply.
							NowSendCmd = "VGAREQ\r";
							SendCommand(CreateCommand(NowSendCmd));
						}
					}
				}
                else if (NowSendCmd == "VGAREQ\r")
                {
                    // bCommOk records whether the device answered with data rather than NAK. Only
                    // the VGA resolution button reads it.
                    bool bCommOk = false;
                    if (btCmd[0] == 0x4e && btCmd[1] == 0x41 && btCmd[2] == 0x4b)
                    {
                        //NAK+CR
                        bCommOk = false;
                    }
                    else
                    {
                        bCommOk = true;
                        string sRcvData;
                        // Drops the first three bytes and the last byte. For an 8-byte reply
                        // ending in CR with "1203" in bytes 3 to 6, the text is "1203".
                        sRcvData = System.Text.Encoding.ASCII.GetString(btCmd, 3, btCmd.Length - 1 - 3);
                        // Fixed positions in that text: char 0 gives btVGA_Select, char 1 gives
                        // btAuto_input_size_adjust, chars 2–3 give btS_NO_adjust. Tracing "1203"
                        // gives 1, 2 and 3. A non-digit makes byte.Parse throw, which goes to the
                        // catch block.
                        EncDec_Data.btVGA_Select = byte.Parse(sRcvData.Substring(0, 1));
                        EncDec_Data.btAuto_input_size_adjust = byte.Parse(sRcvData.Substring(1, 1));
                        EncDec_Data.btS_NO_adjust = byte.Parse(sRcvData.Substring(2, 2));
                    }
                    bFinishFlag = true;
                    // The success text depends on which button started the chain. All four end
                    // with DelSet invoked.
                    if (NowBtn == BTN_EncDec_GetStats)
                    {
                        sMessage = "エンコーダー/デコーダー状態取得に成功しました";
                        iMessage = MessageBoxIcon.Asterisk;
                    }
                    else if (NowBtn == BTN_EncDec_OutSend)
                    {
                        sMessage = "出力設定送信に成功しました";
                        iMessage = MessageBoxIcon.Asterisk;
                    }
                    else if (NowBtn == BTN_EncDec_Vga1Send)
                    {
                        if (!bCommOk)
                        {
                            sMessage = "ISW-6081をオン状態にして、VGA-1,2を選択してください!!";
                            iMessage = MessageBoxIcon.Hand;
                        }
                        else
                        {
                            sMessage = "VGA入力解像度設定送信に成功しました";
                            iMessage = MessageBoxIcon.Asterisk;
                        }
                    }
                    else if (NowBtn == BTN_EncDec_SclSend)
                    {
                        sMessage = "スケーラー設定送信に成功しました";
                        iMessage = MessageBoxIcon.Asterisk;
                    }
                    //データセット
                    this.Invoke(DelSet);
				}
				else if(NowSendCmd.IndexOf("SETENC")>=0)
				{
					// SETENC, SETSCL and SETDEC are matched with IndexOf because their parameters
					// are appended to the name. ACK goes on to read back the settings with
					// FPGAREQ.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						NowSendCmd = "FPGAREQ\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をオン状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd.IndexOf("SETSCL")>=0)
				{
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						NowSendCmd = "FPGAREQ\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をオン状態にして、HDMI-1,2,VGA-1,2,VIDEO-1,2を選択してください!!";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd.IndexOf("SETDEC")>=0)
				{
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						NowSendCmd = "FPGAREQ\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をオン状態にして、VGA-1かVGA-2を選択してください!!";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd.IndexOf("HSHIFT")>=0)
				{
					// Shift and phase steps finish on any reply. ACK leaves the icon None, so the
					// adjustment closes the connection without a dialog.
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						iMessage = MessageBoxIcon.None;
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="ISW-6081をオン状態にして、VGA-1かVGA-2を選択してください!!\r\n解像度自動追従実行中は無効です!!";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd.IndexOf("ISOU")>=0)
				{
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						iMessage = MessageBoxIcon.None;
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="ISW-6081をオン状態にして、VGA-1かVGA-2を選択してください!!\r\n解像度自動追従実行中は無効です!!";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="RESOREQ\r")
				{
					bFinishFlag=true;
					// Success needs the reply to start with ASCII "RESO". Any other reply, NAK
					// included, gets the failure text.
					if (btCmd[0]==0x52 && btCmd[1]==0x45 && btCmd[2]==0x53 && btCmd[3]==0x4F)
					{
						string sResolution;
						// The resolution text starts at byte 5 and excludes the final byte. It is
						// stored in sGetResolution before DelSet runs.
						sResolution = System.Text.Encoding.ASCII.GetString(btCmd,5,btCmd.Length-1-5);
						EncDec_Data.sGetResolution = sResolution;
						sMessage="解像度取得に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else
					{
						sMessage = "ISW-6081をオン状態にして、HDMI-1、2、またはVGA-1、2を選択してください!!";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="SAVE\r")
				{
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						sMessage="エンコーダー/デコーダー設定保存に成功しました。";
						iMessage = MessageBoxIcon.Asterisk;
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="エンコーダー/デコーダー設定保存に失敗しました。";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="MKRST1\r"||NowSendCmd=="MKRST2\r"||NowSendCmd=="MKRST3\r")
				{
					// All three projector slots share one data step. The slot chosen by PJNum only
					// changes the opening MKRST command.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						NowSendCmd = "MKRST_SEND";
						SendCommand(CreateCommand(CreateCommand_PJData()));
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ISW-6081をスタンバイ状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="MKRST_SEND")
				{
					bFinishFlag=true;
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						sMessage="プロジェクタ設定送信に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						sMessage="プロジェクタ設定送信に失敗しました";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="USRREQ\r")
				{
					// User-settings data is accepted without an ACK/NAK check. Whatever arrives
					// after USRREQ is converted and stored.
					string sRcvData;
					sRcvData = Change2_1byte(btCmd);
					//「通信データ」変数にセット
					SetRcvData_USR(sRcvData);
					bFinishFlag=true;
					sMessage="ユーザー設定受信に成功しました";
					iMessage = MessageBoxIcon.Asterisk;
					//データセット
					this.Invoke(DelSet);
				}
				else if(NowSendCmd=="MKRREQ1\r"||NowSendCmd=="MKRREQ2\r"||NowSendCmd=="MKRREQ3\r")
				{
					string sRcvData;
					sRcvData = Change2_1byte(btCmd);
					//「通信データ」変数にセット
					SetRcvData_PJ(sRcvData);
					bFinishFlag=true;
					sMessage="プロジェクタ設定受信に成功しました";
					iMessage = MessageBoxIcon.Asterisk;
					//データセット
					this.Invoke(DelSet);
				}
				else if(NowSendCmd=="NAME?\r")
				{
					if(btCmd[0]!=0x4E && btCmd[1]!=0x41 && btCmd[2]!=0x4D && btCmd[3]!=0x45)
					{
						// Only a reply whose first eight bytes spell the expected model name lets
						// the read or write chain go on. Any other reply ends with a connection
						// error message.
						if(btCmd[0]==0x49 && btCmd[1]==0x54 && btCmd[2]==0x46 && btCmd[3]==0x2D 
							&& btCmd[4]==0x37 && btCmd[5]==0x32 && btCmd[6]==0x30 && btCmd[7]==0x30)
						{
							// Reading sends "?" next. Writing skips the version query and sends
							// SETSEND with the settings block appended in the same command.
							if(NowBtn==BTN_Set_Rcv)
							{
								NowSendCmd="?\r";
								SendCommand(CreateCommand(NowSendCmd));
							}
							else if(NowBtn==BTN_Set_Send)
							{
								NowSendCmd="SETSEND";
								SendCommand(CreateCommand(NowSendCmd+CreateCommand_SetData()));
							}
						}
						else
						{
							bFinishFlag=true;
							sMessage="ITF-7200を接続してください\n\r接続が正しい場合は本体のプログラムバージョンを確認してください";
							iMessage = MessageBoxIcon.Hand;
						}
					}
				}
				else if(NowSendCmd=="?\r"||NowSendCmd=="VER?\r")
				{
					// 0x3F is "?". Any other first byte is taken as the version reply and stored
					// whole in sVersion, decoded as Shift JIS.
					if(btCmd[0]!=0x3F)
					{
						sVersion = System.Text.Encoding.GetEncoding("shift_jis").GetString(btCmd,0,btCmd.Length);
						if(NowBtn==BTN_Set_Rcv)
						{
							NowSendCmd="VER\r";
							SendCommand(CreateCommand(NowSendCmd));
						}
						else if(NowBtn==BTN_Usr_Rcv)
						{
							NowSendCmd="USRREQ\r";
							SendCommand(CreateCommand(NowSendCmd));
						}
						else if(NowBtn==BTN_PJ_Rcv)
						{
							// The slot number on the wire is one-based: PJNum 0 sends "MKRREQ1\r".
							NowSendCmd="MKRREQ"+(PJNum+1).ToString()+"\r";
							SendCommand(CreateCommand(NowSendCmd));
						}
					}
				}
				else if(NowSendCmd=="VER\r")
				{
					if(btCmd[0]!=0x56 && btCmd[1]!=0x45 && btCmd[2]!=0x52)
					{
						// sFPGAVer keeps everything from the sixth byte to the end of the reply.
						// Only the detailed-settings read goes on to SETRECEIVE.
						sFPGAVer = System.Text.Encoding.GetEncoding("shift_jis").GetString(btCmd,5,btCmd.Length-5);
						if(NowBtn==BTN_Set_Rcv)
						{
							NowSendCmd="SETRECEIVE\r";
							SendCommand(CreateCommand(NowSendCmd));
						}
					}
				}
				else if(NowSendCmd=="SETSEND")
				{
					// Final step of the detailed-settings write. ACK reports success and invokes
					// DelSet; NAK asks for the device to be put into a settable state.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="設定送信に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ITF-7200を設定できる状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="TRASEND0\r"||NowSendCmd=="TRASEND1\r"||NowSendCmd=="TRASEND2\r")
				{
					// Tracking and screen-position steps finish silently on ACK, since no icon is
					// set. Only NAK shows a dialog.
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ITF-7200を設定できる状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="SCRSEND0\r"||NowSendCmd=="SCRSEND1\r"||NowSendCmd=="SCRSEND2\r")
				{
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ITF-7200を設定できる状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
				else if(NowSendCmd=="SETRECEIVE\r")
				{
					string sRcvData;
					if(btCmd[0]!=0x53 && btCmd[2]!=0x54)
					{
						if (btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
						{
							bFinishFlag=true;
							sMessage="ITF-7200を設定できる状態にしてください";
							iMessage = MessageBoxIcon.Hand;
						}
						else
						{
							// The settings text is converted and stored first. The SDI strings
							// below are built from the fields that SetRcvData_Set has just filled.
							sRcvData = Change2_1byte(btCmd);
							//「通信データ」変数にセット
							SetRcvData_Set(sRcvData);
							//消去スイッチを分離
							btNoDataErase = 1;
							// The four SDI digit fields are joined high to low: H4=1, H3=9, H2=2,
							// H1=0 give "1920". The vertical value is built the same way.
							sSDI_H = System.Convert.ToString(Set_Data.btSDI_H4)+System.Convert.ToString(Set_Data.btSDI_H3)+System.Convert.ToString(Set_Data.btSDI_H2)+System.Convert.ToString(Set_Data.btSDI_H1);
							sSDI_V = System.Convert.ToString(Set_Data.btSDI_V4)+System.Convert.ToString(Set_Data.btSDI_V3)+System.Convert.ToString(Set_Data.btSDI_V2)+System.Convert.ToString(Set_Data.btSDI_V1);
						
							if(NowBtn==BTN_Set_Rcv)
							{
								bFinishFlag=true;
								// A reply shorter than 52 characters is reported as a failed read,
								// but the stored data is kept. Fields that shorter replies do not
								// carry are reset to defaults instead.
								if(sRcvData.Length<52)
								{
									sMessage="設定受信に失敗しました\n\r本体のプログラムバージョンを確認してください";
									iMessage = MessageBoxIcon.Hand;
									// The thresholds step by 2 characters per field. For a
									// 40-character reply, HDCP_Retry and scaler_asp become 0 and
									// EDID_GetTime becomes 1, while the fields up to scaler_on
									// keep their received values.
									if(sRcvData.Length<36)
									{
										Set_Data.btSMPTE_mode = 0;
										Set_Data.btSDI_Settei = 0;
										Set_Data.btSDI_Format = 0;
										Set_Data.btSDI_Frame = 0;
										Set_Data.btHDCPmusk_select = 0;
                                    }
                                        if (sRcvData.Length < 38)
                                        {
											Set_Data.btHDMI_Cut = 0;
                                        }
                                        if (sRcvData.Length < 40)
                                        {
											Set_Data.btscaler_on = 0;
                                    }
                                        if (sRcvData.Length < 42)
                                        {
											Set_Data.btHDCP_Retry = 0;
                                    }
                                        if (sRcvData.Length < 44)
                                        {
											Set_Data.btscaler_asp = 0;
                                    }
                                        if (sRcvData.Length < 46)
                                        {
											Set_Data.btEDID_GetTime = 1;
                                    }

									// These three off-related fields are reset on every short
									// reply, whatever its length.
									Set_Data.btOff_Search=0;
									Set_Data.btOff_wait=0;
									Set_Data.btOff_Cond=1;
								}
								else
								{
									sMessage="設定受信に成功しました";
									iMessage = MessageBoxIcon.Asterisk;
								}
								//データセット
								this.Invoke(DelSet);
							}
							else
							{
							}
						}
					}
				}
				else if(NowSendCmd=="ALTRSFT")
				{
					if (btCmd[0]==0x41 && btCmd[1]==0x43 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="調整値全送信に成功しました";
						iMessage = MessageBoxIcon.Asterisk;
						//データセット
						this.Invoke(DelSet);
					}
					else if(btCmd[0]==0x4E && btCmd[1]==0x41 && btCmd[2]==0x4B)
					{
						bFinishFlag=true;
						sMessage="ITF-7200を設定できる状態にしてください";
						iMessage = MessageBoxIcon.Hand;
					}
				}
			}
			catch
			{
				// Any exception in the parsing above, such as a reply too short for the byte
				// checks, ends the exchange. The message is chosen by the button that started it.
				bFinishFlag=true;
				if (NowBtn==BTN_Set_Send)
				{
					sMessage = "設定送信に失敗しました";
				}
				else if(NowBtn==BTN_Set_Rcv)
				{
					sMessage="設定受信に失敗しました\n\r本体のプログラムバージョンを確認してください";
				}
				else if(NowBtn==BTN_tracking_Up || NowBtn==BTN_tracking_Down || NowBtn==BTN_tracking_Reset)
				{
					sMessage="トラッキング調整送信に失敗しました";
				}
				else if(NowBtn==BTN_screen_position_L || NowBtn==BTN_screen_position_R || NowBtn==BTN_screen_position_Reset)
				{
					sMessage="画面位置シフト調整送信に失敗しました";
				}
				else if(NowBtn==BTN_All_Send)
				{
					sMessage="調整値全送信に失敗しました";
				}
				// The error icon is set even when no button above matched, so a dialog is always
				// shown after an exception.
				iMessage = MessageBoxIcon.Hand;
			}
			finally
			{
				if(bFinishFlag==true)
				{
					try
					{
						// Closing the connection and stopping the error timer happen before the
						// dialog, so the link is released while the box is open. Errors here are
						// swallowed.
						DisposeConnection();
						TMR_ConnectError.Enabled = false;
						if (iMessage != MessageBoxIcon.None)
						{
							//エラーメッセージの表示
							System.Windows.Forms.MessageBox.Show(sMessage, "ITF-7200コミュニケーションツール",MessageBoxButtons.OK, iMessage);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Data_Sendメソッド
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		/// <remarks>
		/// 転送コマンド送信ボタンクリック時、各メソッド呼び出し
		/// <para>作成日：2018/02/12　Ver.4.2</para>
		/// </remarks>
		private void Data_Send()
		{
			try
			{
				//送信データを決める
				string sMessage="";
				// Bulk send and receive buttons and the save button need confirmation. Other
				// buttons leave sMessage empty and send at once.
				if( (NowBtn == BTN_Usr_Send) || (NowBtn == BTN_EncDec_AllSend) || (NowBtn == BTN_PJ_Send) || (NowBtn==BTN_Set_Send) || (NowBtn==BTN_All_Send))
				{
					sMessage="ITF-7200に設定を送信します。よろしいですか？";
				}
				else if( (NowBtn == BTN_Usr_Rcv) || (NowBtn == BTN_EncDec_AllRcv) || (NowBtn == BTN_PJ_Rcv) || (NowBtn == BTN_Set_Rcv))
				{
					sMessage="ITF-7200から設定を取得します。よろしいですか？";
				}
				else if(NowBtn == BTN_EncDec_DataSave)
				{
					sMessage="エンコーダー/デコーダー設定を保存します。よろしいですか？";
				}
				if(sMessage!="")
				{
					if (System.Windows.Forms.MessageBox.Show(sMessage, "ITF-7200コミュニケーションツール", MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Cancel)
					{
						return;
					}
				}
				else{}
				// A new exchange starts only when no connection is open. Clicking while one is
				// open does nothing.
				if(bConnected == false)
				{
					// Clearing NowSendCmd keeps a late reply from an earlier exchange from
					// matching any branch. The timer is enabled before connecting so a missing
					// reply is caught.
					NowSendCmd = "";
					TMR_ConnectError.Enabled = true;

					CreateConnection();

                    //各処理別の送信データ取得、送信
                    //ユーザー設定送信
                    if (NowBtn == BTN_Usr_Send)
                    {
                        // nToolType picks which two-step user-settings write is used. Any other
                        // value sends nothing.
                        if (nToolType == 0)
                        {
                            NowSendCmd = "USRSET\r";
                            SendCommand(CreateCommand(NowSendCmd));
                        }
                        else if (nToolType == 1)
                        {
                            NowSendCmd = "USRMNTSET\r";
                            SendCommand(CreateCommand(NowSendCmd));
                        }
                    }
                    //ユーザー設定取得
                    else if (NowBtn == BTN_Usr_Rcv)
                    {
						// User settings are read by starting from "?", which then sends USRREQ.
						NowSendCmd="?\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー設定取得
					else if(NowBtn == BTN_EncDec_AllRcv || NowBtn == BTN_EncDec_GetStats)
					{
						NowSendCmd="FPGAREQ\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー設定送信
					else if(NowBtn == BTN_EncDec_AllSend)
					{
						NowSendCmd="FPGASET\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー出力設定送信
					else if(NowBtn == BTN_EncDec_OutSend)
					{
						NowSendCmd = "SETENC";
						// Parameters are appended as fixed-width digits: size 5 and format 1 give
						// "SETENC051\r".
						NowSendCmd += EncDec_Data.btOut_size_adjust.ToString("00");
						NowSendCmd += EncDec_Data.btOut_format_adjust.ToString("0");
						NowSendCmd += "\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダースケーラー設定送信
					else if(NowBtn == BTN_EncDec_SclSend)
					{
						// Five digits follow the name, with the size field padded to two: inputs
						// 1, 0, 12, 1, 2 give "SETSCL101212\r".
						NowSendCmd = "SETSCL";
						NowSendCmd += EncDec_Data.btSlt_Input_adjust.ToString("0");
						NowSendCmd += EncDec_Data.btScl_out_adjust.ToString("0");
						NowSendCmd += EncDec_Data.btScl_size_adjust.ToString("00");
						NowSendCmd += EncDec_Data.btScling_adjust.ToString("0");
						NowSendCmd += EncDec_Data.btScl_aspct_adjust.ToString("0");
						NowSendCmd += "\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダーVGA解像度設定送信
					else if(NowBtn == BTN_EncDec_Vga1Send)
					{
						// The auto-size flag and a two-digit number make "SETDEC" plus three
						// digits. The reply is later matched by IndexOf.
						NowSendCmd = "SETDEC";
						NowSendCmd += EncDec_Data.btAuto_input_size_adjust.ToString("0");
						NowSendCmd += EncDec_Data.btS_NO_adjust.ToString("00");
						NowSendCmd += "\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー画面位置左右調整送信
					else if(NowBtn == BTN_HShift_Left || NowBtn == BTN_HShift_Default || NowBtn == BTN_HShift_Right)
					{
						// The direction comes from the clicked button's Tag text, so each shift
						// button's Tag holds the value to send.
						NowSendCmd = "HSHIFT";
						NowSendCmd += NowBtn.Tag.ToString();
						NowSendCmd += "\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー位相設定送信
					else if(NowBtn == BTN_Phase_Minus || NowBtn == BTN_Phase_Default || NowBtn == BTN_Phase_Plus)
					{
						NowSendCmd = "ISOU";
						NowSendCmd += NowBtn.Tag.ToString();
						NowSendCmd += "\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー入力解像度取得
					else if(NowBtn == BTN_GetResolution)
					{
						NowSendCmd="RESOREQ\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//エンコーダーデコーダー設定データ保存
					else if(NowBtn == BTN_EncDec_DataSave)
					{
						NowSendCmd="SAVE\r";
						SendCommand(CreateCommand(NowSendCmd));
					}

					//プロジェクタ設定送信
					if(NowBtn == BTN_PJ_Send)
					{
						// This is a second if chain, checked after the first one. FileDataSet_PJ
						// runs before the command is built so the projector data is current.
						FileDataSet_PJ();
						// PJNum 0, 1 and 2 map to slots 1, 2 and 3 on the device.
						if(PJNum == 0)
						{
							NowSendCmd = "MKRST1\r";
						}
						else if(PJNum == 1)
						{
							NowSendCmd = "MKRST2\r";
						}
						else if(PJNum == 2)
						{
							NowSendCmd = "MKRST3\r";
						}
						SendCommand(CreateCommand(NowSendCmd));
					}
					//プロジェクタ設定取得
					else if(NowBtn == BTN_PJ_Rcv)
					{
						// Projector reads start with a version query; the reply handler then sends
						// MKRREQ for the chosen slot.
						NowSendCmd = "VER?\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//詳細設定取得
					else if(NowBtn == BTN_Set_Rcv)
					{
						// Both detailed-settings buttons first check the device name. The reply
						// branch then picks read or write from NowBtn.
						NowSendCmd = "NAME?\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//詳細設定送信
					else if(NowBtn == BTN_Set_Send)
					{
						NowSendCmd = "NAME?\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//トラッキング調整送信
					else if(NowBtn == BTN_tracking_Up || NowBtn == BTN_tracking_Down || NowBtn == BTN_tracking_Reset)
					{
						// Up sends 1, down sends 2 and reset sends 0. The screen-position buttons
						// use the same codes.
						if(NowBtn == BTN_tracking_Up)		NowSendCmd = "TRASEND1\r";
						else if(NowBtn == BTN_tracking_Down)	NowSendCmd = "TRASEND2\r";
						else if(NowBtn == BTN_tracking_Reset)			NowSendCmd = "TRASEND0\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					//画面位置調整送信
					else if(NowBtn == BTN_screen_position_L || NowBtn == BTN_screen_position_R || NowBtn == BTN_screen_position_Reset)
					{
						if(NowBtn == BTN_screen_position_L)		NowSendCmd = "SCRSEND1\r";
						else if(NowBtn == BTN_screen_position_R)	NowSendCmd = "SCRSEND2\r";
						else if(NowBtn == BTN_screen_position_Reset)			NowSendCmd = "SCRSEND0\r";
						SendCommand(CreateCommand(NowSendCmd));
					}
					else if(NowBtn == BTN_All_Send)
					{
						// The settings block is appended directly to "ALTRSFT" with no carriage
						// return added here, and NowSendCmd keeps the bare name for reply
						// matching.
						NowSendCmd = "ALTRSFT";
						SendCommand(CreateCommand(NowSendCmd+CreateCommand_SetData()));
					}
				
				}
			}
			catch
			{
				// A failure while connecting or building a command closes the connection.
				// TMR_ConnectError is left as it was set above.
				DisposeConnection();
			}
			finally
			{
			}
		}

		/// <summary>
		/// 接続設定の表示メソッド
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		/// <remarks>
		/// 接続の情報（使用中のCOM、IPアドレス、ポート番号）を表示
		/// <para>作成日：2018/02/12　Ver.4.2</para>
		/// </remarks>
		private void ConnectinInfoSetState()
		{
			try
			{
				// Fields are copied into the dialog controls. An exception, such as an
				// out-of-range COM index, is swallowed and leaves the later controls unchanged.
				FM_Cnt.CMB_Port.SelectedIndex = nCOMPort;
				FM_Cnt.TXT_IPAdress.Text = sSendIP;
				FM_Cnt.TXT_SendPort.Text = nSendPort.ToString();
				FM_Cnt.TXT_RecivePort.Text = nReceivePort.ToString();
				// Any nConnectType other than 0 or 1 selects TCP. Only 2 and 3 also choose an
				// entry in the TCP type list.
				if(nConnectType==0)
				{
					FM_Cnt.RDB_232C.Checked=true;
				}
				else if(nConnectType==1)
				{
					FM_Cnt.RDB_UDP.Checked=true;
				}
				else
				{
					FM_Cnt.RDB_TCPIP.Checked=true;
					if(nConnectType==2)
					{
						FM_Cnt.CMB_TcpType.SelectedIndex = 0;
					}
					else if(nConnectType==3)
					{
						FM_Cnt.CMB_TcpType.SelectedIndex = 1;
					}
				}
				// Ensures a TCP type is selected even when serial or UDP is shown, so the list
				// never stays empty.
				if(FM_Cnt.CMB_TcpType.SelectedIndex<0)
				{
					FM_Cnt.CMB_TcpType.SelectedIndex = 0;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// 接続設定の取得メソッド
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		/// <remarks>
		/// 接続の情報（使用中のCOM、IPアドレス、ポート番号）を取得
		/// <para>作成日：2018/02/12　Ver.4.2</para>
		/// </remarks>
		private void ConnectinInfoGetState()
		{
			try
			{
				// The combo index is zero-based, so index 0 becomes port name "COM1".
				nCOMPort = FM_Cnt.CMB_Port.SelectedIndex;//0～
				SLP_232C.PortName = "COM"+(nCOMPort+1).ToString();//COMが1から始まるから+1
				sSendIP = FM_Cnt.TXT_IPAdress.Text;
				// int.Parse throws on empty or non-numeric text. Values assigned before the throw
				// keep their new contents, and the catch reports the parse message.
				nSendPort = int.Parse(FM_Cnt.TXT_SendPort.Text);
				nReceivePort = int.Parse(FM_Cnt.TXT_RecivePort.Text);
				// Radio buttons are checked in order: serial gives 0, UDP gives 1, otherwise TCP
				// gives 2 or 3 from the TCP type list.
				if(FM_Cnt.RDB_232C.Checked==true)
				{
					nConnectType = 0;
				}
				else if(FM_Cnt.RDB_UDP.Checked==true)
				{
					nConnectType = 1;
				}
				else
				{
					// If no TCP type is selected, nConnectType keeps its previous value.
					if(FM_Cnt.CMB_TcpType.SelectedIndex==0)
					{
						nConnectType = 2;
					}
					else if(FM_Cnt.CMB_TcpType.SelectedIndex==1)
					{
						nConnectType = 3;
					}
				}
			}
			catch(System.Exception ex)
			{
				//例外処理：エラーメッセージの表示
				System.Windows.Forms.MessageBox.Show("通信設定エラーです。" + ex.Message.ToString(), "ITF-7200コミュニケーションツール",MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
    }
}
