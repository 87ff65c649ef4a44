/*
 * Loads the localized WPF string dictionary that matches the installed UI culture, falling back to
 * res409, and makes it the application's only merged resource dictionary. sGetsLangID picks the
 * same identifier by checking for the file on disk, and sLangGetString looks keys up in
 * application resources.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;

namespace CommandCenter
{
	class Class_Lang : IDisposable
	{
		bool isDisposed = false;

		public Class_Lang()
		{
		}

		~Class_Lang()
		{
			Dispose(false);
		}

		protected virtual void Dispose(bool Diposing)
		{
			if (!this.isDisposed)
			{
				if (Diposing)
				{
				}
				this.isDisposed = true;
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		// ################################################################################################################
		public void LoadLanguage()
		{
			ResourceDictionary dict = null;
			try
			{
				// The LCID is formatted as unpadded hexadecimal, so LCID 1049 gives "res419.xaml".
				dict = Application.LoadComponent(new Uri("Lang\\" + String.Format("res{0:X}", CultureInfo.InstalledUICulture.LCID) + ".xaml", UriKind.Relative)) as ResourceDictionary;
			}
			catch (Exception)
			{
				dict = Application.LoadComponent(new Uri("Lang\\res409.xaml", UriKind.Relative)) as ResourceDictionary;
			}
			if (dict != null)
			{
				if (Application.Current.Resources.MergedDictionaries.Count > 0)
				{
					// Clearing removes every merged dictionary, not only a previous language.
					Application.Current.Resources.MergedDictionaries.Clear();
				}
				Application.Current.Resources.MergedDictionaries.Add(dict);
			}
			else
			{
			}
		}
		// ################################################################################################################
		public string sGetsLangID()
		{
			string LangID = null;

			LangID = String.Format("{0:X}", CultureInfo.InstalledUICulture.LCID);
			// This checks a file relative to the current directory, while LoadLanguage resolves a
			// packaged component.
			if (!File.Exists("Lang\\res" + LangID + ".xaml")) LangID = "409";

			return LangID;
		}
		// ################################################################################################################
		/*
		 * Возвращает строку идентификатора
		 */
		// ################################################################################################################
		public string sLangGetString(string sIDString)
		{
			object objStr = null;

			try
			{
				// FindResource throws for an absent key, so missing keys return an empty string.
				objStr = Application.Current.FindResource(sIDString);
			}
			catch
			{
			}

			if (objStr != null) return objStr.ToString(); else return "";
		} // sIDString
	} // class
} // namespace
