using System.ComponentModel;
using System.Runtime.CompilerServices;
using CommandCenter.Services;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Represents a class that provides change notifications.
    /// </summary>
    public abstract class BaseViewModel :
        INotifyPropertyChanged,
        IDisposable
    {
        #region Events

        /// <summary>
        /// Occurs when the value of a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Get inheriting ViewModel type based on module.
        /// </summary>
        /// <param name="module"> Module.</param>
        public static Type? GetViewModelTypeBaseOnModule(IModule module)
        {
            // Maps a module to the view model type that edits it. Any other module type,
            // AudioCapture included, yields null.
            if (module is QUALETRO.Types.VideoCapture)
            {
                return typeof(CaptureViewModel);
            }

            if (module is LocalVideoOut)
            {
                return typeof(OutputViewModel);
            }

            if (module is AnalogAudioCapture)
            {
                return typeof(AnalogAudioCaptureViewModel);
            }

            if (module is AnalogAudioOutput)
            {
                return typeof(HeadphoneViewModel);
            }

            return null;
        }

        public BaseViewModel(ISettingsObserver settingsObserver)
        {
            this.SettingsObserver = settingsObserver;
            // Subscribes for the lifetime of the view model. Overrides of Dispose must call
            // base.Dispose so the observer drops this handler.
            this.SettingsObserver.WorkingCopySettingsChanged += WorkingCopySettingsChanged;
        }

        /// <summary>
        /// Clear Invalid State
        /// </summary>
        public void ClearInvalidSettings()
        {
            this.SettingsObserver.UpdateHasInvalidSettings(this, false);
        }

        #endregion

        #region Properties

        protected ISettingsObserver SettingsObserver { get; private set; }

        protected Settings Settings { get; set; }
        #endregion

        #region Methods

        public virtual void Dispose()
        {
            this.SettingsObserver.WorkingCopySettingsChanged -= WorkingCopySettingsChanged;
            // Removes this view model from the observer's list of view models with invalid
            // settings.
            this.SettingsObserver.DisposedVMToRemoveFromInvalidList(this);
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.</summary>
        /// <param name="propertyName">The name of the property changing.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // Every property change, including display-only ones like signal state, tells the
            // settings observer that settings changed. This happens before PropertyChanged is
            // raised.
            this.SettingsObserver?.SettingsChanged();
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the backing field with the given value and raises the <see cref="PropertyChanged"/> event if the values are different.
        /// </summary>
        /// <typeparam name="T">The type of the field and value.</typeparam>
        /// <param name="backingFiled">A reference to the backing field.</param>
        /// <param name="value">The new value to associate with the backing field.</param>
        /// <param name="propertyName">The optional name associated with the property.</param>
        /// <returns>true if the value of <paramref name="backingFiled"/> changed; otherwise false.</returns>
        protected bool SetValue<T>(ref T backingFiled, T value, [CallerMemberName] string? propertyName = null)
        {
            // For double, Equals treats NaN as equal to NaN, so assigning NaN again raises no
            // notification.
            if (EqualityComparer<T>.Default.Equals(backingFiled, value))
            {
                return false;
            }

            backingFiled = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Update HasInvalidSettings properties.
        /// </summary>
        /// <param name="hasInvalidSettings">Flag indicating if viewModel has invalid settings.</param>
        protected void UpdateHasInvalidSettings(bool hasInvalidSettings = false)
        {
            this.SettingsObserver.UpdateHasInvalidSettings(this, hasInvalidSettings);
        }

        /// <summary>
        /// Notifies the ViewModel that the working copy of settings have changed
        /// </summary>
        /// <param name="settings">The new working copy of the settings</param>
        protected virtual void WorkingCopySettingsChanged(Settings settings)
        {
            // Each working-copy change replaces the settings held here.
            Settings = settings;
            // The event name is this method's name, not a property name. It also marks the
            // settings as changed.
            this.OnPropertyChanged(nameof(WorkingCopySettingsChanged));
        }
        #endregion
    }
}
