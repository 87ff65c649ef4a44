/*
 * Restores saved hardware settings from plain-text "key = value" lines and applies them. The fan
 * loader reads a fixed file under MOTHERBOARD_VARIABLE.strWindir, while the LoadS3* methods read a
 * caller-supplied stream. Parsed numbers go into fan fields or the shared CurrentSetting array:
 * core ratios in 0-17, base clock in 18, CPU voltage in 19, DRAM voltages in 20 and 21, GPU
 * voltage in 22. Each method parses every line first, then clamps or looks up targets, and only
 * then makes its mb.set* calls. Voltage targets are found by scanning mb.SystemInfor indices 6 to
 * 26 for an exact rail label.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Xml.Serialization;
using CommandCenter;
using CommandCenter.Advanced;
using CommandCenter.Common;
using CommandCenter.MB;
using Microsoft.Win32;
using VersionApp;

namespace CommandCenter
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// Loads the second CPU fan's settings from CPU2FanValue.mw and applies them as a smart
		/// curve when bsmart is true, otherwise as a manual speed. If the file is missing or a key
		/// is absent, the field keeps the value it already had. Keys are matched by substring. The
		/// "s"-prefixed keys cannot match the plain ones, because for example "Mode sMinSpeed" does
		/// not contain "Mode MinSpeed".
		/// </summary>
		private void LoadFanValue2(bool bsmart)
		{
			string strInput = "";
			string valueText = "";
			if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2FanValue.mw"))
			{
				StreamReader streamReader = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2FanValue.mw", Encoding.Default);
				while ((strInput = streamReader.ReadLine()) != null)
				{
					if (strInput.IndexOf("CPU2 Manual Mode =") > -1)
					{
						valueText = strInput.Replace("CPU2 Manual Mode =", "").Trim();
						// The cast truncates toward zero: "45.7" gives 45 and "-0.5" gives 0.
						FanSpeedValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode MinSpeed =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode MinSpeed =", "").Trim();
						FanMinSpeedValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode sMinSpeed =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode sMinSpeed =", "").Trim();
						FansMinSpeedValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode sMaxSpeed =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode sMaxSpeed =", "").Trim();
						FansMaxSpeedValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode MaxSpeed =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode MaxSpeed =", "").Trim();
						FanMaxSpeedValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode LowTemp =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode LowTemp =", "").Trim();
						FanLowTempValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode sLowTemp =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode sLowTemp =", "").Trim();
						FansLowTempValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode sHighTemp =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode sHighTemp =", "").Trim();
						FansHighTempValue2 = (int)Convert.ToDouble(valueText);
					}
					else if (strInput.IndexOf("CPU2 Smart Mode HighTemp =") > -1)
					{
						valueText = strInput.Replace("CPU2 Smart Mode HighTemp =", "").Trim();
						FanHighTempValue2 = (int)Convert.ToDouble(valueText);
					}
				}
				streamReader.Close();
			}
			if (bsmart)
			{
				// The outer curve points are clamped first, but not all to the nearest bound: a
				// low temperature above 100 becomes 80 and a high temperature below 0 becomes 20.
				// Example: FanLowTempValue2 = 120 becomes 80, and FanHighTempValue2 = -5 becomes
				// 20.
				FanMinSpeedValue2 = ((FanMinSpeedValue2 > 100) ? 100 : ((FanMinSpeedValue2 < 0) ? 0 : FanMinSpeedValue2));
				FanMaxSpeedValue2 = ((FanMaxSpeedValue2 > 100) ? 100 : ((FanMaxSpeedValue2 < 0) ? 0 : FanMaxSpeedValue2));
				FanLowTempValue2 = ((FanLowTempValue2 > 100) ? 80 : ((FanLowTempValue2 < 0) ? 0 : FanLowTempValue2));
				FanHighTempValue2 = ((FanHighTempValue2 > 100) ? 100 : ((FanHighTempValue2 < 0) ? 20 : FanHighTempValue2));
				// The outer points are pushed to the control before the inner ones are derived,
				// because the inner clamps below compare against these already-clamped outer
				// values.
				sSmartFanControl2.SetPositionForMinValue(FanLowTempValue2, FanMinSpeedValue2, "CPU", false, false);
				sSmartFanControl2.SetPositionForMaxValue(FanHighTempValue2, FanMaxSpeedValue2, "CPU", false, false);
				// Out-of-range inner temperatures get their own fallbacks: 87 or 7 for the inner
				// low, and 93 or 13 for the inner high.
				FansLowTempValue2 = ((FansLowTempValue2 > 100) ? 87 : ((FansLowTempValue2 < 0) ? 7 : FansLowTempValue2));
				FansHighTempValue2 = ((FansHighTempValue2 > 100) ? 93 : ((FansHighTempValue2 < 0) ? 13 : FansHighTempValue2));
				// The inner minimum speed is capped at the inner maximum and raised to at least
				// the outer minimum. Example: FansMin 10, FansMax 60, FanMin 20 gives 20. The next
				// line then caps the inner maximum at the outer maximum and raises it to the new
				// inner minimum, so FansMax 60 with FanMax 50 gives 50.
				FansMinSpeedValue2 = ((FansMinSpeedValue2 > FansMaxSpeedValue2) ? FansMaxSpeedValue2 : ((FansMinSpeedValue2 >= FanMinSpeedValue2) ? FansMinSpeedValue2 : FanMinSpeedValue2));
				FansMaxSpeedValue2 = ((FansMaxSpeedValue2 > FanMaxSpeedValue2) ? FanMaxSpeedValue2 : ((FansMaxSpeedValue2 >= FansMinSpeedValue2) ? FansMaxSpeedValue2 : FansMinSpeedValue2));
				// The inner low temperature drops to the inner high minus 6 if it is above it.
				// Otherwise, if it is below the outer low, it becomes the outer low plus 6.
				// Example: FansLow 30, FansHigh 70, FanLow 40 gives 46. Then the inner high with
				// FanHigh 65 becomes 59, since 70 is above 65.
				FansLowTempValue2 = ((FansLowTempValue2 > FansHighTempValue2) ? (FansHighTempValue2 - 6) : ((FansLowTempValue2 >= FanLowTempValue2) ? FansLowTempValue2 : (FanLowTempValue2 + 6)));
				FansHighTempValue2 = ((FansHighTempValue2 > FanHighTempValue2) ? (FanHighTempValue2 - 6) : ((FansHighTempValue2 >= FansLowTempValue2) ? FansHighTempValue2 : (FansLowTempValue2 + 6)));
				sSmartFanControl2.SetPositionForMin_2Value(FansLowTempValue2, FansMinSpeedValue2, "CPU", false, false);
				sSmartFanControl2.SetPositionForMax_2Value(FansHighTempValue2, FansMaxSpeedValue2, "CPU", false, false);
				// The speeds are passed in curve order (outer min, inner min, inner max, outer
				// max), followed by the temperatures in the same order. The return keeps the
				// manual-mode code from running after a smart load.
				mb.setFanTempControl2(60, FanMinSpeedValue2, FansMinSpeedValue2, FansMaxSpeedValue2, FanMaxSpeedValue2, FanLowTempValue2, FansLowTempValue2, FansHighTempValue2, FanHighTempValue2, false);
				return;
			}
			// In manual mode the dial shows the loaded value. Only exactly 100, 75, 50 and 25 map
			// to the second argument 0, 1, 2 and 3.
			manualcircle_CPUFan2.SetValue(FanSpeedValue2, true);
			switch (FanSpeedValue2)
			{
			case 100:
				mb.setFanControl(60, 0, 0);
				break;
			case 75:
				mb.setFanControl(60, 1, 0);
				break;
			case 50:
				mb.setFanControl(60, 2, 0);
				break;
			case 25:
				mb.setFanControl(60, 3, 0);
				break;
			// Any other value, such as 60, lands here. It picks 2 when SystemInfor(60, 0) contains
			// "PUMP" and SystemInfor(70, 0) is blank, and 3 in every other case.
			default:
				mb.setFanControl(60, (mb.SystemInfor(60, 0).Contains("PUMP") && string.IsNullOrWhiteSpace(mb.SystemInfor(70, 0))) ? 2 : 3, 0);
				break;
			}
		}

		/// <summary>
		/// Reads core ratios, the base clock and the Select All flag from the stream, then applies
		/// them. The base clock goes first, then a verified all-core ratio with an HPET status
		/// check on AMD, and finally either all-core or per-core ratios. Closing the StreamReader
		/// also closes the caller's stream. Slots whose key is absent keep their earlier
		/// CurrentSetting values.
		/// </summary>
		private void LoadS3CPU1(Stream st)
		{
			string strInput = "";
			string prefix = "";
			string valueText = "";
			StreamReader streamReader = new StreamReader(st, Encoding.Default);
			while ((strInput = streamReader.ReadLine()) != null)
			{
				// Each branch ends with continue, so the first substring hit decides where a line
				// goes. Items 10 to 18 are tested before 1 to 9. If one description were contained
				// in another, reordering these checks could send a line to the wrong slot.
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio10)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio10):s} = ";
					// Stripping the "description = " prefix leaves only the number. The label
					// shows one decimal place: 42.5 shows as "x42.5" and 40 as "x40.0".
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[9] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(9, $"x{CurrentSetting[9].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio11)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio11):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[10] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(10, $"x{CurrentSetting[10].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio12)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio12):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[11] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(11, $"x{CurrentSetting[11].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio13)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio13):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[12] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(12, $"x{CurrentSetting[12].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio14)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio14):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[13] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(13, $"x{CurrentSetting[13].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio15)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio15):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[14] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(14, $"x{CurrentSetting[14].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio16)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio16):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[15] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(15, $"x{CurrentSetting[15].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio17)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio17):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[16] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(16, $"x{CurrentSetting[16].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio18)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio18):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[17] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(17, $"x{CurrentSetting[17].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio1)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio1):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[0] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(0, $"x{CurrentSetting[0].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio2)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio2):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[1] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(1, $"x{CurrentSetting[1].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio3)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio3):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[2] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(2, $"x{CurrentSetting[2].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio4)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio4):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[3] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(3, $"x{CurrentSetting[3].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio5)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio5):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[4] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(4, $"x{CurrentSetting[4].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio6)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio6):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[5] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(5, $"x{CurrentSetting[5].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio7)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio7):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[6] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(6, $"x{CurrentSetting[6].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio8)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio8):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[7] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(7, $"x{CurrentSetting[7].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio9)) > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CoreRaio9):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[8] = (float)Convert.ToDouble(valueText);
					cpuFreq.Set_CoreRatioText(8, $"x{CurrentSetting[8].ToString("0.0")}");
					continue;
				}
				if (strInput.IndexOf("Select All = ") > -1)
				{
					valueText = strInput.Replace("Select All = ", "");
					// Any value whose integer part is above zero sets the flag: "1.5" gives true
					// and "0.9" gives false.
					cpuFreq.bSelectAllChk = (int)Convert.ToDouble(valueText) > 0 == true;
					continue;
				}
				if (strInput.IndexOf($"{MainItemAttribute.GetEnumDescription(MainItem.BaseClock):s} = ") > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.BaseClock):s} = ";
					valueText = strInput.Replace(prefix, "");
					int gearBase = 0;
					string value = scrollnumber_Baseclk.GetValue(ref gearBase);
					// CurrentSetting[18] takes the file's base clock.
					CurrentSetting[18] = (float)Convert.ToDouble(valueText);
				}
			}
			streamReader.Close();
			// The base clock is applied only when SystemInfor(5, 0) is non-empty. The value
			// applied is read from the scrollnumber_Baseclk control, not from CurrentSetting[18].
			if (mb.SystemInfor(5, 0) != "")
			{
				int gearBase = 0;
				string baseClock = scrollnumber_Baseclk.GetValue(ref gearBase);
				// When setCPUClock returns true, a message is built from resource m_msg20 with one
				// phrase replaced by the m_BaseClock2 resource. If the user answers with return
				// value 1, DoExitWin(2) is called.
				if (mb.setCPUClock(Convert.ToDouble(baseClock), ""))
				{
					string message = ((string)FindResource("m_msg20")).Replace("OC Genie", (string)FindResource("m_BaseClock2"));
					ShowWindow("MessageBoxDlg", message, 0);
					if (messageboxdlg.ReturnValue() == 1)
					{
						DoExitWin(2);
					}
				}
			}
			// All ratio handling below runs only when SystemInfor(4, 0) is non-empty. Otherwise
			// the method ends after the base clock step.
			if (!(mb.SystemInfor(4, 0) != ""))
			{
				return;
			}
			bool flag = false;
			bool hpetAlready = false;
			int ratioGear = 0;
			// The ratio applied in this section comes from the scrollnumber_Ratio control, not
			// from the per-core slots read above.
			string ratio = scrollnumber_Ratio.GetValue(ref ratioGear);
			bool ratioConfirmed = MOTHERBOARD_VARIABLE.CPU_Name.Contains("AM4") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SP3r2");
			if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
			{
				// The HPET "Status" entry in MSICTL.cfg records an earlier verdict, so later runs
				// can skip reading HPET.txt.
				Class.Class_INI class_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
				string hpetStatus = class_INI.IniReadValue("HPET", "Status");
				// The all-core ratio is set and verified only for CPU_Real_Name containing
				// "Raven", CPU_Name containing "SP3r2", or a ratio of 30 or more. Example: a ratio
				// of 28 on another AMD CPU skips straight to the HPET check with ratioConfirmed
				// false.
				if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SP3r2") || Convert.ToDouble(ratio) >= 30.0)
				{
					mb.setCPUMutilper((float)Convert.ToDouble(ratio), breakccc: false, iskeepEngineSetting: true);
					// The poll count grows with core count using integer division: CoreNo 16 gives
					// 20 + 8 = 28 polls. Each poll waits 750 ms while pumping UI messages, so 28
					// polls can take about 21 s.
					int pollCount = 20;
					if (CoreNo > 8)
					{
						pollCount += CoreNo / 2;
					}
					for (int i = 0; i < pollCount; i++)
					{
						Thread.CurrentThread.Join(750);
						new DoEvents().Do();
						float reportedRatio = mb.getCPUsetMutilper(showMsg: true);
						// This is an exact float comparison between the reported multiplier and
						// the requested one.
						if (reportedRatio == (float)Convert.ToDouble(ratio))
						{
							ratioConfirmed = true;
							break;
						}
						ratioConfirmed = false;
						// The ratio is re-sent after polls 5, 10, 15 and so on, never on the first
						// poll.
						if (i % 5 == 0 && i > 0)
						{
							mb.setCPUMutilper((float)Convert.ToDouble(ratio), breakccc: false, iskeepEngineSetting: true);
						}
					}
				}
				else
				{
					ratioConfirmed = false;
				}
				// When the ratio is not confirmed, the code decides whether HPET is already set. A
				// stored "Already" counts immediately. Any other stored status reads HPET.txt if
				// it exists and is not locked, and otherwise asks the service and polls for the
				// file. A blank status always asks the service. bHPET ends up true unless
				// "Already" was found.
				if (!ratioConfirmed && !flag)
				{
					hpetAlready = false;
					bHPET = false;
					string line = "";
					int poll = 0;
					if (!string.IsNullOrWhiteSpace(hpetStatus))
					{
						if (!hpetStatus.Equals("Already"))
						{
							// In this branch only lines containing "Already" write to the INI. A
							// stored non-blank status is therefore never rewritten to "Reboot"
							// here.
							if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
							{
								StreamReader hpetReader = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", Encoding.Default);
								try
								{
									while ((line = hpetReader.ReadLine()) != null)
									{
										if (line.Contains("Already"))
										{
											hpetAlready = true;
											class_INI.IniWriteValue("HPET", "Status", "Already");
										}
									}
									hpetReader.Close();
								}
								finally
								{
									if (hpetReader != null)
									{
										hpetReader.Dispose();
									}
								}
								Thread.CurrentThread.Join(100);
							}
							else
							{
								// The command is sent only if the service is running, followed by
								// a 500 ms wait. Polling for the file runs either way.
								ServiceClient serviceClient = new ServiceClient("MSICTL_CC");
								if (serviceClient.status == ServiceControllerStatus.Running)
								{
									serviceClient.Execute(ServiceCommand.WM_GET_BIOS);
									Thread.CurrentThread.Join(500);
								}
								// There are up to 101 checks 100 ms apart, about 10 s in total,
								// and the loop stops after the first successful read. If the file
								// never becomes readable, hpetAlready stays false and bHPET
								// becomes true.
								for (poll = 0; poll <= 100; poll++)
								{
									if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
									{
										StreamReader hpetReader = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", Encoding.Default);
										try
										{
											while ((line = hpetReader.ReadLine()) != null)
											{
												if (line.Contains("Already"))
												{
													hpetAlready = true;
													class_INI.IniWriteValue("HPET", "Status", "Already");
												}
											}
											hpetReader.Close();
										}
										finally
										{
											if (hpetReader != null)
											{
												hpetReader.Dispose();
											}
										}
										break;
									}
									Thread.CurrentThread.Join(100);
								}
							}
						}
						else
						{
							hpetAlready = true;
						}
					}
					else
					{
						ServiceClient serviceClient = new ServiceClient("MSICTL_CC");
						if (serviceClient.status == ServiceControllerStatus.Running)
						{
							serviceClient.Execute(ServiceCommand.WM_GET_BIOS);
							Thread.CurrentThread.Join(500);
						}
						// This uses the same 101-check wait for HPET.txt as above.
						for (poll = 0; poll <= 100; poll++)
						{
							if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt") && !Class_LogMessage.IsFileLocked(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt"))
							{
								StreamReader hpetReader = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\HPET.txt", Encoding.Default);
								try
								{
									while ((line = hpetReader.ReadLine()) != null)
									{
										// Every line overwrites Status, so the INI keeps the
										// verdict of the last line. hpetAlready, by contrast, stays true
										// once any line contains "Already".
										if (line.Contains("Already"))
										{
											hpetAlready = true;
											class_INI.IniWriteValue("HPET", "Status", "Already");
										}
										else
										{
											class_INI.IniWriteValue("HPET", "Status", "Reboot");
										}
									}
									hpetReader.Close();
								}
								finally
								{
									if (hpetReader != null)
									{
										hpetReader.Dispose();
									}
								}
								break;
							}
							Thread.CurrentThread.Join(100);
						}
					}
					if (!hpetAlready)
					{
						bHPET = true;
					}
				}
			}
			// With Select All set, HasWell and SkyLake CPUs still get per-core ratios from
			// CurrentSetting slots 0 to CoreNo-1. Other CPUs get one all-core ratio with breakccc
			// true. Slots 0 to CoreNo-1 are then overwritten with the truncated ratio, so 42.5 is
			// stored as 42.
			if (cpuFreq.bSelectAllChk)
			{
				Class.Class_INI comm_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
				if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
				{
					List<float> coreRatios = new List<float>();
					for (int j = 0; j < CoreNo; j++)
					{
						coreRatios.Add(CurrentSetting[j]);
					}
					mb.setCoreCPUMutilper(coreRatios);
					List<string> lstVol = new List<string>();
					mb.getVolCount(4, ref lstVol);
				}
				else
				{
					mb.setCPUMutilper((float)Convert.ToDouble(ratio), breakccc: true, iskeepEngineSetting: false);
					for (int k = 0; k < CoreNo; k++)
					{
						CurrentSetting[k] = (int)Convert.ToDouble(ratio);
					}
				}
			}
			else
			{
				// Without Select All, each core gets its own saved ratio from slots 0 to CoreNo-1,
				// which hold core ratios for indices up to 17.
				List<float> coreRatios = new List<float>();
				for (int l = 0; l < CoreNo; l++)
				{
					coreRatios.Add(CurrentSetting[l]);
				}
				mb.setCoreCPUMutilper(coreRatios);
			}
		}

		/// <summary>
		/// Reads the CPU voltage key into CurrentSetting[19] as a truncated integer. The value is
		/// applied only if some SystemInfor index from 6 to 26 reports exactly "CPU Core voltage".
		/// Closing the reader also closes the caller's stream.
		/// </summary>
		private void LoadS3CPU3(Stream st)
		{
			string strInput = "";
			string prefix = "";
			string valueText = "";
			StreamReader streamReader = new StreamReader(st, Encoding.Default);
			while ((strInput = streamReader.ReadLine()) != null)
			{
				if (strInput.IndexOf($"{MainItemAttribute.GetEnumDescription(MainItem.CPUVol):s} = ") > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.CPUVol):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[19] = (int)Convert.ToDouble(valueText);
				}
			}
			streamReader.Close();
			string railLabel = "CPU Core voltage";
			// -1 marks "no rail found". The first matching index wins.
			int voltSlot = -1;
			for (int i = 6; i <= 26; i++)
			{
				if (railLabel == mb.SystemInfor(i, 0))
				{
					voltSlot = i;
					break;
				}
			}
			if (voltSlot != -1)
			{
				mb.setVol(voltSlot, (int)CurrentSetting[19]);
				List<string> lstVol = new List<string>();
				mb.getVolCount(voltSlot, ref lstVol);
			}
		}

		/// <summary>
		/// Reads up to two DRAM voltages into CurrentSetting[20] and [21] and applies the first to
		/// the rail named by TwoDRAMVol. The second is applied only on boards where TwoDRAMVol is
		/// true. Both keys are tested on every line, since there is no else between them. The
		/// caller's stream is closed when the reader closes.
		/// </summary>
		private void LoadS3DRAM(Stream st)
		{
			string strInput = "";
			string prefix = "";
			string valueText = "";
			StreamReader streamReader = new StreamReader(st, Encoding.Default);
			// CurrentSetting[23] is reset to -1 on every call, before any line is read, even when
			// the stream is empty.
			CurrentSetting[23] = -1f;
			while ((strInput = streamReader.ReadLine()) != null)
			{
				if (strInput.IndexOf($"{MainItemAttribute.GetEnumDescription(MainItem.DRAMVol):s} = ") > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.DRAMVol):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[20] = (int)Convert.ToDouble(valueText);
				}
				if (strInput.IndexOf($"{MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2):s} = ") > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[21] = (int)Convert.ToDouble(valueText);
				}
			}
			streamReader.Close();
			string railLabel = MOTHERBOARD_VARIABLE.TwoDRAMVol ? "DRAM CH_A/B (V)" : "DRAM voltage";
			// 0 works as the "not found" marker because the scan starts at index 6, so a match is
			// never 0.
			int voltSlot = 0;
			for (int i = 6; i <= 26; i++)
			{
				if (railLabel == mb.SystemInfor(i, 0))
				{
					voltSlot = i;
					break;
				}
			}
			if (voltSlot > 0)
			{
				mb.setVol(voltSlot, (int)CurrentSetting[20]);
			}
			if (!MOTHERBOARD_VARIABLE.TwoDRAMVol)
			{
				return;
			}
			// The second rail is looked up separately, and its voltage is skipped when the label
			// is not reported.
			string secondRailLabel = "DRAM CH_C/D (V)";
			int secondVoltSlot = 0;
			for (int j = 6; j <= 26; j++)
			{
				if (secondRailLabel == mb.SystemInfor(j, 0))
				{
					secondVoltSlot = j;
					break;
				}
			}
			if (secondVoltSlot > 0)
			{
				mb.setVol(secondVoltSlot, (int)CurrentSetting[21]);
			}
		}

		/// <summary>
		/// Reads the GPU voltage into CurrentSetting[22] and applies it to the rail reported as "GT
		/// voltage". Ad_Voltage.ResetVoltage runs only when that rail was found and Ad_Voltage
		/// exists. Like the DRAM loader, it sets CurrentSetting[23] to -1 first, and it closes the
		/// caller's stream.
		/// </summary>
		private void LoadS3GPU(Stream st)
		{
			string strInput = "";
			string prefix = "";
			string valueText = "";
			StreamReader streamReader = new StreamReader(st, Encoding.Default);
			CurrentSetting[23] = -1f;
			while ((strInput = streamReader.ReadLine()) != null)
			{
				if (strInput.IndexOf($"{MainItemAttribute.GetEnumDescription(MainItem.GPUVol):s} = ") > -1)
				{
					prefix = $"{MainItemAttribute.GetEnumDescription(MainItem.GPUVol):s} = ";
					valueText = strInput.Replace(prefix, "");
					CurrentSetting[22] = (int)Convert.ToDouble(valueText);
				}
			}
			streamReader.Close();
			string railLabel = "GT voltage";
			int voltSlot = -1;
			for (int i = 6; i <= 26; i++)
			{
				if (railLabel == mb.SystemInfor(i, 0))
				{
					voltSlot = i;
					break;
				}
			}
			if (voltSlot != -1)
			{
				mb.setVol(voltSlot, (int)CurrentSetting[22]);
				if (Ad_Voltage != null)
				{
					Ad_Voltage.ResetVoltage();
				}
			}
		}
	}
}
