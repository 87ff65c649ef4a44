// SaveWindow: asks for the name under which a page's settings go to the cloud-sync folder.
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter
{
    public class SaveWindow : Window
    {
        private readonly TextBox name = new TextBox { Margin = new Thickness(10) };
        private bool bOK;

        public SaveWindow()
        {
            Title = "Save as";
            Width = 300;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            StackPanel panel = new StackPanel();
            panel.Children.Add(new Label { Content = "File name:", Margin = new Thickness(10, 10, 10, 0) });
            panel.Children.Add(name);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(10) };
            Button ok = new Button { Content = "OK", Width = 70, IsDefault = true, Margin = new Thickness(0, 0, 6, 0) };
            Button cancel = new Button { Content = "Cancel", Width = 70, IsCancel = true };
            ok.Click += (s, e) => { bOK = name.Text.Trim().Length > 0; Close(); };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            panel.Children.Add(buttons);
            Content = panel;
        }

        /// <summary>True when a name was given and OK pressed.</summary>
        public bool ReturnValue() { return bOK; }

        /// <summary>The name, without extension.</summary>
        public string ReturnFileName() { return System.IO.Path.GetFileNameWithoutExtension(name.Text.Trim()); }
    }
}
