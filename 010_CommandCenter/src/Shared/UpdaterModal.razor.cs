/*
 * Drives a modal that shows update progress: Open and Close toggle the display, CSS class and
 * backdrop fields the markup binds to, and UpdateStatus copies stage and percent values from a
 * status event before re-rendering.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using CommandCenter.Services;

namespace CommandCenter.Shared;

public partial class UpdaterModal : ComponentBase
{
    [Inject] IUpdaterService updaterService { get; set; }
    [Inject] IDeviceService deviceService { get; set; }
    [Inject] LocalizationService SharedLocalizer { get; set; }

    public bool isOpened = false;

    private string ModalDisplay = "none;";
    private string ModalClass = "";
    private bool ShowBackdrop = false;

    public string Status { get; set; }
    public int CurrentStage { get; set; }
    public int TotalStages { get; set; }
    public string CurrentStageType { get; set; }
    public int PercentComplete { get; set; }

    protected override async Task OnInitializedAsync()
    {        
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Wraps StateHasChanged in InvokeAsync so the re-render runs on the component's dispatcher;
    /// being async void, Open and Close return without waiting for it.
    /// </summary>
    private async void OnPropertyChanged()
    {
        await InvokeAsync(() =>
        {
            StateHasChanged();
        });
    }
    public async Task Open()
    {
        ModalDisplay = "block;";
        // The pause lets the element become displayed before the show class and backdrop are
        // applied.
        await Task.Delay(250);
        ModalClass = "show";
        ShowBackdrop = true;
        isOpened = true;
        OnPropertyChanged();
    }

    public async Task Close()
    {
        ModalDisplay = "none";
        await Task.Delay(250);
        ModalClass = "";
        ShowBackdrop = false;
        isOpened = false;
        OnPropertyChanged();
    }

    /// <summary>
    /// Each call overwrites all five progress properties, so the latest event wins.
    /// </summary>
    public void UpdateStatus(CommandCenter.Data.ProviderUpdateStatusResponseEventArgs args)
    { 
        //invoke StateHasChanged
        Status = args.Status;
        CurrentStage = args.CurrentStage;
        TotalStages = args.TotalStages;
        CurrentStageType = args.CurrentStageType;
        PercentComplete = args.PercentComplete;
        StateHasChanged();
    }
}
