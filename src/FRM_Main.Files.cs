/*
 * Moves configuration between the form and text files. File_Select checks a fixed header line in
 * the chosen file, reads every later line into a list, and passes that list to FileDataSet or
 * PJFileDataSete. File_Save passes the chosen path to one of two writer methods. After a load or
 * save, each method calls the DataSet methods for the same group. NowBtn must hold the pressed
 * button before either method runs, since it picks the folder, filter, parser, writer and
 * follow-up calls. FileDataSet_PJ builds the projector record for slot PJNum from controls on this
 * form, FM_Cmd and FM_PJOn.
 */
using System;
using System.Collections;
using System.Windows.Forms; 
using System.Text;
using System.IO;

namespace ITF_7200Tool
{
	public partial class FRM_Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copies every projector setting from the controls into PJ_Data[PJNum], overwriting the
		/// record in place. Values come from text boxes and combo boxes on this form and on FM_Cmd
		/// and FM_PJOn. Fields are assigned one after another, so if a parse throws partway, the
		/// fields before it already hold the new values and the rest keep their old ones.
		/// </summary>
		private void FileDataSet_PJ()
		{
			// Any parse failure is thrown on to the caller, so bad input in any control aborts the
			// rest of the copy.
			try
			{
				// byte.Parse accepts only 0 through 255 here. For example, "256" throws
				// OverflowException and text such as "" or "1a" throws FormatException.
				PJ_Data[PJNum].btCd					= byte.Parse(TXT_ModelCode.Text);
				PJ_Data[PJNum].sModel_maker			= TXT_ModelName.Text;
				// A combo box stores its SelectedIndex as the byte, not the item text. With no
				// selection the index is -1, which byte.Parse rejects with an OverflowException.
				PJ_Data[PJNum].btBaudrate			= byte.Parse(CMB_OutBaudRate.SelectedIndex.ToString());
				PJ_Data[PJNum].btStopbit			= byte.Parse(CMB_OutStopbit.SelectedIndex.ToString());
				PJ_Data[PJNum].btParity				= byte.Parse(CMB_OutParity.SelectedIndex.ToString());
				PJ_Data[PJNum].btMkcd				= byte.Parse(TXT_MakerCode.Text);
				// Delay and time values are parsed as uint, so negative text such as "-1" throws
				// instead of wrapping.
				PJ_Data[PJNum].nOn_dly				= uint.Parse(TXT_DelayTime1.Text);
				PJ_Data[PJNum].nRdy_dly				= uint.Parse(TXT_DelayTime2.Text);
				PJ_Data[PJNum].nOff_dly				= uint.Parse(TXT_DelayTime3.Text);
				PJ_Data[PJNum].nCooling				= uint.Parse(TXT_CoolingTime.Text);
				PJ_Data[PJNum].nInterval			= uint.Parse(TXT_InputChangTime.Text);
				PJ_Data[PJNum].btErr_chk			= byte.Parse(CMB_OutErrorCheck.SelectedIndex.ToString());
				PJ_Data[PJNum].btCmd_enq_f			= byte.Parse(CMB_SendBeginEnd.SelectedIndex.ToString());
				// Each length field is parsed separately from the matching command text stored
				// further below. Nothing here checks that a length agrees with its command string.
				PJ_Data[PJNum].btCmd_enq_len		= byte.Parse(FM_Cmd.TXT_SendBeginLen.Text);
				PJ_Data[PJNum].btCmd_eot_len		= byte.Parse(FM_Cmd.TXT_SendEndLen.Text);
				PJ_Data[PJNum].btCmd_on_len			= byte.Parse(FM_Cmd.TXT_PowerOnLen.Text);
				PJ_Data[PJNum].btCmd_off_len		= byte.Parse(FM_Cmd.TXT_PowerOffLen.Text);
				PJ_Data[PJNum].btCmd_chg_len[0]		= byte.Parse(FM_Cmd.TXT_ChangeLen1.Text);
				PJ_Data[PJNum].btCmd_chg_len[1]		= byte.Parse(FM_Cmd.TXT_ChangeLen2.Text);
				PJ_Data[PJNum].btCmd_chg_len[2]		= byte.Parse(FM_Cmd.TXT_ChangeLen3.Text);
				PJ_Data[PJNum].btCmd_chg_len[3]		= byte.Parse(FM_Cmd.TXT_ChangeLen4.Text);
				PJ_Data[PJNum].btCmd_chg_len[4]		= byte.Parse(FM_Cmd.TXT_ChangeLen5.Text);
				PJ_Data[PJNum].btCmd_chg_len[5]		= byte.Parse(FM_Cmd.TXT_ChangeLen6.Text);
				PJ_Data[PJNum].btOn_retry			= byte.Parse(TXT_PwrOnRetry.Text);
				PJ_Data[PJNum].btOff_retry			= byte.Parse(TXT_PwrOffRetry.Text);
				PJ_Data[PJNum].btChg_retry			= byte.Parse(TXT_ChangeRetry.Text);
				PJ_Data[PJNum].nEnq_eot_dly			= uint.Parse(TXT_DelayTime4.Text);
				PJ_Data[PJNum].nRetry_delay			= uint.Parse(TXT_RetryTime.Text);
				PJ_Data[PJNum].btMute_cmd_ei		= byte.Parse(CMB_OutMute.SelectedIndex.ToString());
				PJ_Data[PJNum].btMute_on_len		= byte.Parse(FM_Cmd.TXT_MuteOnLen.Text);
				PJ_Data[PJNum].btMute_off_len		= byte.Parse(FM_Cmd.TXT_MuteOffLen.Text);
				PJ_Data[PJNum].btMute_off_ei		= byte.Parse(CMB_OutMuteOff.SelectedIndex.ToString());
				PJ_Data[PJNum].nMute_dly			= uint.Parse(TXT_DelayTime5.Text);
				// The six change-command names are stored under kind2 to kind7, so name box N maps
				// to sChg_kindN+1.
				PJ_Data[PJNum].sChg_kind2			= TXT_ChgCmdName1.Text;
				PJ_Data[PJNum].sChg_kind3			= TXT_ChgCmdName2.Text;
				PJ_Data[PJNum].sChg_kind4			= TXT_ChgCmdName3.Text;
				PJ_Data[PJNum].sChg_kind5			= TXT_ChgCmdName4.Text;
				PJ_Data[PJNum].sChg_kind6			= TXT_ChgCmdName5.Text;
				PJ_Data[PJNum].sChg_kind7			= TXT_ChgCmdName6.Text;
				// Command strings are copied as raw text. No parsing or validation happens at this
				// step.
				PJ_Data[PJNum].sCmd_enq				= FM_Cmd.TXT_SendBeginBinary.Text;
				PJ_Data[PJNum].sCmd_eot				= FM_Cmd.TXT_SendEndBinary.Text;
				PJ_Data[PJNum].sCmd_on				= FM_Cmd.TXT_PowerOnBinary.Text;
				PJ_Data[PJNum].sCmd_off				= FM_Cmd.TXT_PowerOffBinary.Text;
				PJ_Data[PJNum].sCmd_chg1			= FM_Cmd.TXT_ChangeBinary1.Text;
				PJ_Data[PJNum].sCmd_chg2			= FM_Cmd.TXT_ChangeBinary2.Text;
				PJ_Data[PJNum].sCmd_chg3			= FM_Cmd.TXT_ChangeBinary3.Text;
				PJ_Data[PJNum].sCmd_chg4			= FM_Cmd.TXT_ChangeBinary4.Text;
				PJ_Data[PJNum].sCmd_chg5			= FM_Cmd.TXT_ChangeBinary5.Text;
				PJ_Data[PJNum].sCmd_chg6			= FM_Cmd.TXT_ChangeBinary6.Text;
				PJ_Data[PJNum].sCmd_mute_on			= FM_Cmd.TXT_MuteOnBinary.Text;
				PJ_Data[PJNum].sCmd_mute_off		= FM_Cmd.TXT_MuteOffBinary.Text;
				PJ_Data[PJNum].btData_bit			= byte.Parse(CMB_OutDatabit.SelectedIndex.ToString());
				PJ_Data[PJNum].btMute_retry			= byte.Parse(TXT_MuteRetry.Text);


				// From here on, the power-on and power-off check settings are read from FM_PJOn.
				PJ_Data[PJNum].btOnCheck			= byte.Parse(FM_PJOn.CMB_OnCheck.SelectedIndex.ToString());

				PJ_Data[PJNum].btOnCheckCmd         = byte.Parse( FM_PJOn.CMB_OnCheckCmd.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOnCmdLen           = byte.Parse( FM_PJOn.TXT_OnCmdLen.Text );
				PJ_Data[PJNum].nOnCheckCmdTime      = uint.Parse( FM_PJOn.TXT_OnCheckCmdTime.Text );
				PJ_Data[PJNum].nOnRetryTerm         = uint.Parse( FM_PJOn.TXT_OnRetryTerm.Text );
				PJ_Data[PJNum].btOnRetryNum         = byte.Parse( FM_PJOn.TXT_OnRetryNum.Text );

				PJ_Data[PJNum].sOnChkCmd            = FM_PJOn.TXT_OnChkCmdBi.Text;
				PJ_Data[PJNum].btOnChkCmdLen        = byte.Parse( FM_PJOn.TXT_OnChkCmdLen.Text );

				PJ_Data[PJNum].btOnAC1_Exec         = byte.Parse( FM_PJOn.CMB_OnAC1_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOnAC1_Ofset        = byte.Parse( FM_PJOn.TXT_OnAC1_Ofset.Text );
				// The And and Data masks are read as hexadecimal without a prefix. "FF" gives 255,
				// while "0xFF" throws a FormatException.
				PJ_Data[PJNum].btOnAC1_And          = byte.Parse( FM_PJOn.TXT_OnAC1_And.Text , System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOnAC1_Data         = byte.Parse( FM_PJOn.TXT_OnAC1_Data.Text, System.Globalization.NumberStyles.HexNumber );

				PJ_Data[PJNum].btOnAC2_Exec         = byte.Parse( FM_PJOn.CMB_OnAC2_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOnAC2_Ofset        = byte.Parse( FM_PJOn.TXT_OnAC2_Ofset.Text );
				PJ_Data[PJNum].btOnAC2_And          = byte.Parse( FM_PJOn.TXT_OnAC2_And.Text , System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOnAC2_Data         = byte.Parse( FM_PJOn.TXT_OnAC2_Data.Text, System.Globalization.NumberStyles.HexNumber );

				PJ_Data[PJNum].btOnAC3_Exec         = byte.Parse( FM_PJOn.CMB_OnAC3_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOnAC3_Ofset        = byte.Parse( FM_PJOn.TXT_OnAC3_Ofset.Text );
				PJ_Data[PJNum].btOnAC3_And          = byte.Parse( FM_PJOn.TXT_OnAC3_And.Text, System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOnAC3_Data         = byte.Parse( FM_PJOn.TXT_OnAC3_Data.Text, System.Globalization.NumberStyles.HexNumber );

				PJ_Data[PJNum].btOnAC4_Exec         = byte.Parse( FM_PJOn.CMB_OnAC4_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOnAC4_Ofset        = byte.Parse( FM_PJOn.TXT_OnAC4_Ofset.Text );
				PJ_Data[PJNum].btOnAC4_And          = byte.Parse( FM_PJOn.TXT_OnAC4_And.Text , System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOnAC4_Data         = byte.Parse( FM_PJOn.TXT_OnAC4_Data.Text, System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOffCheck           = byte.Parse(FM_PJOn.CMB_OffCheck.SelectedIndex.ToString());

				PJ_Data[PJNum].btOffCheckCmd        = byte.Parse( FM_PJOn.CMB_OffCheckCmd.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOffCmdLen          = byte.Parse( FM_PJOn.TXT_OffCmdLen.Text );
				PJ_Data[PJNum].nOffCheckCmdTime     = uint.Parse( FM_PJOn.TXT_OffCheckCmdTime.Text );
				PJ_Data[PJNum].nOffRetryTerm        = uint.Parse( FM_PJOn.TXT_OffRetryTerm.Text );
				PJ_Data[PJNum].btOffRetryNum        = byte.Parse( FM_PJOn.TXT_OffRetryNum.Text );

				PJ_Data[PJNum].sOffChkCmd           = FM_PJOn.TXT_OffChkCmdBi.Text;
				PJ_Data[PJNum].btOffChkCmdLen       = byte.Parse( FM_PJOn.TXT_OffChkCmdLen.Text );

				PJ_Data[PJNum].btOffAC1_Exec        = byte.Parse( FM_PJOn.CMB_OffAC1_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOffAC1_Ofset       = byte.Parse( FM_PJOn.TXT_OffAC1_Ofset.Text );
				PJ_Data[PJNum].btOffAC1_And         = byte.Parse( FM_PJOn.TXT_OffAC1_And.Text, System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOffAC1_Data        = byte.Parse( FM_PJOn.TXT_OffAC1_Data.Text, System.Globalization.NumberStyles.HexNumber );

				PJ_Data[PJNum].btOffAC2_Exec        = byte.Parse( FM_PJOn.CMB_OffAC2_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOffAC2_Ofset       = byte.Parse( FM_PJOn.TXT_OffAC2_Ofset.Text );
				PJ_Data[PJNum].btOffAC2_And         = byte.Parse( FM_PJOn.TXT_OffAC2_And.Text , System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOffAC2_Data        = byte.Parse( FM_PJOn.TXT_OffAC2_Data.Text, System.Globalization.NumberStyles.HexNumber );

				PJ_Data[PJNum].btOffAC3_Exec        = byte.Parse( FM_PJOn.CMB_OffAC3_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOffAC3_Ofset       = byte.Parse( FM_PJOn.TXT_OffAC3_Ofset.Text );
				PJ_Data[PJNum].btOffAC3_And         = byte.Parse( FM_PJOn.TXT_OffAC3_And.Text, System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOffAC3_Data        = byte.Parse( FM_PJOn.TXT_OffAC3_Data.Text, System.Globalization.NumberStyles.HexNumber );

				PJ_Data[PJNum].btOffAC4_Exec        = byte.Parse( FM_PJOn.CMB_OffAC4_Exec.SelectedIndex.ToString() );
				PJ_Data[PJNum].btOffAC4_Ofset       = byte.Parse( FM_PJOn.TXT_OffAC4_Ofset.Text );
				PJ_Data[PJNum].btOffAC4_And         = byte.Parse( FM_PJOn.TXT_OffAC4_And.Text, System.Globalization.NumberStyles.HexNumber );
				PJ_Data[PJNum].btOffAC4_Data        = byte.Parse( FM_PJOn.TXT_OffAC4_Data.Text, System.Globalization.NumberStyles.HexNumber );
				// The check code is also parsed as hex, so "1A" gives 26.
				PJ_Data[PJNum].btKansi_cd			= byte.Parse(TXT_CheckCode.Text, System.Globalization.NumberStyles.HexNumber);
			}
			catch(System.Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Loads a settings file chosen by the user into either the user settings or the projector
		/// slot PJNum, depending on NowBtn. Every read or parse error, including errors thrown up
		/// from FileDataSet, ends in the same error message box.
		/// </summary>
		private void File_Select()
		{
			DialogResult Rst;
			ArrayList FileList = new ArrayList();

			// The four user-settings buttons share one folder and filter. The projector button
			// uses its own. With any other NowBtn, the dialog keeps whatever folder and filter it
			// had before.
			if(NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt)
			{
				OFD_File_Slt.InitialDirectory	= @"P:\ITF-7200\設定データ";
				OFD_File_Slt.Filter				= "ユーザー設定ファイル(*.usr) |*.usr";
			}
			else if(NowBtn == BTN_PJ_File_Slt)
			{
				OFD_File_Slt.InitialDirectory	= @"P:\ISW-3851\設定データ";
				OFD_File_Slt.Filter				= "プロジェクタ設定ファイル(*.isw) |*.isw";
			}

			// The file name is cleared so the dialog does not suggest the previous selection.
			OFD_File_Slt.FileName			= "";
			Rst								= OFD_File_Slt.ShowDialog();

			if(Rst == DialogResult.OK)
			{
			
				string      SetFilePath;
				StreamReader SltFile = null;

				SetFilePath = OFD_File_Slt.FileName;

				try
				{
					// The file is read with the system default code page, which matters for any
					// non-ASCII text in the file.
					SltFile = new System.IO.StreamReader(SetFilePath, System.Text.Encoding.Default);

					string ReadString;

					// The first line must match the header exactly. An empty file makes ReadLine
					// return null, which also fails this test. The early return still runs the
					// finally block, so the reader is closed.
					if("ITF-7200" != SltFile.ReadLine())
					{
						MessageBox.Show("設定ファイル読込みに失敗しました。ファイルを確認してください。","ITF-7200コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}

					// Each following line becomes one list entry, in file order. The parsers find
					// each setting by its position in this list.
					while((ReadString = SltFile.ReadLine()) != null)
					{
						// Only the first comma in a line is removed, so "3," becomes "3" and "1,2"
						// becomes "12".
						int index = ReadString.IndexOf(",");
						if(index >= 0)
						{
							ReadString = ReadString.Remove(index, 1);
						}
						FileList.Add(ReadString);
					}
					
					if(NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt)
					{
						// The four file-name labels are set only after FileDataSet succeeds. A
						// parse error skips them and leaves the old names showing.
						FileDataSet(FileList);
		    
                        LBL_File_Name.Text        = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
                        LBL_Mente_FileName.Text   = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
                        LBL_Encdec_File_Name.Text = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
						
                        LBL_Mente_FileName.Text   = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
                        LBL_Set_File_Name.Text    = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
					}
		    		else if(NowBtn == BTN_PJ_File_Slt)
					{
						// The record is reset before PJFileDataSete fills it, so these values
						// start from 0 rather than from the previous record.
						SetPJAckFormInit();											//フォームを初期化し
						PJ_Data[PJNum].btKansi_cd = 0;								//監視コードを0にして
						PJ_Data[PJNum].btMkcd = 0;									//メーカーコードを0にして
						PJFileDataSete(FileList);

						LBL_PJ_FileName.Text = System.IO.Path.GetFileName(OFD_File_Slt.FileName);
					}

					// This runs only after parsing succeeded, so the refresh calls and the success
					// message never follow a failed load.
					if(NowBtn == BTN_File_Slt || NowBtn == BTN_Mente_File_Slt || NowBtn == BTN_EncDec_File_Slt || NowBtn == BTN_Set_File_Slt)
					{
						UserDataSet();
		                
                        EncDecDataSet();
                        SetDataSet();

						// The placeholder item is removed from each combo box after a load.
						// Removing an item that is not in the list does nothing, so repeated loads
						// do not throw.
						CMB_resolution.Items.Remove("No Data");
						CMB_scaler.Items.Remove("No Data");
						CMB_HDMI_edid_write.Items.Remove("No Data");
						CMB_VGA_edid_write.Items.Remove("No Data");

						CMB_HDMIresolution.Items.Remove("No Data");
						CMB_SMPTE_mode.Items.Remove("No Data");

						CMB_HDMI_CutTime.Items.Remove("No Data");
						CMB_EDID_GetTime.Items.Remove("No Data");
						CMB_Off_wait.Items.Remove("No Data");

						MessageBox.Show("設定ファイル読込みに成功しました。","ITF-7200コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					else if(NowBtn == BTN_PJ_File_Slt)
					{
						PJDataSet();					
						// PJNum is zero-based, but the message counts from 1. For example, PJNum 0
						// is reported as OUT1.
						MessageBox.Show("OUT"+(PJNum+1).ToString()+"の設定ファイル読込みに成功しました。","ITF-7200コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				catch(System.Exception)
				{
					MessageBox.Show("設定ファイル読込みに失敗しました。ファイルを確認してください。","ITF-7200コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				finally
				{
					// The reader is closed on success, on early return and on exception. The list
					// is emptied in all of these cases as well.
					if(SltFile != null)
					{
						SltFile.Close();
					}
					FileList.Clear();
				}
			}
		}

		/// <summary>
		/// Writes the user settings or the projector slot to a file chosen by the user, then runs
		/// the same refresh calls that a load uses. Any exception from a writer or from a refresh
		/// call produces the failure message instead of the success message.
		/// </summary>
		private void File_Save()
		{
			DialogResult Rst;
			ArrayList FileList = new ArrayList();

			if(NowBtn == BTN_File_Save || NowBtn == BTN_Mente_File_Save || NowBtn == BTN_EncDec_File_Save || NowBtn == BTN_Set_File_Save)
			{
				SFD_File_Save.InitialDirectory = @"P:\ITF-7200\設定データ";
				SFD_File_Save.Filter = "ユーザー設定ファイル(*.usr) |*.usr";

			}
			else if(NowBtn == BTN_PJ_File_Save)
			{
				SFD_File_Save.InitialDirectory  = @"P:\ISW-3851\設定データ";
				SFD_File_Save.Filter = "プロジェクタ設定ファイル(*.isw) |*.isw";
			}
			
			// The name is cleared so that the dialog opens with an empty name box.
			SFD_File_Save.FileName			= "";
				
			Rst = SFD_File_Save.ShowDialog();

			if(Rst == DialogResult.OK)
			{
				try
				{
					string SttPath =  SFD_File_Save.FileName;	
					
					if(NowBtn == BTN_File_Save || NowBtn == BTN_Mente_File_Save || NowBtn == BTN_EncDec_File_Save || NowBtn == BTN_Set_File_Save)
					{
						FileDataWrite_Usr_Mnt_Encdec(SttPath);
					}
					else if(NowBtn == BTN_PJ_File_Save)
					{
						FileDataWrite_PJ(SttPath);
					}
					// The refresh runs only after the writer has returned without throwing.
					if(NowBtn == BTN_File_Save || NowBtn == BTN_Mente_File_Save || NowBtn == BTN_EncDec_File_Save || NowBtn == BTN_Set_File_Save)
					{
						UserDataSet();

						EncDecDataSet();
                        SetDataSet();
					}
					else if(NowBtn == BTN_PJ_File_Save)
					{
						PJDataSet();
					}
					MessageBox.Show("設定ファイル書き込みに成功しました","ITF-7200コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				catch(System.Exception)
				{
					MessageBox.Show("ファイル書き込みに失敗しました。","ITF-7200コミュニケーションツール",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Fills Set_Data from the list built by File_Select, reading entries in a fixed order.
		/// Fields near the end are read only when the list is long enough, and otherwise get
		/// defaults. Any missing required entry or parse failure is thrown on to the caller.
		/// </summary>
		private void FileDataSet(System.Collections.ArrayList FileList)
		{

			// i always equals the number of entries read so far. That keeps each optional field at
			// a fixed index: field k is read from entry k only when Count is at least k+1.
			int i = 0;
			try
			{
				// The first three entries are required. With fewer than three lines after the
				// header, this step throws ArgumentOutOfRangeException.
				Set_Data.btHDMI_resolution = byte.Parse((string)FileList[i]);
				i++;

				Set_Data.btoutkind_select = byte.Parse((string)FileList[i]);
				i++;

				Set_Data.btHDCPkind_select = byte.Parse((string)FileList[i]);
				i++;

				// This field and the next both need at least five entries. With five entries, they
				// take indices 3 and 4. With fewer than five, both default to 0 and i stays at 3.
				if(FileList.Count >= 5)
				{
					Set_Data.btSMPTE_mode = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btSMPTE_mode = 0;
				}

				if(FileList.Count >= 5)
				{
					Set_Data.btHDCPmusk_select = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btHDCPmusk_select = 0;
				}

				// Each later threshold is one higher than the last. For example, 7 entries means
				// HDMI_Cut is read from index 5 and scaler_on from index 6, and every field after
				// them takes its default.
				if(FileList.Count >= 6)
				{
					Set_Data.btHDMI_Cut = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btHDMI_Cut = 0;
				}

				if(FileList.Count >= 7)
				{
					Set_Data.btscaler_on = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					// A missing scaler_on defaults to 1, not 0. The same applies to EDID_GetTime
					// and Off_Cond below.
					Set_Data.btscaler_on = 1;
				}

				if(FileList.Count >= 8)
				{
					Set_Data.btHDCP_Retry = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btHDCP_Retry = 0;
				}

				if(FileList.Count >= 9)
				{
					Set_Data.btscaler_asp = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btscaler_asp = 0;
				}

				if(FileList.Count >= 10)
				{
					Set_Data.btEDID_GetTime = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btEDID_GetTime = 1;
				}

				if(FileList.Count >= 11)
				{
					Set_Data.btOff_Search = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btOff_Search = 0;
				}

				if(FileList.Count >= 12)
				{
					Set_Data.btOff_wait = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btOff_wait = 0;
				}

				if(FileList.Count >= 13)
				{
					// This is the last field read. Any entries after the thirteenth are ignored.
					Set_Data.btOff_Cond = byte.Parse((string)FileList[i]);
					i++;
				}
				else
				{
					Set_Data.btOff_Cond = 1;
				}
			}

			catch (System.Exception e)
			{
				throw e;
			}
		}
		
		private void MenteFileDataSete()
		{
		}

		private void EncdecFileDataSet(System.Collections.ArrayList FileList)
		{
		}
	}
}
