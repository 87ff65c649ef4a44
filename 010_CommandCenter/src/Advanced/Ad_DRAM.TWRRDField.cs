/*
 * Declares one private integer field, iTWRRD, on the partial Ad_DRAM window class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Windows.Threading;
using System.Management;
using CommandCenter.Class;
using Microsoft.Win32;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_DRAM.xaml
    /// </summary>
    public partial class Ad_DRAM : Window
    {
        /// <summary>
        /// Each Ad_DRAM window keeps its own value, starting at zero; an int field would default to
        /// zero even without the initializer.
        /// </summary>
        private int iTWRRD = 0;
    }
}
