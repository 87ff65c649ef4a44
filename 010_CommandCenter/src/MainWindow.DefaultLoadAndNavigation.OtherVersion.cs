/*
 * Resets, loads and switches the main window's tuning pages, and opens its helper windows. Default
 * and Load branch on CurrentPage. Each branch asks the user first: through a confirmation dialog
 * whose ReturnValue must be 1, or through a file dialog that must return OK. Only then are
 * controls or settings changed. The shared bPressStatus flag array steers the work. Index 2 picks
 * between two prompt texts and two page layouts, indices 7, 8 and 9 choose display and fan modes,
 * indices 10 to 16 are raised when a group of values has been reset, and indices 17 and 20 keep a
 * single instance of two pop-up windows. TageButton_ChangePage moves wrapPanel_MainPages so the
 * chosen page shows and sets CurrentPage, which later calls to Default and Load depend on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using CommandCenter.Advanced;
using CommandCenter.Class;

namespace CommandCenter
{
	/// <summary>
	/// MainWindow.xaml 的互動邏輯
	/// </summary>
	public partial class MainWindow : Window
	{
		#region Common function

	    /// <summary>
	    /// Restores defaults for the controls of the current page. Each page block is a separate if
	    /// on CurrentPage and none of them changes CurrentPage, so at most one block runs per call.
	    /// Every block first asks for confirmation and does nothing unless the answer is 1. When
	    /// bPressStatus[2] is true, a shorter prompt resource is used and some groups are skipped:
	    /// fan and DRAM/GPU resets on some pages, voltage resets on others.
	    /// </summary>
	    public void Default()//恢復預設值
        {
			// Stays empty when CurrentPage matches none of the five pages; no dialog is shown
			// then.
			string MessageStr = "";

			if (CurrentPage == TagPage.CPU1)
			{
				// bPressStatus[2] picks between two prompt resources: m_msg22 when false, m_msg23
				// when true.
				if(!bPressStatus[2])
					MessageStr = (string)(this.FindResource("m_msg22") as string);
				else
					MessageStr = (string)(this.FindResource("m_msg23") as string);

				// Unlike the other page blocks, this one opens the prompt through ShowWindow, and
				// the answer is then read from the messageboxdlg field.
				ShowWindow("MessageBoxDlg",MessageStr);
              
                // The whole reset, including the ratio lists and fan curves, runs only when the
                // dialog returned 1.
                if (messageboxdlg.ReturnValue() == 1)
				{
					bCPURatioDefault = true;
					
					// Flag 10 is set together with bCPURatioDefault, before any ratio value is
					// changed.
					bPressStatus[10] = true;
					cpuFreq.Set_DefaultSelect();
					// bSelectAllChk is cleared only when the query at 100 does not return "AMD";
					// on the "AMD" path it keeps its current value.
					if (mb.SystemInfor(100, 0) != "AMD") { cpuFreq.bSelectAllChk = false; }
					// The default ratio list is typed by this same test: float values on the "AMD"
					// path and int values otherwise, each passed to the matching
					// getDefaultCPUTurboRatio overload by ref.
					if (mb.SystemInfor(100, 0) == "AMD")
					{
						// On the "AMD" path, ratios are fetched only when the query at 4 returns
						// non-blank text. Otherwise the ratio control keeps its value, but the
						// base clock and fan steps below still run.
						if (!String.IsNullOrWhiteSpace(mb.SystemInfor(4, 0)))
						{
							List<float> ratio = new List<float>();
							mb.getDefaultCPUTurboRatio(ref ratio);
							// The first default ratio becomes the single ratio control's value,
							// and the full list then fills the per-core ratio texts and the
							// current settings.
							scrollnumber_Ratio.SettingValue(ratio[0]);
							cpuFreq.SetAll_CoreRatioText_FromTurboRatio(ratio);
							SetTurboRatio_to_CurrentSetting(ratio);
						}
					}
					else
					{
						// Non-"AMD" path: the same three steps as above, but with an int list.
						List<int> ratio = new List<int>();
						mb.getDefaultCPUTurboRatio(ref ratio);
						scrollnumber_Ratio.SettingValue(ratio[0]);
						cpuFreq.SetAll_CoreRatioText_FromTurboRatio(ratio);
						SetTurboRatio_to_CurrentSetting(ratio);
					}

					// setbMove(true) follows each SettingValue call, for the ratio control and
					// again for the base clock control.
					scrollnumber_Ratio.setbMove(true);
					// The default base clock is 200 when getMBID() returns 7693 and 100 for any
					// other ID.
					scrollnumber_Baseclk.SettingValue(mb.getMBID() == 7693 ? 200 : 100);
					scrollnumber_Baseclk.setbMove(true);
					// Flag 11 marks the base clock reset; it is set even when the "AMD" ratio
					// fetch was skipped.
					bPressStatus[11] = true;

					// Fans on this page are reset only when bPressStatus[2] is false.
					if (!bPressStatus[2])
					{
						// bPressStatus[8] decides which fan control gets the defaults: false
						// rewrites the four curve points, true sets the manual control to 100.
						if (!bPressStatus[8])
						{
							// The curve points are written from lowest to highest (min, min_2,
							// max_2, max), each from the DefCPU_ constants and each tagged "CPU".
							sSmartFanControl.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefCPU_LowTemp, MOTHERBOARD_SmartFan.DefCPU_MinSpeed, "CPU");
							sSmartFanControl.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefCPU_sLowTemp, MOTHERBOARD_SmartFan.DefCPU_sMinSpeed, "CPU");
							sSmartFanControl.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefCPU_sHighTemp, MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed, "CPU");
							sSmartFanControl.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefCPU_HighTemp, MOTHERBOARD_SmartFan.DefCPU_MaxSpeed, "CPU");
						}
						else
						{
							manualcircle_CPUFan.SetValue(100, true);
						}

						// The second fan is handled only when the query at 60 returns a non-empty
						// string.
						if (mb.SystemInfor(60, 0) != "")
						{
							if(!bPressStatus[9])
							{
								// Text containing "PUMP" while the query at 70 is blank selects
								// the DefSYS1_ constants; every other case uses the DefPUMP_
								// constants. bPressStatus[9] picks curve versus manual, as index 8
								// does for the first fan.
								if (mb.SystemInfor(60, 0).Contains("PUMP") && String.IsNullOrWhiteSpace(mb.SystemInfor(70, 0)))
								{
									sSmartFanControl2.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS1_LowTemp, MOTHERBOARD_SmartFan.DefSYS1_MinSpeed, "CPU");
									sSmartFanControl2.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS1_sLowTemp, MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed, "CPU");
									sSmartFanControl2.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS1_sHighTemp, MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed, "CPU");
									sSmartFanControl2.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS1_HighTemp, MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed, "CPU");
								}
								else
								{
									sSmartFanControl2.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefPUMP_LowTemp, MOTHERBOARD_SmartFan.DefPUMP_MinSpeed, "CPU");
									sSmartFanControl2.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefPUMP_sLowTemp, MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed, "CPU");
									sSmartFanControl2.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefPUMP_sHighTemp, MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed, "CPU");
									sSmartFanControl2.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefPUMP_HighTemp, MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed, "CPU");
								}
							}
							else
							{
								// Manual mode uses the same test: 50 when the text contains "PUMP"
								// and the query at 70 is blank, 100 otherwise.
								if (mb.SystemInfor(60, 0).Contains("PUMP") && string.IsNullOrWhiteSpace(mb.SystemInfor(70, 0)))
									manualcircle_CPUFan2.SetValue(50, true);
								else
									manualcircle_CPUFan2.SetValue(100, true);
							}
						}
					}
				}
			}

			// CPU2 page: the fan reset runs whatever bPressStatus[2] is, and the CPU core voltage
			// reset runs only when it is false.
			if (CurrentPage == TagPage.CPU2)
			{
				if(!bPressStatus[2])
					MessageStr = (string)(this.FindResource("m_msg24") as string);
				else
					MessageStr = (string)(this.FindResource("m_msg25") as string);

				// A fresh dialog is built and shown modally, so ReturnValue is read only after the
				// user has closed it.
				messageboxdlg = new MessageBoxDlg(MessageStr);
				messageboxdlg.ShowDialog();

				if (messageboxdlg.ReturnValue() == 1)
				{
                    if (!bPressStatus[8])
                    {
                        // SwitchSmatFanManualMode is called before the curve points are written.
                        // Inside this branch bPressStatus[8] is false, so the argument is always
                        // false here.
                        SwitchSmatFanManualMode(bPressStatus[8]);
                        sSmartFanControl.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefCPU_LowTemp, MOTHERBOARD_SmartFan.DefCPU_MinSpeed, "CPU");
                        sSmartFanControl.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefCPU_sLowTemp, MOTHERBOARD_SmartFan.DefCPU_sMinSpeed, "CPU");
                        sSmartFanControl.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefCPU_sHighTemp, MOTHERBOARD_SmartFan.DefCPU_sMaxSpeed, "CPU");
                        sSmartFanControl.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefCPU_HighTemp, MOTHERBOARD_SmartFan.DefCPU_MaxSpeed, "CPU");
                    }
                    else
                    {
                        manualcircle_CPUFan.SetValue(100, true);
                    }

					// The second-fan rules match the CPU1 page: query 60 must be non-empty, and
					// "PUMP" with a blank query 70 selects the DefSYS1_ set or the manual value
					// 50.
					if (mb.SystemInfor(60, 0) != "")
					{
						if (!bPressStatus[9])
						{
							if (mb.SystemInfor(60, 0).Contains("PUMP") && String.IsNullOrWhiteSpace(mb.SystemInfor(70, 0)))
							{
								sSmartFanControl2.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS1_LowTemp, MOTHERBOARD_SmartFan.DefSYS1_MinSpeed, "CPU");
								sSmartFanControl2.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS1_sLowTemp, MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed, "CPU");
								sSmartFanControl2.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS1_sHighTemp, MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed, "CPU");
								sSmartFanControl2.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS1_HighTemp, MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed, "CPU");
							}
							else
							{
								sSmartFanControl2.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefPUMP_LowTemp, MOTHERBOARD_SmartFan.DefPUMP_MinSpeed, "CPU");
								sSmartFanControl2.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefPUMP_sLowTemp, MOTHERBOARD_SmartFan.DefPUMP_sMinSpeed, "CPU");
								sSmartFanControl2.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefPUMP_sHighTemp, MOTHERBOARD_SmartFan.DefPUMP_sMaxSpeed, "CPU");
								sSmartFanControl2.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefPUMP_HighTemp, MOTHERBOARD_SmartFan.DefPUMP_MaxSpeed, "CPU");
							}
						}
						else
						{
							if (mb.SystemInfor(60, 0).Contains("PUMP") && string.IsNullOrWhiteSpace(mb.SystemInfor(70, 0)))
								manualcircle_CPUFan2.SetValue(50, true);
							else
								manualcircle_CPUFan2.SetValue(100, true);
						}
					}

					if (!bPressStatus[2])
					{
                        if (manualcircle_CPUVoltage.IsEnabled)
                        {
                            // sCPUVol becomes the first entry of the voltage list for the matched
                            // index.
                            string sCPUVol = "";
                            List<String> Volrange = new List<String>();
                            String Word = "CPU Core voltage";
                            int NameIndex = -1;
                            // Searches indices 6 through 26 inclusive for the entry named exactly
                            // "CPU Core voltage". The first match wins, and NameIndex stays -1
                            // when no entry matches.
                            for (int g = 6; g <= 26; g++)
                            {
                                if (Word == mb.SystemInfor(g, 0))
                                {
                                    NameIndex = g;
                                    break;
                                }
                            }

                            if (NameIndex != -1)
                            {
                                // getVolCount fills Volrange for the matched index.
                                mb.getVolCount(NameIndex, ref Volrange);
                                sCPUVol = Volrange[0];

                                String sText;

                                if (!sCPUVol.Equals(this.FindResource("m_Auto")))
                                    sText = Volrange.OrderBy(val => Math.Abs(1.54 - Convert.ToDouble(val))).First();
                                else
                                 sText = sCPUVol;

                               // When the chosen entry is at position 0 (always the case on the
                               // m_Auto path), the control is set to 0. Otherwise it gets the
                               // numeric value of sCPUVol.
                               int value1 = Volrange.IndexOf(sText);

                               manualcircle_CPUVoltage.SetValue(value1 == 0 ? 0 : Convert.ToDouble(sCPUVol), true);
                            }
                        }

					    // Flag 12 is raised whenever bPressStatus[2] is false, even if the voltage
					    // control was disabled and nothing was reset.
					    bPressStatus[12] = true;
				    }
			    }
		    }

            // CPU3 page: the CPU core voltage reset runs always, and the DRAM voltages are reset
            // only when bPressStatus[2] is false.
            if (CurrentPage == TagPage.CPU3)
            {
                if (!bPressStatus[2])
                    MessageStr = (string)(this.FindResource("m_msg26") as string);
                else
                    MessageStr = (string)(this.FindResource("m_msg27") as string);

                messageboxdlg = new MessageBoxDlg(MessageStr);
                messageboxdlg.ShowDialog();

                if (messageboxdlg.ReturnValue() == 1)
                {
                    if (manualcircle_CPUVoltage.IsEnabled)
                    {
                        string sCPUVol = "";
                        List<String> Volrange = new List<String>();
                        String Word = "CPU Core voltage";
                        int NameIndex = -1;
                        // Same label search as the CPU2 page, over indices 6 to 26, for "CPU Core
                        // voltage".
                        for (int g = 6; g <= 26; g++)
                        {
                            if (Word == mb.SystemInfor(g, 0))
                            {
                                NameIndex = g;
                                break;
                            }
                        }

                        if (NameIndex != -1)
                        {
                            mb.getVolCount(NameIndex, ref Volrange);
                            sCPUVol = Volrange[0];

                            String sText;

                            if (!sCPUVol.Equals(this.FindResource("m_Auto")))
                                sText = Volrange.OrderBy(val => Math.Abs(1.54 - Convert.ToDouble(val))).First();
                            else
                                sText = sCPUVol;

                            int value1 = Volrange.IndexOf(sText);

                            manualcircle_CPUVoltage.SetValue(value1 == 0 ? 0 : Convert.ToDouble(sCPUVol), true);

                            // Here, unlike the CPU2 page, flag 12 is raised only when the label
                            // was found.
                            bPressStatus[12] = true;
                        }
                    }

                    if (!bPressStatus[2])
                    {
                        if (scrollnumber2_DRAM_Voltage.IsEnabled)
                        {
                            // With TwoDRAMVol set, the first DRAM control is matched to the "DRAM
                            // CH_A/B (V)" entry; otherwise it is matched to "DRAM voltage".
                            string some = ((MOTHERBOARD_VARIABLE.TwoDRAMVol) ? "DRAM CH_A/B (V)" : "DRAM voltage");
                            Int32 myIndex = 0;
                            // The not-found value stays 0, so the test myIndex > 0 is enough
                            // because the search starts at 6.
                            for (int g = 6; g <= 26; g++)
                            {
                                if (some == mb.SystemInfor(g, 0))
                                {
                                    myIndex = g;
                                    break;
                                }
                            }

                            if (myIndex > 0)
                            {
                                // getVolDefault returns the default for that entry. It is
                                // truncated to int and used as a position in the control's value
                                // list through SetIndexValue.
                                int valueGet = (int)mb.getVolDefault(myIndex);
                                scrollnumber2_DRAM_Voltage.SetIndexValue(valueGet);
                            }

                            // Flag 13 is set once the control is enabled, whether or not the label
                            // was found.
                            bPressStatus[13] = true;

                            if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                            {
                                // Inside this branch TwoDRAMVol is true, so the label searched is
                                // always "DRAM CH_C/D (V)".
                                string some1 = ((MOTHERBOARD_VARIABLE.TwoDRAMVol) ? "DRAM CH_C/D (V)" : "DRAM voltage");
                                Int32 myIndex1 = 0;
                                for (int g = 6; g <= 26; g++)
                                {
                                    if (some1 == mb.SystemInfor(g, 0))
                                    {
                                        myIndex1 = g;
                                        break;
                                    }
                                }

                                if (myIndex1 > 0)
                                {
                                    int valueGet1 = (int)mb.getVolDefault(myIndex1);
                                    scrollnumber2_DRAM_2_Voltage.SetIndexValue(valueGet1);
                                }

                                // Flag 14 marks the second DRAM control and is set only when
                                // TwoDRAMVol is true.
                                bPressStatus[14] = true;
                            }
                        }
				    }
			    }
		    }

            // DRAM page: the DRAM voltages reset always, and the GPU voltage and frequency reset
            // only when bPressStatus[2] is false.
            if (CurrentPage == TagPage.DRAM)
            {
                if (!bPressStatus[2])
                    MessageStr = (string)(this.FindResource("m_msg28") as string);
                else
                    MessageStr = (string)(this.FindResource("m_msg29") as string);


                messageboxdlg = new MessageBoxDlg(MessageStr);
                messageboxdlg.ShowDialog();

                if (messageboxdlg.ReturnValue() == 1)
                {
                    if (scrollnumber2_DRAM_Voltage.IsEnabled)
                    {
                        string some = ((MOTHERBOARD_VARIABLE.TwoDRAMVol) ? "DRAM CH_A/B (V)" : "DRAM voltage");
                        Int32 myIndex = 0;
                        for (int g = 6; g <= 26; g++)
                        {
                            if (some == mb.SystemInfor(g, 0))
                            {
                                myIndex = g;
                                break;
                            }
                        }

                        if (myIndex > 0)
                        {
                            int valueGet = (int)mb.getVolDefault(myIndex);
                            scrollnumber2_DRAM_Voltage.SetIndexValue(valueGet);
                        }

                        bPressStatus[13] = true;

                        if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                        {
                            string some1 = ((MOTHERBOARD_VARIABLE.TwoDRAMVol) ? "DRAM CH_C/D (V)" : "DRAM voltage");
                            Int32 myIndex1 = 0;
                            for (int g = 6; g <= 26; g++)
                            {
                                if (some1 == mb.SystemInfor(g, 0))
                                {
                                    myIndex1 = g;
                                    break;
                                }
                            }

                            if (myIndex1 > 0)
                            {
                                int valueGet1 = (int)mb.getVolDefault(myIndex1);
                                scrollnumber2_DRAM_2_Voltage.SetIndexValue(valueGet1);
                            }

                            bPressStatus[14] = true;
                        }
                    }

                    if (!bPressStatus[2])
                    {
                        //GPU
                        if (scrollnumber2_GPU_Voltage.IsEnabled)
                        {
                            // GPU voltage uses -1 as its not-found marker, and the search covers
                            // the same 6 to 26 range.
                            string some = "GT voltage";
                            var myIndex = -1;

                            for (int g = 6; g <= 26; g++)
                            {
                                if (some == mb.SystemInfor(g, 0))
                                {
                                    myIndex = g;
                                    break;
                                }
                            }

                            if (myIndex != -1)
                            {
                                int valueGet = (int)mb.getVolDefault(myIndex);
                                scrollnumber2_GPU_Voltage.SetIndexValue(valueGet);
                            }

                            bPressStatus[15] = true;
                        }

                        if (scrollnumber2_GPU_Frequency.IsEnabled)
                        {
                            // The GPU frequency default is read with index 0, which lies outside
                            // the 6 to 26 range used for the named voltage entries.
                            int valueGet = (int)mb.getVolDefault(0);
                            scrollnumber2_GPU_Frequency.SetIndexValue(valueGet);

                            bPressStatus[16] = true;
                        }
                    }
                }
            }

            // GPU page: the DRAM voltages reset only when bPressStatus[2] is false, while the GPU
            // voltage and frequency reset on every confirmation. Its prompt is m_msg28 or m_msg30.
            if (CurrentPage == TagPage.GPU)
            {
                if (!bPressStatus[2])
                    MessageStr = (string)(this.FindResource("m_msg28") as string);
                else
                    MessageStr = (string)(this.FindResource("m_msg30") as string);

                messageboxdlg = new MessageBoxDlg(MessageStr);
                messageboxdlg.ShowDialog();

                if (messageboxdlg.ReturnValue() == 1)
                {
                    if (!bPressStatus[2])
                    {
                        if (scrollnumber2_DRAM_Voltage.IsEnabled)
                        {
                            string some = ((MOTHERBOARD_VARIABLE.TwoDRAMVol) ? "DRAM CH_A/B (V)" : "DRAM voltage");
                            Int32 myIndex = 0;
                            for (int g = 6; g <= 26; g++)
                            {
                                if (some == mb.SystemInfor(g, 0))
                                {
                                    myIndex = g;
                                    break;
                                }
                            }

                            if (myIndex > 0)
                            {
                                int valueGet = (int)mb.getVolDefault(myIndex);
                                scrollnumber2_DRAM_Voltage.SetIndexValue(valueGet);
                            }

                            bPressStatus[13] = true;

                            if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                            {
                                string some1 = ((MOTHERBOARD_VARIABLE.TwoDRAMVol) ? "DRAM CH_C/D (V)" : "DRAM voltage");
                                Int32 myIndex1 = 0;
                                for (int g = 6; g <= 26; g++)
                                {
                                    if (some1 == mb.SystemInfor(g, 0))
                                    {
                                        myIndex1 = g;
                                        break;
                                    }
                                }

                                if (myIndex1 > 0)
                                {
                                    int valueGet1 = (int)mb.getVolDefault(myIndex1);
                                    scrollnumber2_DRAM_2_Voltage.SetIndexValue(valueGet1);
                                }

                                bPressStatus[14] = true;
                            }
                        }
                    }

                    //GPU
                    if (scrollnumber2_GPU_Voltage.IsEnabled)
                    {
                        string some = "GT voltage";
                        var myIndex = -1;

                        for (int g = 6; g <= 26; g++)
                        {
                            if (some == mb.SystemInfor(g, 0))
                            {
                                myIndex = g;
                                break;
                            }
                        }

                        if (myIndex != -1)
                        {
                            int valueGet = (int)mb.getVolDefault(myIndex);
                            scrollnumber2_GPU_Voltage.SetIndexValue(valueGet);
                        }

                        bPressStatus[15] = true;
                    }

                    if (scrollnumber2_GPU_Frequency.IsEnabled)
                    {
                        int valueGet = (int)mb.getVolDefault(0);
                        scrollnumber2_GPU_Frequency.SetIndexValue(valueGet);

                        bPressStatus[16] = true;
                    }
                }
            }

        }

        /// <summary>
        /// Loads a saved configuration file for the current page through a file dialog and reports
        /// success in a message box. Returns true only when a file was chosen and its page loader
        /// finished without throwing. Afterwards it may offer a reboot when brebootPC is set.
        /// </summary>
        public bool Load()
        {
            // The start folder comes from the SaveLoadPath value under a HKLM key. A missing key
            // or value leaves the string empty, and the dialog then opens in its default folder.
            string StrRegPath = "";
            bool bSave = false;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PELRAVEL\CommandCenter");
            if (key != null)
            {
                try
                {
                    // A value that is not a string makes the cast throw; the exception is
                    // swallowed and the path stays empty.
                    Object value = key.GetValue("SaveLoadPath");
                    if (value != null)
                        StrRegPath = (String)value;
                }
                catch (Exception e) { }
            }

            // One try covers every page branch, so any exception from a dialog, a stream or a
            // loader lands in the single catch below.
            try
            {
                if (CurrentPage == TagPage.CPU1)
                {
                    // Windows Forms dialog. The filter label names *.cpu1, but its pattern is *.*,
                    // so any file can be picked. The preset FileName shows the extension pattern
                    // in the name box.
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.DefaultExt = "cpu1";
                    openFileDialog.FileName = "*.cpu1";
                    openFileDialog.Filter = "CPU1Page Config File (*.cpu1)|*.*";
                    if (StrRegPath != "")
                        openFileDialog.InitialDirectory = StrRegPath;
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Stream stream = openFileDialog.OpenFile();
                        // LoadCPU1 reads the chosen file through this stream. bSave becomes true
                        // only after the stream has been closed.
                        LoadCPU1(stream);
                        stream.Close();
                        bSave = true;
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg4"), "PELRAVEL Command Center");
                    }
                }

                if (CurrentPage == TagPage.CPU2)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.DefaultExt = "cpu2";
                    openFileDialog.FileName = "*.cpu2";
                    openFileDialog.Filter = "CPU2Page Config File (*.cpu2)|*.*";
                    if (StrRegPath != "")
                        openFileDialog.InitialDirectory = StrRegPath;
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Stream stream = openFileDialog.OpenFile();
                        // Same flow as CPU1, with the cpu2 extension and LoadCPU2.
                        LoadCPU2(stream);
                        stream.Close();
                        bSave = true;
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg4"), "PELRAVEL Command Center");
                    }
                }

                if (CurrentPage == TagPage.CPU3)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.DefaultExt = "cpu3";
                    openFileDialog.FileName = "*.cpu3";
                    openFileDialog.Filter = "CPU3Page Config File (*.cpu3)|*.*";
                    if (StrRegPath != "")
                        openFileDialog.InitialDirectory = StrRegPath;
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Stream stream = openFileDialog.OpenFile();
                        // Same flow, with the cpu3 extension and LoadCPU3.
                        LoadCPU3(stream);
                        stream.Close();
                        bSave = true;
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg4"), "PELRAVEL Command Center");
                    }
                }

                if (CurrentPage == TagPage.DRAM)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.DefaultExt = "dram";
                    openFileDialog.FileName = "*.dram";
                    openFileDialog.Filter = "DRAMPage Config File (*.dram)|*.*";
                    if (StrRegPath != "")
                        openFileDialog.InitialDirectory = StrRegPath;
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Stream stream = openFileDialog.OpenFile();
                        // Same flow, with the dram extension and LoadDRAM.
                        LoadDRAM(stream);
                        stream.Close();
                        bSave = true;
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg4"), "PELRAVEL Command Center");
                    }
                }

                if (CurrentPage == TagPage.GPU)
                {
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    openFileDialog.DefaultExt = "gpu";
                    openFileDialog.FileName = "*.gpu";
                    openFileDialog.Filter = "GPUPage Config File (*.gpu)|*.*";
                    if (StrRegPath != "")
                        openFileDialog.InitialDirectory = StrRegPath;
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Stream stream = openFileDialog.OpenFile();
                        // Same flow, with the gpu extension and LoadGPU.
                        LoadGPU(stream);
                        stream.Close();
                        bSave = true;
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg4"), "PELRAVEL Command Center");
                    }
                }

                // Runs even when the dialog was cancelled, if brebootPC is already true. Accepting
                // calls DoExitWin with EWX_REBOOT. The flag is cleared in either case, so the
                // prompt does not repeat on the next load.
                if (brebootPC == true)
                {
                    ShowWindow("MessageBoxDlg", "You need to restart your system before the GPU Ratio setting gets complete. Restart now?");

                    if (messageboxdlg.ReturnValue() == 1)
                    {
                        DoExitWin((Int32)ExitWinFlags.EWX_REBOOT);
                    }

                    brebootPC = false;
                }
            }

            #region Exception
            catch
            {
                // Shows the m_msg5 failure message and clears any cursor override. bSave keeps the
                // value it had when the exception was thrown.
                System.Windows.MessageBox.Show((string)this.FindResource("m_msg5"), "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            #endregion

            return bSave;

        }

        #endregion

        #region Pop Up Window
        /// <summary>
        /// Switches the visible page by setting CurrentPage and sliding wrapPanel_MainPages. It
        /// also sets the Default/Load/Save buttons to match the page. Each case looks up its page
        /// in l_CurrentPage, so a page missing from that list makes IndexOf return -1 and the
        /// indexer throw.
        /// </summary>
        public void TageButton_ChangePage(TagPage page)
        {
            // Every page other than OCGenie re-enables the Default, Load and Save buttons; the
            // OCGenie case disables all three.
            if (page != TagPage.OCGenie)
            {
                apply_combine.SetDefault_Disable(false);
                apply_combine.SetLoad_Disable(false);
                apply_combine.SetSave_Disable(false);
            }

            switch (page)
            {
                //CPU1
                case TagPage.CPU1:

                    // If bPressStatus[7] is set, it is cleared, the label goes back to m_ShowAll,
                    // and ResetCanvas_CPUFrequency is called with false. The same three steps open
                    // every case.
                    if (bPressStatus[7])
                    {
                        bPressStatus[7] = !bPressStatus[7];
                        Btn_ShowAll_Label.Content = (string)(this.FindResource("m_ShowAll") as string);
                        ResetCanvas_CPUFrequency(bPressStatus[7]);
                    }

                    // Indexing l_CurrentPage with the page's own position gives back that page; it
                    // is not a move to the next page.
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU1)];
                    // Only the CPU1 case starts these three timers.
                    DT_AnimationOtherFreq.Start();

                    DT_SmartFanMode.Start();
                    DT_AutoFanStart.Start();

                    // bPressStatus[2] picks the icon routine: ChangePageIcon when true,
                    // ChangePageIconForExpansion when false.
                    if (bPressStatus[2])
                        ChangePageIcon(CurrentPage);
                    else
                        ChangePageIconForExpansion(CurrentPage);

                    // Pages are spaced at half the canvas width. For example, index 2 on an
                    // 800-wide canvas gives a left of -2 * 400 = -800.
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.CPU1) * (canvas_MainPage.ActualWidth / 2));
                    break;
                //DRAM
                case TagPage.DRAM:
				
                    if (bPressStatus[7])
                    {
                        bPressStatus[7] = !bPressStatus[7];
                        Btn_ShowAll_Label.Content = (string)(this.FindResource("m_ShowAll") as string);
                        ResetCanvas_CPUFrequency(bPressStatus[7]);
                    }

                    if (bPressStatus[2])
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                        ChangePageIcon(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                    }
                    else
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                        ChangePageIconForExpansion(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                    }

                    break;
                //GPU
                case TagPage.GPU:
				
                    if (bPressStatus[7])
                    {
                        bPressStatus[7] = !bPressStatus[7];
                        Btn_ShowAll_Label.Content = (string)(this.FindResource("m_ShowAll") as string);
                        ResetCanvas_CPUFrequency(bPressStatus[7]);
                    }

                    if (bPressStatus[2])
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.GPU)];
                        ChangePageIcon(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.GPU) * (canvas_MainPage.ActualWidth / 2));
                    }
                    else
                    {
                        // With bPressStatus[2] false, CurrentPage becomes GPU only when the query
                        // at 77 is blank, and DRAM otherwise. The panel offset below is computed
                        // from the DRAM index in both cases.
                        CurrentPage = (String.IsNullOrWhiteSpace(mb.SystemInfor(77, 0)))
                            ? l_CurrentPage[l_CurrentPage.IndexOf(TagPage.GPU)]
                            : l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];

                        ChangePageIconForExpansion(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                    }

                    break;


                //Gameboost
                case TagPage.OCGenie:

                    apply_combine.SetDefault_Disable(true);
                    apply_combine.SetLoad_Disable(true);
                    apply_combine.SetSave_Disable(true);

                    string Dword = "";
                    Class_INI myINI = null;

                    // strWindir is joined straight onto the relative path, so it must end with a
                    // path separator.
                    myINI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
                    // An empty Status value skips both the widget update and the reboot prompt.
                    // "on" sets bOCGenieDown and bPressStatus[5], and any other text clears them.
                    Dword = myINI.IniReadValue("OCGenie", "Status");
                    if (Dword != "")
                    {
                        bOCGenieDown = (Dword.Equals("on"));
                        bPressStatus[5] = bOCGenieDown;

                        // The stage in MOTHERBOARD_VARIABLE.Gameboost_Stage decides which widget
                        // shows the status. Stage_1 gets the on/off flag, and Stage_8 gets
                        // OCGenieProfile as an int position with its hardware status set false.
                        if (MOTHERBOARD_VARIABLE.Gameboost_Stage == GameBoost_Stage.Stage_1)
                        {
                            gameboost_1st.Set_OCStatus(bPressStatus[5]);
                        }
                        if (MOTHERBOARD_VARIABLE.Gameboost_Stage == GameBoost_Stage.Stage_8)
                        {
                            gameboost_8st.Set_SWDotPosition((int)OCGenieProfile);
                            gameboost_8st.Set_HWStatus(false);
                        }
                    }


                    if (bPressStatus[7])
                    {
                        bPressStatus[7] = !bPressStatus[7];
                        Btn_ShowAll_Label.Content = (string)(this.FindResource("m_ShowAll") as string);
                        ResetCanvas_CPUFrequency(bPressStatus[7]);
                    }

                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.OCGenie)];

                    if (bPressStatus[2])
                        ChangePageIcon(CurrentPage);
                    else
                        ChangePageIconForExpansion(CurrentPage);

                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.OCGenie) * (canvas_MainPage.ActualWidth / 2));

                    // Prompts only when a Status value was read. The fixed name inside m_msg20 is
                    // replaced with MOTHERBOARD_VARIABLE.GameBoost_Name.
                    if (Dword != "")
                    {
					    string MessageStr = ((string)this.FindResource("m_msg20")).Replace("OC Genie",MOTHERBOARD_VARIABLE.GameBoost_Name);
                        ShowWindow("MessageBoxDlg", MessageStr);

                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            // Status is blanked before DoExitWin, so the next visit to this page
                            // reads an empty value and does not ask again.
                            myINI.IniWriteValue("OCGenie", "Status", "");
                            DoExitWin((Int32)ExitWinFlags.EWX_REBOOT);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the advanced voltage window once. bPressStatus[17] records that it exists, and
        /// later calls just activate it. The window is created hidden and shown, and the main
        /// window takes focus back. A zero-interval timer with the Timer_ShowScrollViewer handler
        /// is then started. The wait cursor set here is not cleared in this method.
        /// </summary>
        public void pop_Voltage()
        {
            if (!bPressStatus[17])
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                Ad_Voltage = new Ad_Voltage(mb);
                // Closed and Closing handlers are attached before Show.
                Ad_Voltage.Closed += new EventHandler(Ad_Voltage_Closed);
                Ad_Voltage.Closing += new System.ComponentModel.CancelEventHandler(Ad_Voltage_Closing);
                bPressStatus[17] = true;
                Ad_Voltage.Visibility = Visibility.Hidden;
                Ad_Voltage.Show();
                this.Activate();

                DT_ShowScrollViewer.Interval = new TimeSpan(0, 0, 0, 0, 0);
                DT_ShowScrollViewer.Tick += new EventHandler(Timer_ShowScrollViewer);
                DT_ShowScrollViewer.Start();
            }
            else
                Ad_Voltage.Activate(); 
        }


        public void pop_FAN()
        {
            // The wait cursor covers only the ShowWindow call and is cleared right after it.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Ad_Fan", "");
            Mouse.OverrideCursor = null;
        }

        public void pop_DRAM()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // A non-modal message box built with the m_msg15 text and mode 3 stays open while
            // ShowWindow prepares the DRAM window, and is closed after that call returns.
            messageboxdlg = new MessageBoxDlg((string)this.FindResource("m_msg15"), 3);
            messageboxdlg.Show();
            ShowWindow("Ad_DRAM", "");
            messageboxdlg.Close();
            Mouse.OverrideCursor = null;
        }

        public void pop_Record()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Set_Record", "");
            Mouse.OverrideCursor = null;
        }

        public void pop_Warning()
        {
            // bPressStatus[20] keeps a single warning window. While it is set, later calls only
            // activate the existing window.
            if (!bPressStatus[20])
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                bPressStatus[20] = true;
                try
                {
                    // Tries to reuse the existing Set_Warning instance first. Show on a null or
                    // already closed WPF window throws, so the catch builds a new instance,
                    // attaches the handler and owner, and shows it.
                    Set_Warning.Show();
                    Set_Warning.Closed += new EventHandler(Set_Warning_Closed);
                    Set_Warning.Owner = this;
                }
                catch (Exception SE)
                {
                    Set_Warning = null;
                    Set_Warning = new CommandCenter.Setting.Set_Warning(mb);
                    Set_Warning.Closed += new EventHandler(Set_Warning_Closed);
                    Set_Warning.Owner = this;
                    Set_Warning.Show();
                }
                Mouse.OverrideCursor = null;
            }
            else
                Set_Warning.Activate();
        }

        public void pop_Mobile()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Same wait-cursor pattern around ShowWindow, for Set_MobileControl.
            ShowWindow("Set_MobileControl", "");
            Mouse.OverrideCursor = null;
        }

        public void pop_Motherboard()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // Same wait-cursor pattern around ShowWindow, for Info_Mainboard.
            ShowWindow("Info_Mainboard", "");
            Mouse.OverrideCursor = null;
        }
        #endregion
	}
}
