/*
 * Picks a colour skin resource dictionary based on the detected motherboard type, merges it into
 * the application-wide resources, then merges the shared main-window UI dictionary after it.
 */
namespace CommandCenter {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;
    using System.Reflection;
    using System.ServiceProcess;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using System.Windows.Interop;
    using CommandCenter.MB;
    using CommandCenter.Class;

    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window {

        private void InitResource() {
            ResourceDictionary skinDict = null;
            //依照主機板種類，載入對應皮膚
            if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series) {
                // Gaming_Series loads Red.xaml and Common loads White.xaml; the as-cast gives null
                // if the loaded component is not a ResourceDictionary.
                skinDict = Application.LoadComponent(new Uri("/Resources/Red.xaml", UriKind.Relative)) as ResourceDictionary;
            } else if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Common) {
                skinDict = Application.LoadComponent(new Uri("/Resources/White.xaml", UriKind.Relative)) as ResourceDictionary;
            }
            Application.Current.Resources.MergedDictionaries.Add(skinDict);
            //載入UI共用Resource資源檔
            skinDict = Application.LoadComponent(new Uri("/Resources/UI/MainWindow.xaml", UriKind.Relative)) as ResourceDictionary;
            // This is added after the skin, so for any key defined in both, WPF lookups resolve to
            // this shared dictionary's value.
            Application.Current.Resources.MergedDictionaries.Add(skinDict);
        }

    }
}
