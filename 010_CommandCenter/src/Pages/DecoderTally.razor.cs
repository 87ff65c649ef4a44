/*
 * Code-behind for a Blazor page that mirrors a decoder tally view model's mode and pairing state
 * into fields the markup reads. It subscribes to the view model's PropertyChanged in
 * OnInitializedAsync. It unsubscribes and disposes the view model in Dispose. Pairing and
 * unpairing wrap the awaited view model call in a spinner that blocks the pairing control. Live
 * mode changes set DisablePairing on success, and any failure opens resultModal.
 */
using CommandCenter.Data;
using CommandCenter.Shared;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using System.ComponentModel;

using Result = QUALETRO.Types.Result;

namespace CommandCenter.Pages
{
    public partial class DecoderTally : IDisposable
    {
        private ResultModal resultModal { get; set; } = default!;
        [Inject] private IDecoderTallyViewModel tallyViewModel { get; set; } = default!;
        [Inject] private IStringLocalizer<TallyTalkback> localizer { get; set; } = default!;
        /// <summary>
        /// Holds either "disabled" or an empty string; it becomes "disabled" while the mode is Live
        /// or a pairing call is running.
        /// </summary>
        private string DisablePairing = string.Empty;
        private string pairingString = string.Empty;

        private TallyMode CurrentTallyMode
        {
            get => tallyViewModel.SelectedTallyMode;
            set => tallyViewModel.SelectedTallyMode = value;
        }
        /// <summary>
        /// While the spinner shows, returns the text stored by ShowPairingSpinner; otherwise
        /// derives the label from IsPaired, so IsPaired true yields the localized "Unpair".
        /// </summary>
        private string PairingString
        {
            get
            {
                if (SpinnerVisibility)
                    return pairingString;

                if (tallyViewModel.IsPaired)
                    return localizer["Unpair"] ?? string.Empty;
                else
                    return localizer["Pair"] ?? string.Empty;
            }
            set => pairingString = value;
        }
        private string SpinnerMargin = "0px;";
        private bool SpinnerVisibility = false;

        protected async override Task OnInitializedAsync()
        {
            tallyViewModel.PropertyChanged += OnPropertyChangedHandler;

            await base.OnInitializedAsync();
        }

        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Reapplies the Live rule on every parameter set, without the spinner check the
            // handler makes.
            CurrentTallyMode = tallyViewModel.SelectedTallyMode;
            if (CurrentTallyMode == TallyMode.Live)
                DisablePairing = "disabled";
            else
                DisablePairing = string.Empty;
        }

        /// <summary>
        /// Runs for view model events and is also called directly by the spinner helpers. Live
        /// always disables pairing; otherwise the field clears only when no spinner shows, so an
        /// in-progress pair or unpair stays disabled.
        /// </summary>
        private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            if (tallyViewModel != null)
            {
                CurrentTallyMode = tallyViewModel.SelectedTallyMode;
                if (CurrentTallyMode == TallyMode.Live)
                    DisablePairing = "disabled";
                else if (!SpinnerVisibility)
                    DisablePairing = string.Empty;
            }

            // InvokeAsync runs the render on the component's dispatcher, since the event may
            // arrive outside it.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            tallyViewModel.PropertyChanged -= OnPropertyChangedHandler;
            tallyViewModel.Dispose();
            // Nulling the field makes the handler's null check skip the mode update for any later
            // call.
            tallyViewModel = null!;
        }

        private async Task RegisterTally()
        {
            // The spinner is shown before the await so the control is disabled during the call,
            // and it is hidden on both success and failure.
            ShowPairingSpinner("Pairing");
            Result result = await tallyViewModel.RegisterTally();
            if (!result.IsSuccess)
            {
                await resultModal.Open(localizer["ParingFail"] ?? string.Empty);
            }
            HidePairingSpinner();
        }

        private async Task EnableLiveMode()
        {
            Result result = await tallyViewModel.EnableLiveMode();
            if (!result.IsSuccess)
            {
                // Live mode failures show the view model's details, while pairing failures show a
                // fixed localized message.
                await resultModal.Open(result.Details);
            }
            else
            {
                DisablePairing = "disabled";
            }
        }

        private async Task DisableLiveMode()
        {
            Result result = await tallyViewModel.DisableLiveMode();
            if (!result.IsSuccess)
            {
                await resultModal.Open(result.Details);
            }
            else
            {
                DisablePairing = string.Empty;
            }
        }

        private async Task UnregisterTally()
        {
            ShowPairingSpinner("Unpairing");
            Result result = await tallyViewModel.UnregisterTally();
            if (!result.IsSuccess)
            {
                await resultModal.Open(localizer["ParingFail"] ?? string.Empty);
            }
            HidePairingSpinner();
        }

        private void ShowPairingSpinner(string pairingString)
        {
            SpinnerVisibility = true;
            SpinnerMargin = "10px;";
            // The argument is a localizer key; the looked-up text is kept in the backing field
            // while the spinner is visible.
            PairingString = localizer[pairingString];
            DisablePairing = "disabled";
            // Re-reads the mode from the view model, which keeps DisablePairing set while the
            // spinner is visible, then requests a render so the spinner appears before the await.
            OnPropertyChangedHandler(this, new PropertyChangedEventArgs("Spinner"));
        }

        private void HidePairingSpinner()
        {
            SpinnerMargin = "0px;";
            SpinnerVisibility = false;
            // Cleared unconditionally; the handler call below sets "disabled" again if the mode is
            // Live.
            DisablePairing = string.Empty;
            OnPropertyChangedHandler(this, new PropertyChangedEventArgs("Spinner"));
        }
    }
}
