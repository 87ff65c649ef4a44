/*
 * Declares the MainWindow fields for the DRAM frequency and voltage page: one voltage entry box,
 * two canvases, two tooltip icons and three labels.
 */
using CommandCenter.MB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// None of these fields is assigned here, so each starts as null.
        /// </summary>
        TextBox textbox_DDR_CH_AB_Voltage_keyin;
        Canvas canvas_DRAM_Frequency, canvas_DRAM_Voltage;
        Toolkit.ToolTip_Icon Image_DDR_CH_AB_Voltage_Tip, Image_DDR_CH_CD_Voltage_Tip;
        Label Label_DRAMFrequency_Frequency_Value, label_DRAM_Voltage, label_DRAM_2_Voltage;

    }
}
