/*
 * Builds a tab strip by stacking TagButtons: CPU, DRAM and IGP always, plus a fourth only when the
 * board reports a non-blank value from SystemInfor(77, 0). Each tag's MouseLeftButtonUp goes to
 * its own handler on this class. The starting page is CPU1, applied through SetPress after all
 * tags have been added.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// TagButton_Combine.xaml 的互動邏輯
    /// </summary>
    public partial class TagButton_Combine : UserControl
    {
        public TagButton_Combine(object _main, CommandCenter.MB.Mainboard sMB)
        {
            this.InitializeComponent();
            // The starting page is chosen here but applied only at the end, once the tags exist.
            pagenow = TagPage.CPU1;
            main = _main;
            // Captions for the fixed tags come from localized resource strings, and their style
            // from application resources.
            t1 = new TagButton((string)this.FindResource("m_CPU"));
            t1.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
            t1.MouseLeftButtonUp += new MouseButtonEventHandler(t1_MouseLeftButtonUp);
            // Tags appear in the stack in the order they are added.
            this.stack.Children.Add(t1);


            t2 = new TagButton((string)this.FindResource("m_DRAM"));
            t2.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
            t2.MouseLeftButtonUp += new MouseButtonEventHandler(t2_MouseLeftButtonUp);
            this.stack.Children.Add(t2);
            t3 = new TagButton((string)this.FindResource("m_IGP"));
            t3.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
            t3.MouseLeftButtonUp += new MouseButtonEventHandler(t3_MouseLeftButtonUp);
            this.stack.Children.Add(t3);

            // The fourth tag is added only when this call returns text that is neither null nor
            // whitespace; otherwise this constructor never assigns t4.
            if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(77, 0)))
            {
                // Unlike the fixed tags, its caption comes from
                // MOTHERBOARD_VARIABLE.GameBoost_Name and its style from a separate resource.
                t4 = new TagButton(MOTHERBOARD_VARIABLE.GameBoost_Name);

                t4.SetStyle((Style)this.FindResource("GAMEBOOST_TagBtn_Title"));
                t4.MouseLeftButtonUp += new MouseButtonEventHandler(t4_MouseLeftButtonUp);
                this.stack.Children.Add(t4);
            }




            // Runs last so the starting selection is drawn on tags that are already in the stack.
            this.SetPress(pagenow);
        }
    }
}
