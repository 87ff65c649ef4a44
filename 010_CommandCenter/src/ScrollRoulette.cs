// ScrollRoulette: the value wheel of the DRAM and GPU pages. It shows the entry before, at and after
// the selected index of its list; the wheel, a drag or the arrow keys move the selection. Like
// AddMinusControl it works on list indexes: GetValue hands back the selected text and its index.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CommandCenter.MB;

namespace CommandCenter
{
    public class ScrollRoulette : UserControl
    {
        private readonly List<string> csItem = new List<string>();
        private readonly TextBlock t_prev = new TextBlock();
        private readonly TextBlock t_now = new TextBlock();
        private readonly TextBlock t_next = new TextBlock();
        private readonly Mainboard sMB;
        private int Value;
        private bool bMove;
        private double dragStartY;
        private bool bDrag;

        public ScrollRoulette(List<string> _csItem, int _index, Mainboard _MB)
        {
            csItem.AddRange(_csItem);
            sMB = _MB;
            StackPanel panel = new StackPanel();
            foreach (TextBlock t in new[] { t_prev, t_now, t_next })
            {
                t.HorizontalAlignment = HorizontalAlignment.Center;
                t.Foreground = Brushes.Gray;
                t.FontSize = 14;
                panel.Children.Add(t);
            }
            t_now.Foreground = Brushes.White;
            t_now.FontSize = 20;
            Content = panel;
            Focusable = true;
            MouseWheel += (s, e) => { if (IsEnabled) Step(e.Delta > 0 ? 1 : -1); };
            MouseLeftButtonDown += (s, e) => { bDrag = true; dragStartY = e.GetPosition(this).Y; CaptureMouse(); };
            MouseLeftButtonUp += (s, e) => { bDrag = false; ReleaseMouseCapture(); };
            MouseMove += (s, e) =>
            {
                if (!bDrag || !IsEnabled) return;
                double dy = e.GetPosition(this).Y - dragStartY;
                if (Math.Abs(dy) >= 10) { Step(dy < 0 ? 1 : -1); dragStartY = e.GetPosition(this).Y; }
            };
            KeyUp += (s, e) => { if (e.Key == Key.Up) Step(1); else if (e.Key == Key.Down) Step(-1); };
            SetIndexValue(_index);
        }

        /// <summary>Moves the selection by delta entries and marks the wheel as moved.</summary>
        private void Step(int delta)
        {
            int index = Value + delta;
            if (index < 0 || index >= csItem.Count) return;
            SetIndexValue(index);
            bMove = true;
        }

        /// <summary>Selects the entry at index; an index outside the list is ignored.</summary>
        public void SetIndexValue(int index)
        {
            if (index < 0) index = 0;
            if (index >= csItem.Count) return;
            Value = index;
            t_prev.Text = index > 0 ? csItem[index - 1] : "";
            t_now.Text = csItem[index];
            t_next.Text = index + 1 < csItem.Count ? csItem[index + 1] : "";
        }

        /// <summary>Selects the numeric entry nearest to value (entries that are no number, such as Auto, are skipped).</summary>
        public void SettingValue(double value)
        {
            int best = -1;
            double bestDiff = double.MaxValue;
            for (int i = 0; i < csItem.Count; i++)
            {
                double d;
                if (!double.TryParse(csItem[i], NumberStyles.Float, CultureInfo.CurrentCulture, out d)) continue;
                if (Math.Abs(d - value) < bestDiff) { bestDiff = Math.Abs(d - value); best = i; }
            }
            if (best >= 0) SetIndexValue(best);
        }

        /// <summary>Returns the selected text and writes its index into _index.</summary>
        public string GetValue(ref int _index)
        {
            _index = Value;
            return csItem.Count == 0 ? "" : csItem[Value];
        }

        /// <summary>The first numeric entry.</summary>
        public string GetMinValue()
        {
            foreach (string s in csItem) { double d; if (double.TryParse(s, out d)) return s; }
            return "0";
        }

        /// <summary>The last numeric entry.</summary>
        public string GetMaxValue()
        {
            for (int i = csItem.Count - 1; i >= 0; i--) { double d; if (double.TryParse(csItem[i], out d)) return csItem[i]; }
            return "0";
        }

        /// <summary>True once the user moved the wheel since the last setbMove(false).</summary>
        public bool getbMove() { return bMove; }
        public void setbMove(bool _bMove) { bMove = _bMove; }
    }
}
