/*
 * Updates the tab strip of the record settings window to match the page held in directRecordPage,
 * a field of this partial class set elsewhere. Set_TagItem colors the four tab labels, sets the
 * state of the four tab icons through SetUIBtnStatus, and on three of the pages sets the Apply
 * button from a per-page flag in bPressStatus.
 */
using System.Data.SQLite;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.ServiceProcess;
using System.Windows.Media;
using System.Windows.Threading;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Record.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Record : Window
    {
        #region//stylus
        /// <summary>
        /// Each case gives the selected tab's label the Color_BtnUp brush and the other three
        /// Color_BtnDefault. It passes 2 as the last argument for the selected icon and 0 for the
        /// rest. A page value outside the four cases leaves every control unchanged.
        /// </summary>
        private void Set_TagItem()
        {
            switch (directRecordPage)
            {
                case RecordItem.Page_Voltage:
                    // FindResource throws when a key is not found along the resource lookup chain,
                    // so both brush keys must be defined for the window.
                    L_Voltage.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                    L_FanSpeed.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_Temperature.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_Recorder.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    SetUIBtnStatus( I_Voltage , 1 , 2 );
                    SetUIBtnStatus( I_FanSpeed , 1 , 0 );
                    SetUIBtnStatus( I_Temperature , 1 , 0 );
                    SetUIBtnStatus( I_Recorder , 1 , 0 );
                    // Apply gets (4, 2) when bPressStatus[29] is set and (3, 0) otherwise; the fan
                    // speed and temperature pages read indexes 31 and 33 the same way.
                    if (bPressStatus[29]) SetUIBtnStatus(Btn_Apply, 4, 2); else SetUIBtnStatus(Btn_Apply, 3, 0);
                    break;
                case RecordItem.Page_FanSpeed:
                    L_Voltage.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_FanSpeed.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                    L_Temperature.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_Recorder.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    SetUIBtnStatus( I_Voltage , 1 , 0 );
                    SetUIBtnStatus( I_FanSpeed , 1 , 2 );
                    SetUIBtnStatus( I_Temperature , 1 , 0 );
                    SetUIBtnStatus( I_Recorder , 1 , 0 );
                    if (bPressStatus[31]) SetUIBtnStatus(Btn_Apply, 4, 2); else SetUIBtnStatus(Btn_Apply, 3, 0);
                    break;
                case RecordItem.Page_Temperature:
                    L_Voltage.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_FanSpeed.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_Temperature.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                    L_Recorder.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    SetUIBtnStatus( I_Voltage , 1 , 0 );
                    SetUIBtnStatus( I_FanSpeed , 1 , 0 );
                    SetUIBtnStatus( I_Temperature , 1 , 2 );
                    SetUIBtnStatus( I_Recorder , 1 , 0 );
                    if (bPressStatus[33]) SetUIBtnStatus(Btn_Apply, 4, 2); else SetUIBtnStatus(Btn_Apply, 3, 0);
                    break;
                // The recorder page has no Apply branch, so Btn_Apply keeps whatever state it
                // already had when this page is shown.
                case RecordItem.Page_Recorder:
                    L_Voltage.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_FanSpeed.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_Temperature.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                    L_Recorder.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                    SetUIBtnStatus( I_Voltage , 1 , 0 );
                    SetUIBtnStatus( I_FanSpeed , 1 , 0 );
                    SetUIBtnStatus( I_Temperature , 1 , 0 );
                    SetUIBtnStatus( I_Recorder , 1 , 2 );
                    break;
            }
        }
        #endregion
    }
}
