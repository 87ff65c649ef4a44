/*
 * A Blazor component, with its render tree built by hand, that lets the user pick an internal or
 * external genlock source and a framerate family, and shows the external lock status. The device's
 * reported state flows from informationObserver through GetGenlockState into GenlockMode. The
 * GenlockMode setter then pushes the flag to pipelineService. The user's selections take the same
 * path through the onchange binders. The observer's GenlockInformationChanged event is subscribed
 * in OnInitializedAsync and removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

namespace CommandCenter.Pages;

public class DecoderGenlockComponent:ComponentBase, IDisposable
{
    [Inject] private IStringLocalizer<Pages.Output> localizer { get; set; }
    [Inject] private IInformationObserver informationObserver { get; set; }
    [Inject] private IPipelineService pipelineService { get; set; }

    /// <summary>
    /// Local copy of the selected source. It starts false, so the view reads "Internal" until the
    /// first sync from the observer.
    /// </summary>
    private bool isGenlockExternal = false;

    /// <summary>
    /// Maps between the select's option strings and the flag. Any string other than "External" or
    /// "Internal" leaves the flag as it was, but the setter still writes the flag to
    /// pipelineService on every set.
    /// </summary>
    private string GenlockMode
    {
        get 
            => isGenlockExternal ? "External" : "Internal";
        set
        {
            if (value == "External")
            {
                isGenlockExternal = true;
            }
            else if (value == "Internal")
            {
                isGenlockExternal = false;
            }

            pipelineService.IsGenlockExternal = isGenlockExternal;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "p-2 mt-2 mb-2 shadow border border-2 rounded-3");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "mb-3 mt-1");
        builder.OpenElement(4, "label");
        builder.AddAttribute(5, "for", "GenlockSourceSelector");
        builder.AddAttribute(6, "class", "form-label");
        builder.AddContent(7, localizer["GenlockSource"]);
        builder.CloseElement();

        // If using an external genlock reference (1 (GenLockIn1), 2 (GenlockIn2), 3 (Reference In))
        if (informationObserver.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && (informationObserver.PinIndex == PinIndex.PinSetupTwoTwo || informationObserver.PinIndex == PinIndex.PinSetupThreeOne || informationObserver.PinIndex == PinIndex.PinSetupThreeOneGenlockIn))
        {
            // For the MonarchEdgeEncoder10Bit subsystem with these pin setups, the select lists
            // only the Internal option.
            builder.OpenElement(8, "select");
            builder.AddAttribute(9, "name", "GenlockSource");
            builder.AddAttribute(10, "class", "form-select");
            builder.AddAttribute(11, "id", "GenlockSourceSelector");
            builder.AddAttribute(12, "value", BindConverter.FormatValue(GenlockMode));
            // The binder sends the chosen option string through the GenlockMode setter, so a user
            // choice reaches pipelineService.IsGenlockExternal at once. SetUpdatesAttributeName
            // tells the renderer that the browser changes "value" itself.
            builder.AddAttribute(13, "onchange", EventCallback.Factory.CreateBinder(this, value => GenlockMode = value, GenlockMode));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(14, "option");
            builder.AddAttribute(15, "value", "Internal");
            builder.AddContent(16, localizer["GenlockInternal"]);
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(17, "select");
            builder.AddAttribute(18, "name", "GenlockSource");
            builder.AddAttribute(19, "class", "form-select");
            builder.AddAttribute(20, "id", "GenlockSourceSelector");
            builder.AddAttribute(21, "value", BindConverter.FormatValue(GenlockMode));
            builder.AddAttribute(22, "onchange", EventCallback.Factory.CreateBinder(this, value => GenlockMode = value, GenlockMode));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(23, "option");
            builder.AddAttribute(24, "value", "Internal");
            builder.AddContent(25, localizer["GenlockInternal"]);
            builder.CloseElement();
            builder.OpenElement(27, "option");
            builder.AddAttribute(28, "value", "External");
            builder.AddContent(29, localizer["GenlockExternal"]);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "mb-1");
        builder.OpenElement(33, "label");
        builder.AddAttribute(34, "for", "GenlockFamilySelector");
        builder.AddAttribute(35, "class", "form-label");
        builder.AddContent(36, localizer["GenlockFamily"]);
        builder.CloseElement();
        builder.OpenElement(38, "select");
        builder.AddAttribute(39, "name", "GenlockFamily");
        builder.AddAttribute(40, "class", "form-select");
        builder.AddAttribute(41, "id", "GenlockFamilySelector");
        // The family select is disabled while pipelineService.IsGenlockExternal is true. The
        // GenlockMode setter keeps that flag equal to isGenlockExternal.
        builder.AddAttribute(42, "disabled", pipelineService.IsGenlockExternal);
        builder.AddAttribute(43, "value", BindConverter.FormatValue(pipelineService.SelectedFramerateFamily));
        builder.AddAttribute(44, "onchange", EventCallback.Factory.CreateBinder(this, value => pipelineService.SelectedFramerateFamily = value, pipelineService.SelectedFramerateFamily));
        builder.SetUpdatesAttributeName("value");
        // Each family string becomes both the value and the text of an option. Sequence numbers 45
        // to 47 repeat on every pass, which the renderer accepts inside a loop.
        foreach (string family in pipelineService.AvailableGenlockFamilies)
        {
            builder.OpenElement(45, "option");
            builder.AddAttribute(46, "value", family);
            builder.AddContent(47, family);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // Lock status is shown only when the local selection and the device's report both say
        // external.
        if (isGenlockExternal && informationObserver.Information.GenlockIsExternal)
        {
            builder.OpenElement(48, "div");
            if (informationObserver.Information.GenlockIsLocked)
            {
                builder.AddContent(49, localizer["GenlockLocked"]);
            }
            else
            {
                builder.AddContent(50, localizer["GenlockUnlocked"]);
            }
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        informationObserver.GenlockInformationChanged += UpdateInformation;
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Re-reads the device state each time parameters are set, after the base call.
        GetGenlockState();
    }

    /// <summary>
    /// Raised by the observer, possibly off the renderer's thread. InvokeAsync moves
    /// StateHasChanged onto the component's dispatcher.
    /// </summary>
    private async void UpdateInformation(Information info)
    {
        GetGenlockState();
        await InvokeAsync(() => StateHasChanged());
    }

    public void Dispose()
    {
        // Removes the handler, so the observer no longer calls into the disposed component.
        informationObserver.GenlockInformationChanged -= UpdateInformation;
    }

    /// <summary>
    /// Copies the device's reported source into GenlockMode. Because that setter writes to
    /// pipelineService, each refresh also resets pipelineService.IsGenlockExternal to the device's
    /// value. For example, a pending user choice of External is replaced by Internal if the next
    /// report says internal.
    /// </summary>
    private void GetGenlockState()
    {
        if (informationObserver.Information.GenlockIsExternal)
        {
            GenlockMode = "External";
        }
        else
        {
            GenlockMode = "Internal";
        }
    }
}
