/*
 * Loads the application's shared, ComboBox and TextBox resource dictionaries from relative XAML
 * paths and merges them into the application-wide resources, reporting success as a bool instead
 * of throwing.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace CommandCenter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        internal static bool bCheckAgain = false;

        private bool Load_ResourceDictionary()
        {
            try
            {
                // All three dictionaries are loaded before any is merged, so a load failure leaves
                // the application resources unchanged.
                System.Windows.ResourceDictionary ShareRC = (System.Windows.ResourceDictionary)Application.LoadComponent(new Uri("Resources\\ShareRC.xaml", UriKind.Relative));

                System.Windows.ResourceDictionary CobmoBoxRC = (System.Windows.ResourceDictionary)Application.LoadComponent(new Uri("Resources\\ComboBox.xaml", UriKind.Relative));
                System.Windows.ResourceDictionary TextBoxRC = (System.Windows.ResourceDictionary)Application.LoadComponent(new Uri("Resources\\TextBox.xaml", UriKind.Relative));

                // 공용 원본을 상속시킨다
                Application.Current.Resources.MergedDictionaries.Add(ShareRC);

                // 개체별로 성질을 부여한다
                // . 원본의 상속관계가 다르면 유지됨
                Application.Current.Resources.MergedDictionaries.Add(CobmoBoxRC);
                // Added after ShareRC because WPF searches merged dictionaries from last to first,
                // so keys defined here override same-named keys in the shared dictionary.
                Application.Current.Resources.MergedDictionaries.Add(TextBoxRC);


                return true;
            }
            catch (ArgumentNullException ex)
            {
                return false;
            }
            catch (ArgumentException ex)
            {
                return false;
            }
            catch (FormatException ex)
            {
                return false;
            }
            catch (NullReferenceException ex)
            {
                return false;
            }
            catch (Exception ex)
            {
                // Every failure, whichever catch handles it, yields false, so the caller cannot
                // tell which exception occurred.
                return false;
            }
        }
    }
}
