// Left out of the build: the control is built from src/Built/AddWarnLowControl.cs as a partial class of Toolkit/AddWarnLowControl.xaml; the element fields, _contentLoaded, InitializeComponent and Connect left here stand in the code the markup compiler makes from that XAML.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CommandCenter.MB;

namespace CommandCenter
{
    public class AddWarnLowControl : UserControl, System.Windows.Markup.IComponentConnector
    {
        #region Internal Properties
        internal Image tick;
        internal TextBlock t_item;
        internal Image key;
        internal TextBox text_key;
        internal TextBlock text;
        #endregion
        private bool _contentLoaded;

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded) { return; }
            _contentLoaded = true;

            System.Uri resourceLocater = new System.Uri("/CommandCenter;component/toolkit/addwarnlowcontrol.xaml", System.UriKind.Relative);
            #line 1 "..\..\Toolkit\AddWarnLowControl.xaml"

            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {

            switch (connectionId)
            {
                case 1:
                    this.tick = ((System.Windows.Controls.Image)(target));
                    #line 10 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.tick.MouseLeave += new System.Windows.Input.MouseEventHandler(this.tick_MouseLeave);
                    #line default
                    #line hidden

                    #line 11 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.tick.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.tick_MouseDown);
                    #line default
                    #line hidden

                    #line 13 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.tick.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.tick_MouseUp);
                    #line default
                    #line hidden

                    #line 14 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.tick.MouseEnter += new System.Windows.Input.MouseEventHandler(this.tick_MouseEnter);
                    #line default
                    #line hidden
                    break;
                case 2:
                    this.t_item = ((System.Windows.Controls.TextBlock)(target));
                    break;
                case 3:
                    this.key = ((System.Windows.Controls.Image)(target));
                    break;
                case 4:
                    this.text_key = ((System.Windows.Controls.TextBox)(target));

                    #line 21 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.text_key.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.text_key_PreviewTextInput);
                    #line default
                    #line hidden

                    #line 21 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.text_key.IsMouseCapturedChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.text_key_IsMouseCapturedChanged);
                    #line default
                    #line hidden

                    #line 23 "..\..\Toolkit\AddWarnLowControl.xaml"
                    this.text_key.KeyUp += new System.Windows.Input.KeyEventHandler(this.text_key_KeyUp);
                    #line default
                    #line hidden
                    break;
                case 5:
                    this.text = ((System.Windows.Controls.TextBlock)(target));
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
