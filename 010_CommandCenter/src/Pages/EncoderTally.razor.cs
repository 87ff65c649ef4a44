/*
 * Blazor component code that lets the user switch an encoder tally into or out of live mode and
 * pair or unpair it. Each action goes to an injected view model, and failures are shown in a
 * result modal. On initialization the component subscribes to the view model's PropertyChanged.
 * Each change recomputes whether pairing controls are disabled and then re-renders. While a pair
 * or unpair request runs, a spinner flag replaces the button label and keeps pairing disabled.
 */
using System.Threading.Tasks;
using CommandCenter.ViewModels;
using CommandCenter.Data;
using CommandCenter.Shared;
using Microsoft.AspNetCore.Components;
using System;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
  public partial class EncoderTally : ComponentBase, IDisposable
  { 
    private bool SpinnerVisibility;

    [Inject]
    IEncoderTallyViewModel tallyViewModel { get; set; }
    [Inject]
    IStringLocalizer<TallyTalkback> localizer { get; set; }

    string DisablePairing = string.Empty;
    string pairingString = string.Empty;
    string SpinnerMargin = "0px;";

    ResultModal resultModal { get; set; }

    TallyMode CurrentTallyMode
    {
      get => tallyViewModel.SelectedTallyMode;
      set => tallyViewModel.SelectedTallyMode = value;
    }

    string PairingString
    {
      get
      {
        // While the spinner is visible, the label comes from the text stored by
        // ShowPairingSpinner. Otherwise it follows the view model's paired state.
        if (SpinnerVisibility)
          return localizer[pairingString];
        if (tallyViewModel.IsPaired)
          return localizer["Unpair"];
        return localizer["Pair"];
      }
      set => pairingString = value;
    }

    protected override async Task OnInitializedAsync()
    {
      tallyViewModel.PropertyChanged += OnPropertyChangedHandler;
      await base.OnInitializedAsync(); 
    }
    protected override async Task OnParametersSetAsync()
    {
      await base.OnParametersSetAsync();
      CurrentTallyMode = tallyViewModel.SelectedTallyMode;

      if (CurrentTallyMode == TallyMode.Live)
      {
        DisablePairing = "disabled";
      }
      else
      {
        DisablePairing = string.Empty;
      }
    }
    async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e) 
    {
      if(tallyViewModel != null)
      {
        CurrentTallyMode = tallyViewModel.SelectedTallyMode;
        // Pairing is blocked both in Live mode and during a running pair or unpair request. So in
        // Live mode it stays "disabled" even after the spinner hides.
        if (CurrentTallyMode == TallyMode.Live || SpinnerVisibility)
        {
          DisablePairing = "disabled";
        }
        else
        {
          DisablePairing = string.Empty;
        }
      }
      // InvokeAsync runs the re-render on the component's dispatcher, since PropertyChanged may be
      // raised outside it.
      await InvokeAsync(() => StateHasChanged());
    }

    public void Dispose() 
    {
      // Unsubscribing before disposing keeps the handler from running against a disposed view
      // model.
      tallyViewModel.PropertyChanged -= OnPropertyChangedHandler;
      tallyViewModel.Dispose();
      tallyViewModel = null;
    }

    async Task EnableLiveMode()
    {
      var result = await tallyViewModel.EnableLiveMode();
      if (!result.IsSuccess)
        await resultModal.Open(result.Details);
      else
        DisablePairing = "disabled";
    }

    async Task DisableLiveMode()
    {
      var result = await tallyViewModel.DisableLiveMode();
      if (!result.IsSuccess)
        await resultModal.Open(result.Details);
      else
        DisablePairing = string.Empty;
    }

    async Task RegisterTally()
    {
      ShowPairingSpinner("Pairing");     
      var result = await tallyViewModel.RegisterTally();
      if (!result.IsSuccess)
      {
        await resultModal.Open(localizer["ParingFail"]);
      }

      // The spinner is hidden whether or not pairing succeeded, so the button becomes usable again
      // after a failure.
      HidePairingSpinner();
    }

    async Task UnregisterTally()
    {
      ShowPairingSpinner("Unpairing");
      var result = await tallyViewModel.UnregisterTally();
      if (!result.IsSuccess)
      {
        await resultModal.Open(localizer["ParingFail"]);
      }
      HidePairingSpinner();
    }

    void ShowPairingSpinner(string pairingString)
    {
      SpinnerVisibility = true;
      SpinnerMargin = "10px;";
      PairingString = localizer[pairingString];
      DisablePairing = "disabled";
      // The handler is called directly to recompute DisablePairing from the spinner flag and
      // request a re-render.
      OnPropertyChangedHandler(this, new System.ComponentModel.PropertyChangedEventArgs("Spinner"));
    }

    void HidePairingSpinner()
    {
      SpinnerMargin = "0px;";
      SpinnerVisibility = false;
      DisablePairing = string.Empty;
      OnPropertyChangedHandler(this, new System.ComponentModel.PropertyChangedEventArgs("Spinner"));
    }
  }
}
