/*
 * Declares PropertyChanged and Dispose without deriving from INotifyPropertyChanged or
 * IDisposable.
 */
using System.ComponentModel;

namespace CommandCenter.ViewModels
{
    public interface IBaseViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose();
    }
}
