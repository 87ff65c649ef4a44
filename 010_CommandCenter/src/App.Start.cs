// App's start: the language strings and the shared dictionaries are loaded before the start window
// (StartupUri, MainWindow) is made, in this order because LoadLanguage replaces the merged dictionaries.
using System.Windows;

namespace CommandCenter
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            using (Class_Lang lang = new Class_Lang())
                lang.LoadLanguage();
            if (!Load_ResourceDictionary())
                Class_LogMessage.WriteLog("Shared resource dictionaries could not be loaded", true);
            base.OnStartup(e);
        }
    }
}
