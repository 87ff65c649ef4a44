/*
 * Picks a UI string set from the installed UI culture, installs it as application resources, then
 * reads strings back by key. LoadLanguage must run before sLangGetString, because lookups only see
 * keys merged into Application.Current.Resources. sGetsLangID derives the same hex code but checks
 * the disk instead.
 */
using System;
using System.Windows;
using System.Globalization;
using System.IO;

namespace CommandCenter
{
    class Class_Lang : System.IDisposable
    {
        private bool isDisposed = false;
        public Class_Lang()
        {
        }
        ~Class_Lang()
        {
            Dispose(true);
        }
        protected virtual void Dispose(bool Diposing)
        {
            if (!isDisposed)
            {
                if (Diposing)
                {
                }
                isDisposed = true;
            }
        }
        void System.IDisposable.Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        public void LoadLanguage()
        {
            ResourceDictionary dd = null;
            try
            {
                // The LCID is formatted as uppercase hex, so LCID 1033 gives res409.xaml; any
                // exception while loading falls back to res409.xaml.
                dd = Application.LoadComponent(new Uri(@"" + @"Lang\" + string.Format("res{0:X}.xaml", CultureInfo.InstalledUICulture.LCID),
                    UriKind.Relative)) as ResourceDictionary;
            }
            catch (System.Exception )
            {
                dd = Application.LoadComponent(new Uri(@"" + @"Lang\" + "res409.xaml", UriKind.Relative)) 
                    as ResourceDictionary;
            }
            if (dd != null)
            {
                // Clearing first leaves the new dictionary as the only merged one, so keys from an
                // earlier load do not linger.
                if (Application.Current.Resources.MergedDictionaries.Count > 0)
                {
                    Application.Current.Resources.MergedDictionaries.Clear();
                }
                Application.Current.Resources.MergedDictionaries.Add(dd);
            }
            else
            {
            }
         }

        public string sGetsLangID()
        {
            string str_lang = null;
            str_lang = string.Format("{0:X}", CultureInfo.InstalledUICulture.LCID);

            // The relative path makes this check depend on the process's current directory.
            if (!File.Exists(@"Lang\" + "res" + str_lang + ".xaml"))
                str_lang = "409";

            return str_lang;
        }

        public string sLangGetString(string sIDString)
        {
            object value = null;
            try
            {
                // A missing key throws here; the empty catch turns that into an empty-string
                // result.
                value = Application.Current.FindResource(sIDString);
            }
            catch { }
            if (value != null)
                return value.ToString();
            else
                return "";
        }
    }
}
