/*
 * Loads the DRAM timing window's state from a list of per-parameter default strings. DefaultValue
 * first picks which default list to work from, based on MOTHERBOARD_VARIABLE.CPU_Name and the
 * channel letter shown in the Channel_value label, and leaves that choice in the csDefaultValue
 * field. It then walks a fixed set of slots in that list. Each slot is backfilled from its
 * "_value" label when empty, converted into an integer in the same slot of CurrentSetting, and
 * used to select the matching entry in its "_combobox" by looking the raw string up in a list held
 * by timingrange. Which slots are visited depends on CPU_Name and on whether sMB.SystemInfor(129,
 * 0) contains "X79", so the chosen list must be long enough for the highest slot its branch reads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Media;
using System.Windows.Threading;
using System.ServiceProcess;
using System.Security.Principal;
using System.Windows.Media.Animation;
using Microsoft.Win32;

using System.Security.Cryptography;


using System.Data.SQLite;
using System.Management;
using System.Xml.Xsl;
using System.Xml.XPath;

using System.Globalization;

using System.Security.Cryptography.X509Certificates;

namespace CommandCenter.Advanced
{
	/// <summary>
	/// Ad_DRAM.xaml 的互動邏輯
	/// </summary>
	public partial class Ad_DRAM : Window
	{
		#region 	Check_DefaultValue
		/// <summary>
		/// Returns nothing; its results are the chosen csDefaultValue list with blanks filled in,
		/// the CurrentSetting entries and the combobox selections. It uses the shared sValue field
		/// as scratch, so afterwards sValue holds the converted text of the last slot handled: 62,
		/// 43 or 55 depending on the branch taken. Every FindName result is cast with "as", so a
		/// label or combobox missing from the window's name scope gives null and the next member
		/// access throws.
		/// </summary>
		private void DefaultValue()
		{
		
			Label labelTemp;
			ComboBox comboboxTemp;
			// Reused by every block for the position returned by IndexOf; -1 means the default
			// string is not in that parameter's range list.
			int currentIndex = 0;
			// Only serves as the out target of int.TryParse; its value is never read when parsing
			// fails.
			int tempValue = 0;
			labelTemp = this.FindName("Channel_value") as Label;
			// Set to 1 for channel B and 0 for anything else. Only the HasWell_EP branch reads it,
			// and that branch first overwrites it with a 1-4 code.
			int iSetChannel = ((string)labelTemp.Content == "B") ? 1 : 0;
			#region Check each parameter & Combobox Item Selected

			// SandyBridge_EP gets 81 "Auto" entries, which covers every slot read below (the
			// highest is 62). Each CurrentSetting slot then becomes 0, each combobox moves to the
			// position of "Auto" in its range list when it is listed there, and no label is ever
			// consulted because no slot is blank.
			if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SandyBridge_EP"))
			{
				csDefaultValue.Clear();
				for (int z = 0; z < 81; z++) csDefaultValue.Add("Auto");

			}
			else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
			{
				// For HasWell_EP the list is emptied and refilled element by element from one of
				// four per-channel lists, so its length equals that source list's Count.
				csDefaultValue.Clear();				
				// Maps the channel letter to a 1-based code: "A" gives 1, "B" 2, "C" 3, and any
				// other text, including an empty label, gives 4.
				if ((string)labelTemp.Content == "A")
				{
					iSetChannel = 1;
				}
				else if ((string)labelTemp.Content == "B")
				{
					iSetChannel = 2;
				}
				else if ((string)labelTemp.Content == "C")
				{
					iSetChannel = 3;
				}
				else
				{
					iSetChannel = 4;
				}
				// Code 1 copies csDefaultValue0, 2 copies csDefaultValue1, 3 copies
				// csDefaultValue2 and 4 copies csDefaultValue3. The source must have at least 63
				// entries, because the HasWell_EP blocks below read up to slot 62.
				switch (iSetChannel)
				{
					case 1:
							for (int h = 0; h < csDefaultValue0.Count; h++)
							{
								csDefaultValue.Add(csDefaultValue0[h]);
							}
							break;
					case 2:
							for (int h = 0; h < csDefaultValue1.Count; h++)
							{
								csDefaultValue.Add(csDefaultValue1[h]);
							}
							break;
					case 3:
							for (int h = 0; h < csDefaultValue2.Count; h++)
							{
								csDefaultValue.Add(csDefaultValue2[h]);
							}
							break;
					case 4:
							for (int h = 0; h < csDefaultValue3.Count; h++)
							{
								csDefaultValue.Add(csDefaultValue3[h]);
							}
							break;
				}
				
			}
			else
			{
				// Every other CPU uses csDefaultValue1 for channel B and csDefaultValue0 for any
				// other label text, chosen by assignment rather than by copying. Plain HasWell
				// reads up to slot 55 and the remaining CPUs up to slot 43, so these lists must be
				// at least that long.
				if ((string)labelTemp.Content == "B")
					csDefaultValue = csDefaultValue1;
				else
					csDefaultValue = csDefaultValue0;
			}
			#region Command_Rate
			//Command_Rate
			if (!(sMB.SystemInfor(129, 0).IndexOf("X79")==-1))
			{
				// Command rate lives in slot 1 and is handled only when the string returned by
				// sMB.SystemInfor(129, 0) contains "X79". Slot 0 is not read anywhere in this
				// method.
				sValue = csDefaultValue[1];
				if (sValue.Equals(""))
				{
					// An empty slot takes the label's current text and writes it back. The IndexOf
					// below then searches for that text instead of "", and a later call finds the
					// slot already filled. string.Format turns a null Content into "", so that
					// case stays blank.
					labelTemp = this.FindName("CommandRate_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[1] = sValue;
				}

				// "Auto" is stored as 0 in CurrentSetting. The combobox lookup below still uses
				// the original "Auto" string from the list, not this converted text.
				if (sValue == "Auto")
					sValue = "0";

				// Removes every "T" and then the surrounding spaces, so "1T" becomes "1" and "2 T"
				// becomes "2".
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[1] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("CommandRate_combobox") as ComboBox;
				// The lookup uses the unconverted list entry such as "1T" or "Auto", so it must
				// match a range-list item exactly, case included. On -1 the combobox keeps
				// whatever it already had selected.
				currentIndex = timingrange.csCommandRate.IndexOf(csDefaultValue[1]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			}
			#endregion			

			#region tCL

			// tCL in slot 2 is handled for every CPU and board, with the same backfill, "Auto",
			// "T" and parse steps as command rate.
			sValue = csDefaultValue[2];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tCL_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[2] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";

			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[2] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tCL_combobox") as ComboBox;
			currentIndex = timingrange.cstCL.IndexOf(csDefaultValue[2]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tRCD

			// tRCD uses slot 3. Slots 4 and 5 are not touched by this method.
			sValue = csDefaultValue[3];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tRCD_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[3] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[3] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tRCD_combobox") as ComboBox;
			currentIndex = timingrange.csTRCD.IndexOf(csDefaultValue[3]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tRP
			// tRP uses slot 6 and its own range list timingrange.csTRP, so its combobox index is
			// independent of the other parameters.
			sValue = csDefaultValue[6];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tRP_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[6] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			// Same conversion as above; for example "Auto" yields 0 and "15" yields 15 in
			// CurrentSetting[6].
			CurrentSetting[6] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tRP_combobox") as ComboBox;
			currentIndex = timingrange.csTRP.IndexOf(csDefaultValue[6]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tRAS
			// tRAS uses slot 7; the backfilled label text is written back before the lookup so
			// both steps see the same string.
			sValue = csDefaultValue[7];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tRAS_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[7] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[7] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tRAS_combobox") as ComboBox;
			currentIndex = timingrange.csTRAS.IndexOf(csDefaultValue[7]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tRFC

			// tRFC uses slot 8, looked up in timingrange.csTRFC.
			sValue = csDefaultValue[8];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tRFC_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[8] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[8] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tRFC_combobox") as ComboBox;
			currentIndex = timingrange.csTRFC.IndexOf(csDefaultValue[8]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tWR

			// tWR uses slot 9, looked up in timingrange.csTWR.
			sValue = csDefaultValue[9];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tWR_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[9] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";

			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[9] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tWR_combobox") as ComboBox;
			currentIndex = timingrange.csTWR.IndexOf(csDefaultValue[9]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tWTR

			// tWTR uses slot 10; slot 11 is skipped.
			sValue = csDefaultValue[10];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tWTR_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[10] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[10] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tWTR_combobox") as ComboBox;
			currentIndex = timingrange.csTWTR.IndexOf(csDefaultValue[10]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tRRD

			// tRRD uses slot 12; slot 13 is skipped.
			sValue = csDefaultValue[12];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tRRD_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[12] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[12] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tRRD_combobox") as ComboBox;
			currentIndex = timingrange.csTRRD.IndexOf(csDefaultValue[12]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tRTP

			// tRTP uses slot 14, looked up in timingrange.csTRTP.
			sValue = csDefaultValue[14];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tRTP_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[14] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";
			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[14] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tRTP_combobox") as ComboBox;
			currentIndex = timingrange.csTRTP.IndexOf(csDefaultValue[14]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tFAW

			// tFAW uses slot 15 and is the last parameter handled for every CPU and board without
			// a condition.
			sValue = csDefaultValue[15];
			if (sValue.Equals(""))
			{
				labelTemp = this.FindName("tFAW_value") as Label;
				sValue = string.Format("{0}", labelTemp.Content);
				csDefaultValue[15] = sValue;
			}

			if (sValue == "Auto")
				sValue = "0";

			if (!(sValue.IndexOf("T") == -1))
			{
				sValue = sValue.Replace("T", "");
				sValue = sValue.Trim();
			}

			CurrentSetting[15] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

			comboboxTemp = this.FindName("tFAW_combobox") as ComboBox;
			currentIndex = timingrange.csTFAW.IndexOf(csDefaultValue[15]);
			if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			#endregion

			#region tWCL

			// tWCL in slot 16 uses the same "X79" test as command rate, so both are skipped
			// together on other boards. Slot 17 is not read.
			if (!(sMB.SystemInfor(129, 0).IndexOf("X79") == -1))
			{
				sValue = csDefaultValue[16];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWCL_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[16] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[16] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWCL_combobox") as ComboBox;
				currentIndex = timingrange.cstWCL.IndexOf(csDefaultValue[16]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
			}
			#endregion

			// Slots 18, 19 and 20 are handled for every CPU except HasWell and HasWell_EP;
			// SandyBridge_EP and the generic CPUs reach this block.
			if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") && !MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
			{
				#region tCKE

				// tCKE uses slot 18 and its own range list cstCKE.
				sValue = csDefaultValue[18];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tCKE_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[18] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[18] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tCKE_combobox") as ComboBox;
				currentIndex = timingrange.cstCKE.IndexOf(csDefaultValue[18]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRTL

				// tRTL uses slot 19 with the same backfill and conversion steps as the blocks
				// above.
				sValue = csDefaultValue[19];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRTL_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[19] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[19] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRTL_combobox") as ComboBox;
				currentIndex = timingrange.cstWCL.IndexOf(csDefaultValue[19]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tXP

				// tXP uses slot 20; after this block the method chooses exactly one of three slot
				// groups below.
				sValue = csDefaultValue[20];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tXP_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[20] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[20] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tXP_combobox") as ComboBox;
				currentIndex = timingrange.cstWCL.IndexOf(csDefaultValue[20]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion
			}
            
			// The three branches split by CPU. HasWell_EP uses slots 56-59 and 62, plain HasWell
			// uses 44-55, and every other CPU uses 37-43. A given call therefore fills only one
			// group of CurrentSetting entries and comboboxes.
			if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
			{
				#region tRDRDDR
				// Slot 56 is looked up in timingrange.csTRRDR_X99. The same tRDRDDR_combobox is
				// also driven by slot 45 in the plain HasWell branch, each time from a different
				// slot and range list.
				sValue = csDefaultValue[56];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDRDDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[56] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[56] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDRDDR_combobox") as ComboBox;
				currentIndex = timingrange.csTRRDR_X99.IndexOf(csDefaultValue[56]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRDRDDD

				// Slot 57 feeds tRDRDDD_combobox through timingrange.csTRRDD_X99. The plain
				// HasWell branch drives the same control from slot 46.
				sValue = csDefaultValue[57];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDRDDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[57] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[57] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDRDDD_combobox") as ComboBox;
				currentIndex = timingrange.csTRRDD_X99.IndexOf(csDefaultValue[57]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRWRDR

				// Slot 58 feeds tWRWRDR_combobox through timingrange.csTWWDR_X99. The plain
				// HasWell branch drives it from slot 48.
				sValue = csDefaultValue[58];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRWRDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[58] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[58] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRWRDR_combobox") as ComboBox;
				currentIndex = timingrange.csTWWDR_X99.IndexOf(csDefaultValue[58]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRWRDD

				// Slot 59 feeds tWRWRDD_combobox through timingrange.csTWWDD_X99. Slots 60 and 61
				// are skipped.
				sValue = csDefaultValue[59];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRWRDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[59] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[59] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRWRDD_combobox") as ComboBox;
				currentIndex = timingrange.csTWWDD_X99.IndexOf(csDefaultValue[59]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRRDDR

				// Slot 62 is the highest slot this method reads. That is why a HasWell_EP channel
				// list needs at least 63 entries.
				sValue = csDefaultValue[62];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRRDDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[62] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[62] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRRDDR_combobox") as ComboBox;
				currentIndex = timingrange.csTWRDR.IndexOf(csDefaultValue[62]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion
			}
			else if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
			{
				#region tRRDR

				// Every CPU other than HasWell and HasWell_EP reaches this group, which uses slots
				// 37 to 43 and the range lists whose names end in 2.
				sValue = csDefaultValue[37];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRRDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[37] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[37] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRRDR_combobox") as ComboBox;
				currentIndex = timingrange.csTRRDR2.IndexOf(csDefaultValue[37]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRRDD

				// Slot 38 feeds tRRDD_combobox through timingrange.csTRRDD2.
				sValue = csDefaultValue[38];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRRDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[38] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[38] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRRDD_combobox") as ComboBox;
				currentIndex = timingrange.csTRRDD2.IndexOf(csDefaultValue[38]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWWDR

				// Slot 39 feeds tWWDR_combobox through timingrange.csTWWDR2.
				sValue = csDefaultValue[39];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWWDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[39] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[39] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWWDR_combobox") as ComboBox;
				currentIndex = timingrange.csTWWDR2.IndexOf(csDefaultValue[39]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWWDD

				// Slot 40 feeds tWWDD_combobox through timingrange.csTWWDD2.
				sValue = csDefaultValue[40];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWWDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[40] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[40] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWWDD_combobox") as ComboBox;
				currentIndex = timingrange.csTWWDD2.IndexOf(csDefaultValue[40]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRWDRDD

				// Slot 41 feeds tRWDRDD_combobox through timingrange.csTRWDRDD2.
				sValue = csDefaultValue[41];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRWDRDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[41] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[41] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRWDRDD_combobox") as ComboBox;
				currentIndex = timingrange.csTRWDRDD2.IndexOf(csDefaultValue[41]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRDRDD

				// Slot 42 feeds tWRDRDD_combobox through timingrange.csTWRDRDD2.
				sValue = csDefaultValue[42];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRDRDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[42] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[42] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRDRDD_combobox") as ComboBox;
				currentIndex = timingrange.csTWRDRDD2.IndexOf(csDefaultValue[42]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRWSR

				// Slot 43 is the last slot of this group and the highest slot read for these CPUs.
				sValue = csDefaultValue[43];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRWSR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[43] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";
				if (!(sValue.IndexOf("T") == -1))
				{
					sValue = sValue.Replace("T", "");
					sValue = sValue.Trim();
				}

				CurrentSetting[43] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRWSR_combobox") as ComboBox;
				currentIndex = timingrange.csTRWSR2.IndexOf(csDefaultValue[43]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				
			}
			#region tRDRD
			else
			{
				// Only plain HasWell reaches this group, which uses slots 44 to 55. Unlike every
				// block above, these blocks skip the "T" removal.
				sValue = csDefaultValue[44];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDRD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[44] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[44] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDRD_combobox") as ComboBox;
				currentIndex = timingrange.csTRDRD.IndexOf(csDefaultValue[44]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRDRDDR

				// Slot 45 drives the same tRDRDDR_combobox that slot 56 drives for HasWell_EP, but
				// through timingrange.csTRDRDDR.
				sValue = csDefaultValue[45];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDRDDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[45] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[45] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDRDDR_combobox") as ComboBox;
				currentIndex = timingrange.csTRDRDDR.IndexOf(csDefaultValue[45]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRDRDDD

				// Slot 46 drives tRDRDDD_combobox through timingrange.csTRDRDDD.
				sValue = csDefaultValue[46];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDRDDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[46] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[46] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDRDDD_combobox") as ComboBox;
				currentIndex = timingrange.csTRDRDDD.IndexOf(csDefaultValue[46]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRWR

				// Slot 47 drives tWRWR_combobox through timingrange.csTWRWR.
				sValue = csDefaultValue[47];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRWR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[47] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[47] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRWR_combobox") as ComboBox;
				currentIndex = timingrange.csTWRWR.IndexOf(csDefaultValue[47]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRWRDR

				// Slot 48 drives tWRWRDR_combobox through timingrange.csTWRWRDR.
				sValue = csDefaultValue[48];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRWRDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[48] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[48] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRWRDR_combobox") as ComboBox;
				currentIndex = timingrange.csTWRWRDR.IndexOf(csDefaultValue[48]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRWRDD

				// Slot 49 drives tWRWRDD_combobox through timingrange.csTWRWRDD.
				sValue = csDefaultValue[49];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRWRDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[49] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[49] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRWRDD_combobox") as ComboBox;
				currentIndex = timingrange.csTWRWRDD.IndexOf(csDefaultValue[49]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRRD

				// Slot 50 drives tWRRD_combobox through timingrange.csTWRRD.
				sValue = csDefaultValue[50];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRRD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[50] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[50] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRRD_combobox") as ComboBox;
				currentIndex = timingrange.csTWRRD.IndexOf(csDefaultValue[50]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRRDDR

				// Slot 51 drives tWRRDDR_combobox through timingrange.csTWRRDDR.
				sValue = csDefaultValue[51];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRRDDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[51] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[51] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRRDDR_combobox") as ComboBox;
				currentIndex = timingrange.csTWRRDDR.IndexOf(csDefaultValue[51]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tWRRDDD

				// Slot 52 drives tWRRDDD_combobox through timingrange.csTWRRDDD.
				sValue = csDefaultValue[52];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tWRRDDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[52] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[52] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tWRRDDD_combobox") as ComboBox;
				currentIndex = timingrange.csTWRRDDD.IndexOf(csDefaultValue[52]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRDWR

				// Slot 53 drives tRDWR_combobox through timingrange.csTRDWR.
				sValue = csDefaultValue[53];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDWR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[53] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[53] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDWR_combobox") as ComboBox;
				currentIndex = timingrange.csTRDWR.IndexOf(csDefaultValue[53]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRDWRDR

				// Slot 54 drives tRDWRDR_combobox through timingrange.csTRDWRDR.
				sValue = csDefaultValue[54];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDWRDR_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[54] = sValue;
				}

				if (sValue == "Auto")
					sValue = "0";

				CurrentSetting[54] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDWRDR_combobox") as ComboBox;
				currentIndex = timingrange.csTRDWRDR.IndexOf(csDefaultValue[54]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion

				#region tRDWRDD

				// Slot 55 is the last slot of the HasWell group, so plain HasWell needs a default
				// list of at least 56 entries.
				sValue = csDefaultValue[55];
				if (sValue.Equals(""))
				{
					labelTemp = this.FindName("tRDWRDD_value") as Label;
					sValue = string.Format("{0}", labelTemp.Content);
					csDefaultValue[55] = sValue;
				}				

				if (sValue == "Auto")
					sValue = "0";

				// For HasWell this is the final CurrentSetting write; the combobox selection below
				// is the last effect of the call.
				CurrentSetting[55] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempValue) ? tempValue : (int)Convert.ToDouble(sValue);

				comboboxTemp = this.FindName("tRDWRDD_combobox") as ComboBox;
				currentIndex = timingrange.csTRDWRDD.IndexOf(csDefaultValue[55]);
				if (currentIndex > -1) comboboxTemp.SelectedIndex = currentIndex;
				#endregion
			}
            #endregion

			
		}
		#endregion 
	}
}
