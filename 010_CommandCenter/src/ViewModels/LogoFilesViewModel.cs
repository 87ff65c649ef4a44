/*
 * Keeps a sorted view of the logo files known to the pipeline service and stages one new logo for
 * upload. It checks the new logo's name and size, and sends adds and removals to the device
 * service. Add and delete never edit logoList here. The set is rebuilt, and LogoList raised, only
 * when the pipeline service fires LogoInformationChanged, which is subscribed in the constructor
 * and released in Dispose.
 */
using CommandCenter.Data;
using CommandCenter.Services;

using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Model used as the view model for working with elements in NetHDTools' logo list.
    /// </summary>
    public class LogoFilesViewModel : BaseViewModel, IDisposable, ILogoFilesViewModel
    {
        /// <summary>
        /// Compared against LogoFile.FileSize: a value of 512001 is flagged, and exactly 512000
        /// passes.
        /// </summary>
        private const long MaxFileSize = 512_000;

        private SortedSet<LogoFile> logoList;
        private LogoFile newLogo;
        private InvalidPropertyForLogoFile invalidProperties;

        private readonly IDeviceService deviceService;
        private readonly IPipelineService pipelineService;

        public LogoFilesViewModel(IDeviceService deviceService, IPipelineService pipelineService, ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {
            this.deviceService = deviceService;
            this.pipelineService = pipelineService;

            // SortedSet orders by CompareLogo, and Add drops any logo the comparer rates equal to
            // one already present.
            logoList = new SortedSet<LogoFile>(new CompareLogo());
            foreach (LogoFile logo in pipelineService.LogoFiles)
                logoList.Add(logo);

            this.pipelineService.LogoInformationChanged += LogoInformationChangedHandler;
        }

        public SortedSet<LogoFile> LogoList
        {
            get { return logoList; }
        }

        public LogoFile NewLogoFile
        {
            // Created lazily as a blank logo with size 0, and recreated after each AddNewLogoFile.
            get 
            {
                if(newLogo == null)
                    newLogo = new LogoFile(string.Empty, string.Empty, 0);

                return newLogo;
            }
        }

        public void UpdateHasInvalidSettings()
        {
            InvalidPropertyForLogoFile invalidProperties = InvalidPropertyForLogoFile.None;
            // A size of 0 means no file has been picked yet, so the blank staged logo reports no
            // errors. Both checks can set their flags at the same time.
            if (newLogo != null && newLogo.FileSize != 0)
            {
                // Duplicate names are found with ordinal string equality, so names differing only
                // by case are not duplicates.
                if (logoList.Any(logo => logo.LogoName == newLogo.LogoName))
                    invalidProperties |= InvalidPropertyForLogoFile.LogoFile_AlreadyExists;
                if (newLogo.FileSize > MaxFileSize)
                    invalidProperties |= InvalidPropertyForLogoFile.LogoFile_SizeTooBig;
            }
            InvalidProperties = invalidProperties;
        }

        public InvalidPropertyForLogoFile InvalidProperties
        {
            get { return invalidProperties; }
            set { SetValue(ref invalidProperties, value, nameof(InvalidProperties)); }
        }

        public void AddNewLogoFile()
        {
            deviceService.AddNewLogo(newLogo);
            // Clearing the staged logo and raising NewLogoFile makes bindings read a fresh blank
            // logo.
            newLogo = null;
            OnPropertyChanged(nameof(NewLogoFile));
        }

        public void DeleteLogoFile(IEnumerable<LogoFile> logoNames)
        {
            foreach (LogoFile logoFile in logoNames)
            {
                deviceService.RemoveLogo(logoFile);
            }

            OnPropertyChanged("DeleteLogo");
        }

        public override void Dispose()
        {
            pipelineService.LogoInformationChanged -= LogoInformationChangedHandler;
            base.Dispose();
        }

        public void ResetLogoFilesList()
        {
            // Clears every delete mark on the current set, such as after a cancelled deletion.
            foreach (LogoFile logoFile in LogoList)
            {
                logoFile.WillBeDeleted = false;
            }
        }

        #region Private Methods

        private void LogoInformationChangedHandler()
        {
            // A new set instance replaces the old one, so views must re-read LogoList after the
            // notification.
            logoList = new SortedSet<LogoFile>(new CompareLogo());
            foreach (LogoFile logo in pipelineService.LogoFiles)
                logoList.Add(logo);
            OnPropertyChanged("LogoList");
        }

        #endregion
    }
}
