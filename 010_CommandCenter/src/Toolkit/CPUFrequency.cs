// CPUFrequency: the per-core panel of the CPU frequency page: one CPU_Core per core in a horizontal
// ScrollViewer; each shows its ratio text and live clock (refreshed by DT_AnimationCoreFreq while the
// page is on view) and a tick that marks it for the next Apply; bSelectAllChk is the "all cores" state.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CommandCenter.MB;

namespace CommandCenter.Toolkit
{
    public class CPUFrequency : Canvas
    {
        public List<CPU_Core> list_core = new List<CPU_Core>();
        public bool bSelectAllChk;
        private readonly ScrollViewer scroll = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden, VerticalScrollBarVisibility = ScrollBarVisibility.Disabled };
        private readonly StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
        private readonly DispatcherTimer DT_AnimationCoreFreq = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private readonly Mainboard mb;
        private const double CoreWidth = 87;

        public CPUFrequency(Mainboard _mb, int coreNo)
        {
            mb = _mb;
            Width = 425;
            Height = 275;
            scroll.Width = Width;
            scroll.Height = Height;
            scroll.Content = panel;
            Children.Add(scroll);
            for (int i = 0; i < Math.Max(1, coreNo); i++)
            {
                CPU_Core core = new CPU_Core(mb);
                core.Width = CoreWidth;
                core.coreNum.Text = "Core " + i;
                list_core.Add(core);
                panel.Children.Add(core);
            }
            DT_AnimationCoreFreq.Tick += (s, e) => UpdateCoreFreq();
        }

        /// <summary>Each core's live clock (MHz) from the board.</summary>
        private void UpdateCoreFreq()
        {
            List<double> clock = mb.GetCurrentCoreFrequency(list_core.Count);
            for (int i = 0; i < list_core.Count && i < clock.Count; i++)
                list_core[i].coreMhz.Text = string.Format("{0:0} MHz", clock[i]);
        }

        /// <summary>Starts (true) or stops the live clock refresh.</summary>
        public void DT_AnimationCoreFreq_Action(bool bStart)
        {
            if (bStart) { UpdateCoreFreq(); DT_AnimationCoreFreq.Start(); }
            else DT_AnimationCoreFreq.Stop();
        }

        public void Set_CoreRatioText(int index, string text)
        {
            if (index >= 0 && index < list_core.Count)
                list_core[index].coreRatio.Text = text;
        }

        public void SetAll_CoreRatioText_FromTurboRatio(List<int> turboRatio)
        {
            for (int i = 0; i < list_core.Count && i < turboRatio.Count; i++)
                Set_CoreRatioText(i, string.Format("x{0}", turboRatio[i].ToString("0.0")));
        }

        public void SetAll_CoreRatioText_FromTurboRatio(List<float> turboRatio)
        {
            for (int i = 0; i < list_core.Count && i < turboRatio.Count; i++)
                Set_CoreRatioText(i, string.Format("x{0}", turboRatio[i].ToString("0.00")));
        }

        /// <summary>The default: all cores ticked.</summary>
        public void Set_DefaultSelect()
        {
            SetCheckAll_Select(true);
        }

        public void SetCheckAll_Select(bool bSelect)
        {
            bSelectAllChk = bSelect;
            foreach (CPU_Core core in list_core)
                core.SetPressed(bSelect);
        }

        public void Set_ScrollToHorizontalOffset(double offset) { scroll.ScrollToHorizontalOffset(scroll.HorizontalOffset + offset); }
        public void Set_ScrollToHorizontaltoHome() { scroll.ScrollToHome(); }
        public bool Get_ScrollToHorizontalHead() { return scroll.HorizontalOffset <= 0; }
        public bool Get_ScrollToHorizontalEnd() { return scroll.HorizontalOffset >= scroll.ScrollableWidth; }

        /// <summary>Shows every core at once (the panel widens) or the scrolled window of cores.</summary>
        public void Set_ShowAll_Width(bool bShowAll)
        {
            scroll.Width = bShowAll ? CoreWidth * list_core.Count : Width;
            if (bShowAll) Width = scroll.Width;
        }
    }
}
