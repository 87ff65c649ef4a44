/*
 * Renders a settings page that saves, renames, deletes, imports, exports and applies named device
 * configurations kept in the injected configuration service. It can also send an IO pin layout to
 * the device. Initialisation fills the service's current configuration, preset and user-defined
 * list. The Bootstrap modals then read and write a few shared fields: selectedConfig (set by every
 * list's change handler), configName and configDescription (the Save and Rename inputs) and the
 * three section checkboxes. Applying a configuration builds a new Settings object from the chosen
 * source and the live settings. It then hands it to the settings observer and rebuilds the view
 * models.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using QUALETRO.Types;
using System.Text.Json;

namespace CommandCenter.Pages
{
    [Authorize]
    [Route("/edge/config")]
    [Route("/{proxyPath}/edge/config")]
    public partial class ConfigurationManager : ComponentBase
    {
        /// <summary>
        /// Route value that is filled when the page is reached through the second route, which has
        /// a leading path segment.
        /// </summary>
        [Parameter]
        public string ProxyPath { get; set; }

        /// <summary>
        /// Every visible string on the page comes from this localizer, keyed by names such as
        /// "Title" or "Import".
        /// </summary>
        [Inject]
        IStringLocalizer<ConfigurationManager> localizer { get; set; }
        [Inject]
        private IJSRuntime JS { get; set; }
        /// <summary>
        /// Used only to clear cached port information before a configuration is applied.
        /// </summary>
        [Inject]
        private IPipelineService pipelineService { get; set; }
        /// <summary>
        /// Supplies PinIndex, the device's current IO pin layout, which sets the IO selector's
        /// starting value.
        /// </summary>
        [Inject]
        private IInformationObserver informationObserver { get; set; }
        /// <summary>
        /// Holds the live device settings. They are the source for Save, the fallback for blank
        /// network fields, and the target when a configuration is applied.
        /// </summary>
        [Inject]
        private ISettingsObserver settingsObserver { get; set; }
        /// <summary>
        /// Provides the subsystem ID, the device default settings and the IO and reset commands.
        /// </summary>
        [Inject]
        private IDeviceService deviceService { get; set; }
        /// <summary>
        /// Owns the user-defined and preset configuration lists, the current configuration,
        /// persistence, import/export and the invalid-property flags this page sets.
        /// </summary>
        [Inject]
        private IConfigurationService<Configuration> configurationService { get; set; }
        /// <summary>
        /// After new settings are applied, its view models are regenerated so other views reflect
        /// them.
        /// </summary>
        [Inject]
        private IViewModelFactory factory { get; set; }

        /// <summary>
        /// Passed to the ApplyModalNetwork component as its Error parameter on every render.
        /// </summary>
        private string Error = "";
        /// <summary>
        /// Passed unchanged to the ApplyModalNetwork component as its MessageString parameter.
        /// </summary>
        private string MessageString = "IOChonfig";

        /// <summary>
        /// Bound to the name inputs of both the Save and Rename modals. SaveConfiguration and
        /// RenameConfiguration read it, then reset it to empty.
        /// </summary>
        private string configName = string.Empty;
        /// <summary>
        /// Bound to the description inputs of both the Save and Rename modals and saved with the
        /// configuration name.
        /// </summary>
        private string configDescription = string.Empty;
        /// <summary>
        /// Name of the configuration the Export, Edit and Select lists act on. The value "Default
        /// configuration" is reserved by the Select modal for the device defaults.
        /// </summary>
        private string selectedConfig = string.Empty;
        /// <summary>
        /// Starts true to match the checkbox's rendered checked state. When false,
        /// SelectConfiguration keeps the current Ethernet interfaces.
        /// </summary>
        private bool isNetworkChecked = true;
        /// <summary>
        /// When false, SelectConfiguration keeps the current tally, connector, preview, RS-232,
        /// pipeline and related processing fields.
        /// </summary>
        private bool isProcessingChecked = true;
        /// <summary>
        /// When false, SelectConfiguration keeps the current time settings.
        /// </summary>
        private bool isDateTimeChecked = true;
        /// <summary>
        /// MTU written to both Ethernet interfaces only when the device defaults are applied.
        /// </summary>
        private int defautltMtuValue = 1500;


        /// <summary>
        /// Filled by the component reference capture at the end of the render tree.
        /// ApplyIOConfigAsync uses it to ask the user to confirm.
        /// </summary>
        private ApplyModalNetwork ApplyIOConfigModal { get; set; }
        /// <summary>
        /// Also captured during rendering; it shows the outcome of an IO configuration change.
        /// </summary>
        private ResultModal resultModal { get; set; }

        /// <summary>
        /// Builds the page by hand with RenderTreeBuilder. Each call's first argument is a sequence
        /// number that Blazor diffs against the previous render, so a number must stay tied to the
        /// same element or attribute. Blocks inside if and for statements re-run on every render
        /// with the current field values.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Outer column that wraps the title, the five action buttons with their modals and the
            // optional IO section. It is closed just before the ResultModal.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col-xl-5 px-4");
            __builder.OpenElement(2, "h2");
            __builder.AddAttribute(3, "class", "mt-3 pt-2 mb-2");
            __builder.AddContent(4, 
#nullable restore
#line 14 "ConfigurationManager.razor"
                  localizer["Title"]

#line default
#line hidden
#nullable disable
            );
            __builder.CloseElement();
            __builder.AddMarkupContent(5, "\r\n\r\n    \r\n    ");
            // Opens the import modal by Bootstrap data attributes alone; no C# handler runs on
            // this click.
            __builder.OpenElement(6, "button");
            __builder.AddAttribute(7, "class", "btn btn-primary text-white shadow rounded-3");
            __builder.AddAttribute(8, "data-bs-toggle", "modal");
            __builder.AddAttribute(9, "data-bs-target", "#importModal");
            __builder.AddContent(10, 
#nullable restore
#line 18 "ConfigurationManager.razor"
                                                                                                                                                   localizer["Import"]

#line default
#line hidden
#nullable disable
            );
            __builder.CloseElement();
            __builder.AddMarkupContent(11, "\r\n\r\n    \r\n    ");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "modal fade");
            __builder.AddAttribute(14, "id", "importModal");
            __builder.AddAttribute(15, "tabindex", "-1");
            __builder.AddAttribute(16, "aria-labelledby", "importModalLabel");
            __builder.AddAttribute(17, "aria-hidden", "true");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "modal-dialog modal-dialog-centered");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "modal-content");
            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "modal-header");
            __builder.OpenElement(24, "h5");
            __builder.AddAttribute(25, "class", "modal-title");
            __builder.AddAttribute(26, "id", "importModalLabel");
            __builder.AddContent(27, 
#nullable restore
#line 25 "ConfigurationManager.razor"
                            localizer["SelectConfigToImport"]

#line default
#line hidden
#nullable disable
            );
            __builder.CloseElement();
            __builder.AddMarkupContent(28, "\r\n                    <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\r\n                ");
            __builder.OpenElement(30, "div");
            __builder.AddAttribute(31, "class", "modal-body");
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "mb-3 row");
#nullable restore
#line 29 "ConfigurationManager.razor"
                         // isConfigFileSelected becomes true only after HandleFileSelected has
                         // copied the whole file into memory. The prompt therefore switches to a
                         // confirmation only once reading has succeeded.
                         if (isConfigFileSelected)
                        {

#line default
#line hidden
#nullable disable
                __builder.OpenElement(34, "p");
                __builder.AddContent(35, 
#nullable restore
#line 31 "ConfigurationManager.razor"
                                localizer["ValidateSelectConfig"]

#line default
#line hidden
#nullable disable
                );
                // getfileName strips ".fav" and adds "(n)" suffixes when the name is taken, and
                // ".fav" is then appended for display. A file "Studio.fav" whose name is free
                // shows as "Studio.fav"; if "Studio" already exists it shows as "Studio(1).fav".
                __builder.AddContent(36, " ");
                __builder.AddContent(37, 
#nullable restore
#line 31 "ConfigurationManager.razor"
                                                                  getfileName(filePath) + ".fav"

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
#nullable restore
#line 32 "ConfigurationManager.razor"
                         }
                        else
                        {

#line default
#line hidden
#nullable disable
                __builder.OpenElement(38, "p");
                __builder.AddContent(39, 
#nullable restore
#line 36 "ConfigurationManager.razor"
                                localizer["SelectConfigFile"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
#nullable restore
#line 37 "ConfigurationManager.razor"
                        }

#line default
#line hidden
#nullable disable
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(40, "\r\n                ");
                __builder.OpenElement(41, "div");
                __builder.AddAttribute(42, "class", "modal-footer");
                // The InputFile itself is hidden; the label below points to its id "FileSelect",
                // so clicking the label opens the file picker.
                __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.InputFile>(43);
                __builder.AddAttribute(44, "class", "btn btn-primary");
                __builder.AddAttribute(45, "id", "FileSelect");
                __builder.AddAttribute(46, "style", "display:none");
                // The picked file goes to HandleFileSelected, which reads it into memory before
                // the Import button is enabled.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>(47, "OnChange", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.InputFileChangeEventArgs>(this, 
#nullable restore
#line 41 "ConfigurationManager.razor"
                                                                                                                           HandleFileSelected

#line default
#line hidden
#nullable disable
                )));
                __builder.CloseComponent();
                __builder.AddMarkupContent(48, "\r\n                    ");
                __builder.OpenElement(49, "label");
                __builder.AddAttribute(50, "class", "btn btn-primary");
                __builder.AddAttribute(51, "for", "FileSelect");
                __builder.AddContent(52, 
#nullable restore
#line 42 "ConfigurationManager.razor"
                                      localizer["SelectConfigFileBtn"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(53, "\r\n                    ");
                // Both closes the modal and runs ImportConfiguration, which rewinds and parses the
                // in-memory stream.
                __builder.OpenElement(54, "button");
                __builder.AddAttribute(55, "type", "button");
                __builder.AddAttribute(56, "class", "btn btn-primary");
                __builder.AddAttribute(57, "data-bs-dismiss", "modal");
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(58, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 44 "ConfigurationManager.razor"
                           ImportConfiguration

#line default
#line hidden
#nullable disable
                ));
                // Keeps Import disabled until a file has been read, so ImportConfiguration does
                // not run while fileStream is unset.
                __builder.AddAttribute(59, "disabled", !isConfigFileSelected);
                __builder.AddContent(60, 
#nullable restore
#line 44 "ConfigurationManager.razor"
                                                                                           localizer["Import"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(61, "\r\n                    ");
                __builder.OpenElement(62, "button");
                __builder.AddAttribute(63, "type", "button");
                __builder.AddAttribute(64, "class", "btn btn-primary");
                __builder.AddAttribute(65, "data-bs-dismiss", "modal");
                __builder.AddContent(66, 
#nullable restore
#line 45 "ConfigurationManager.razor"
                                                                                               localizer["Cancel"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(67, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(68, "button");
                __builder.AddAttribute(69, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(70, "data-bs-toggle", "modal");
                __builder.AddAttribute(71, "data-bs-target", "#exportModal");
                __builder.AddContent(72, 
#nullable restore
#line 50 "ConfigurationManager.razor"
                                                                                                                                                   localizer["Export"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(73, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(74, "div");
                __builder.AddAttribute(75, "class", "modal fade");
                __builder.AddAttribute(76, "id", "exportModal");
                __builder.AddAttribute(77, "tabindex", "-1");
                __builder.AddAttribute(78, "aria-labelledby", "exportModalLabel");
                __builder.AddAttribute(79, "aria-hidden", "true");
                __builder.OpenElement(80, "div");
                __builder.AddAttribute(81, "class", "modal-dialog modal-dialog-centered");
                __builder.OpenElement(82, "div");
                __builder.AddAttribute(83, "class", "modal-content");
                __builder.OpenElement(84, "div");
                __builder.AddAttribute(85, "class", "modal-header");
                __builder.OpenElement(86, "h5");
                __builder.AddAttribute(87, "class", "modal-title");
                __builder.AddAttribute(88, "id", "exportModalLabel");
                __builder.AddContent(89, 
#nullable restore
#line 58 "ConfigurationManager.razor"
                            localizer["SelectConfigToExport"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(90, "\r\n                    <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
                __builder.CloseElement();
                __builder.AddMarkupContent(91, "\r\n                ");
                __builder.OpenElement(92, "div");
                __builder.AddAttribute(93, "class", "modal-body");
                __builder.OpenElement(94, "div");
                __builder.AddAttribute(95, "class", "mb-3 row");
#nullable restore
#line 63 "ConfigurationManager.razor"
                         // The list is drawn only when there are entries, because the first option
                         // reads UserDefined[0] directly.
                         if (configurationService.UserDefined.Count > 0)
                        {

#line default
#line hidden
#nullable disable
                    __builder.OpenElement(96, "select");
                    __builder.AddAttribute(97, "class", "form-select");
                    __builder.AddAttribute(98, "id", "SavedConfigsList");
                    // The list's value follows selectedConfig, which OnInitializedAsync,
                    // SaveConfiguration and DeleteConfiguration point at the first entry.
                    __builder.AddAttribute(493, "value", selectedConfig);
                    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(99, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 65 "ConfigurationManager.razor"
                                                                               OnSelect

#line default
#line hidden
#nullable disable
                    ));
                    // Size equals the entry count, so every saved configuration is visible without
                    // a drop-down.
                    __builder.AddAttribute(100, "size", 
#nullable restore
#line 65 "ConfigurationManager.razor"
                                                                                                    configurationService.UserDefined.Count

#line default
#line hidden
#nullable disable
                    );
                    __builder.OpenElement(101, "option");
                    // Marked selected as the starting row. The list's value attribute follows
                    // selectedConfig, so the two agree and export acts on the highlighted row.
                    __builder.AddAttribute(102, "selected");
                    __builder.AddAttribute(103, "value", 
#nullable restore
#line 67 "ConfigurationManager.razor"
                               configurationService.UserDefined[0].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.AddContent(104, 
#nullable restore
#line 67 "ConfigurationManager.razor"
                                                                       configurationService.UserDefined[0].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.CloseElement();
#nullable restore
#line 68 "ConfigurationManager.razor"
                         // Starts at 1 because entry 0 was already drawn above as the selected
                         // option.
                         for (int i = 1; i < configurationService.UserDefined.Count; i++)
                        {

#line default
#line hidden
#nullable disable
                    __builder.OpenElement(105, "option");
                    __builder.AddAttribute(106, "value", 
#nullable restore
#line 70 "ConfigurationManager.razor"
                                   configurationService.UserDefined[i].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.AddContent(107, 
#nullable restore
#line 70 "ConfigurationManager.razor"
                                                                           configurationService.UserDefined[i].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.CloseElement();
#nullable restore
#line 71 "ConfigurationManager.razor"
                        }

#line default
#line hidden
#nullable disable
                    __builder.CloseElement();
#nullable restore
#line 72 "ConfigurationManager.razor"
                        }

#line default
#line hidden
#nullable disable
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(108, "\r\n                ");
                __builder.OpenElement(109, "div");
                __builder.AddAttribute(110, "class", "modal-footer");
                __builder.OpenElement(111, "button");
                __builder.AddAttribute(112, "type", "button");
                __builder.AddAttribute(113, "class", "btn btn-primary");
                __builder.AddAttribute(114, "data-bs-dismiss", "modal");
                // Find returns null when selectedConfig names no saved configuration, and
                // ExportConfiguration then does nothing.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(115, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 75 "ConfigurationManager.razor"
                ExportConfiguration(configurationService.UserDefined.Find(e => e.Name == selectedConfig))

#line default
#line hidden
#nullable disable
                ));
                // Export stays disabled while there is nothing saved to export.
                __builder.AddAttribute(116, "disabled", configurationService.UserDefined.Count <= 0);
                __builder.AddContent(117, 
#nullable restore
#line 75 "ConfigurationManager.razor"
                                                                                                                                                                                                            localizer["Export"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(118, "\r\n                    ");
                __builder.OpenElement(119, "button");
                __builder.AddAttribute(120, "type", "button");
                __builder.AddAttribute(121, "class", "btn btn-primary");
                __builder.AddAttribute(122, "data-bs-dismiss", "modal");
                __builder.AddContent(123, 
#nullable restore
#line 76 "ConfigurationManager.razor"
                                                                                               localizer["Done"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(124, "\r\n\r\n\r\n    \r\n    ");
                __builder.OpenElement(125, "button");
                __builder.AddAttribute(126, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(127, "data-bs-toggle", "modal");
                __builder.AddAttribute(128, "data-bs-target", "#saveModal");
                __builder.AddContent(129, 
#nullable restore
#line 82 "ConfigurationManager.razor"
                                                                                                                                                  localizer["Save"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(130, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(131, "div");
                __builder.AddAttribute(132, "class", "modal fade");
                __builder.AddAttribute(133, "id", "saveModal");
                __builder.AddAttribute(134, "tabindex", "-1");
                __builder.AddAttribute(135, "aria-labelledby", "saveModalLabel");
                __builder.AddAttribute(136, "aria-hidden", "true");
                __builder.OpenElement(137, "div");
                __builder.AddAttribute(138, "class", "modal-dialog modal-dialog-centered");
                __builder.OpenElement(139, "div");
                __builder.AddAttribute(140, "class", "modal-content");
                __builder.OpenElement(141, "div");
                __builder.AddAttribute(142, "class", "modal-header");
                __builder.OpenElement(143, "h5");
                __builder.AddAttribute(144, "class", "modal-title");
                __builder.AddAttribute(145, "id", "saveModalLabel");
                __builder.AddContent(146, 
#nullable restore
#line 90 "ConfigurationManager.razor"
                            localizer["SaveConfig"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(147, "\r\n                    <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
                __builder.CloseElement();
                __builder.AddMarkupContent(148, "\r\n                ");
                __builder.OpenElement(149, "div");
                __builder.AddAttribute(150, "class", "modal-body");
                __builder.OpenElement(151, "div");
                __builder.AddAttribute(152, "class", "mb-3 row");
                __builder.OpenElement(153, "label");
                __builder.AddAttribute(154, "for", "configName");
                // The label gets a warning class and tooltip when some saved configuration's
                // settings compare equal (==) to the live settings.
                __builder.AddAttribute(155, "class", "col-sm-2 col-form-label " + (
#nullable restore
#line 96 "ConfigurationManager.razor"
                                                         CheckIfConfigurationExists()

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute(156, "title", 
#nullable restore
#line 96 "ConfigurationManager.razor"
                                                                                           ToolTipIfConfigurationExists()

#line default
#line hidden
#nullable disable
                );
                __builder.AddContent(157, 
#nullable restore
#line 96 "ConfigurationManager.razor"
                                                                                                                                                           localizer["ConfigName"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(158, "\r\n                        ");
                __builder.OpenElement(159, "div");
                __builder.AddAttribute(160, "class", "col-sm-10");
                __builder.OpenElement(161, "input");
                // CheckIfInvalid recomputes the invalid-property flags from configName before
                // testing them. ToolTipIfInvalid, called for the next attribute, therefore sees
                // flags that are fresh for this render.
                __builder.AddAttribute(162, "class", "form-control form-control-sm " + (
#nullable restore
#line 98 "ConfigurationManager.razor"
                                                                              CheckIfInvalid(InvalidPropertyForConfiguration.NameAlreadyInUse)

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute(163, "title", 
#nullable restore
#line 99 "ConfigurationManager.razor"
                         ToolTipIfInvalid(InvalidPropertyForConfiguration.NameAlreadyInUse)

#line default
#line hidden
#nullable disable
                );
                __builder.AddAttribute(164, "type", "text");
                __builder.AddAttribute(165, "id", "configName");
                __builder.AddAttribute(166, "placeholder", 
#nullable restore
#line 100 "ConfigurationManager.razor"
                                   localizer["ConfigNamePlaceHolder"]

#line default
#line hidden
#nullable disable
                );
                // The name input re-renders from configName on every render, so clearing the field
                // in code also clears the text box.
                __builder.AddAttribute(167, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 100 "ConfigurationManager.razor"
                                                                                                            configName

#line default
#line hidden
#nullable disable
                ));
                // Bound on input rather than change, so the Save button's enabled state and the
                // invalid marking update with each keystroke.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(168, "oninput", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, 
#nullable restore
#line 100 "ConfigurationManager.razor"
                                                                                                                                                              __value => configName = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 100 "ConfigurationManager.razor"
                                                                                                                                                                                                                           configName

#line default
#line hidden
#nullable disable
                , null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(169, "\r\n                        ");
                __builder.OpenElement(170, "label");
                __builder.AddAttribute(171, "for", "configDescription");
                __builder.AddAttribute(172, "class", "col-sm-2 col-form-label");
                __builder.AddContent(173, 
#nullable restore
#line 103 "ConfigurationManager.razor"
                                                       localizer["ConfigDescription"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(174, "\r\n                        ");
                __builder.OpenElement(175, "div");
                __builder.AddAttribute(176, "class", "col-sm-10");
                __builder.OpenElement(177, "input");
                __builder.AddAttribute(178, "class", "form-control form-control-sm");
                __builder.AddAttribute(179, "type", "text");
                __builder.AddAttribute(180, "id", "configDescription");
                __builder.AddAttribute(181, "placeholder", 
#nullable restore
#line 105 "ConfigurationManager.razor"
                                   localizer["ConfigDescriptionPlaceHolder"]

#line default
#line hidden
#nullable disable
                );
                __builder.AddAttribute(182, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 105 "ConfigurationManager.razor"
                                                                                                                   configDescription

#line default
#line hidden
#nullable disable
                ));
                // This description input binds on change, so configDescription updates when the
                // field loses focus; the Rename modal's description binds on input instead.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(183, "onchange", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, 
#nullable restore
#line 105 "ConfigurationManager.razor"
                                                                                                                                                                              __value => configDescription = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 105 "ConfigurationManager.razor"
                                                                                                                                                                                                                               configDescription

#line default
#line hidden
#nullable disable
                , null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(184, "\r\n                ");
                __builder.OpenElement(185, "div");
                __builder.AddAttribute(186, "class", "modal-footer");
                __builder.OpenElement(187, "button");
                __builder.AddAttribute(188, "type", "button");
                __builder.AddAttribute(189, "class", "btn btn-primary");
                __builder.AddAttribute(190, "data-bs-dismiss", "modal");
                // Save is enabled only for a non-empty name that no saved configuration already
                // uses. For example, with "Studio" saved, typing "Studio" disables it and
                // "Studio2" enables it.
                __builder.AddAttribute(191, "disabled", configurationService.UserDefined.Exists(e => e.Name == configName) || !(configName.Length > 0));
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(192, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 109 "ConfigurationManager.razor"
                           SaveConfiguration

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(193, 
#nullable restore
#line 109 "ConfigurationManager.razor"
                                                                                                                                                                   localizer["Save"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(194, "\r\n                    ");
                __builder.OpenElement(195, "button");
                __builder.AddAttribute(196, "type", "button");
                __builder.AddAttribute(197, "class", "btn btn-primary");
                __builder.AddAttribute(198, "data-bs-dismiss", "modal");
                __builder.AddContent(199, 
#nullable restore
#line 110 "ConfigurationManager.razor"
                                                                                               localizer["Close"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(200, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(201, "button");
                __builder.AddAttribute(202, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(203, "data-bs-toggle", "modal");
                __builder.AddAttribute(204, "data-bs-target", "#editModal");
                __builder.AddContent(205, 
#nullable restore
#line 114 "ConfigurationManager.razor"
                                                                                                                                                 localizer["Edit"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(206, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(207, "div");
                __builder.AddAttribute(208, "class", "modal fade");
                __builder.AddAttribute(209, "id", "editModal");
                __builder.AddAttribute(210, "tabindex", "-1");
                __builder.AddAttribute(211, "aria-labelledby", "editModalLabel");
                __builder.AddAttribute(212, "aria-hidden", "true");
                __builder.OpenElement(213, "div");
                __builder.AddAttribute(214, "class", "modal-dialog modal-dialog-centered");
                __builder.OpenElement(215, "div");
                __builder.AddAttribute(216, "class", "modal-content");
                __builder.OpenElement(217, "div");
                __builder.AddAttribute(218, "class", "modal-header");
                __builder.OpenElement(219, "h5");
                __builder.AddAttribute(220, "class", "modal-title");
                __builder.AddAttribute(221, "id", "saveModalLabel");
                __builder.AddContent(222, 
#nullable restore
#line 122 "ConfigurationManager.razor"
                            localizer["SavedConfigs"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(223, "\r\n                    <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
                __builder.CloseElement();
                __builder.AddMarkupContent(224, "\r\n                ");
                __builder.OpenElement(225, "div");
                __builder.AddAttribute(226, "class", "modal-body");
                __builder.OpenElement(227, "div");
                __builder.AddAttribute(228, "class", "mb-3 row");
#nullable restore
#line 125 "ConfigurationManager.razor"
                         // Same guard as the export list: the options index UserDefined[0], so
                         // nothing is drawn when the list is empty.
                         if (configurationService.UserDefined.Count > 0)
                        {

#line default
#line hidden
#nullable disable
                    __builder.OpenElement(229, "select");
                    __builder.AddAttribute(230, "class", "form-select");
                    __builder.AddAttribute(231, "id", "SavedConfigsList");
                    __builder.AddAttribute(494, "value", selectedConfig);
                    __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(232, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 127 "ConfigurationManager.razor"
                                                                                  OnSelect

#line default
#line hidden
#nullable disable
                    ));
                    __builder.AddAttribute(233, "size", 
#nullable restore
#line 127 "ConfigurationManager.razor"
                                                                                                       configurationService.UserDefined.Count

#line default
#line hidden
#nullable disable
                    );
                    __builder.OpenElement(234, "option");
                    __builder.AddAttribute(235, "selected");
                    __builder.AddAttribute(236, "value", 
#nullable restore
#line 129 "ConfigurationManager.razor"
                               configurationService.UserDefined[0].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.AddContent(237, 
#nullable restore
#line 129 "ConfigurationManager.razor"
                                                                       configurationService.UserDefined[0].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.CloseElement();
#nullable restore
#line 130 "ConfigurationManager.razor"
                         for (int i = 1; i < configurationService.UserDefined.Count; i++)
                        {

#line default
#line hidden
#nullable disable
                    __builder.OpenElement(238, "option");
                    __builder.AddAttribute(239, "value", 
#nullable restore
#line 132 "ConfigurationManager.razor"
                                   configurationService.UserDefined[i].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.AddContent(240, 
#nullable restore
#line 132 "ConfigurationManager.razor"
                                                                           configurationService.UserDefined[i].Name

#line default
#line hidden
#nullable disable
                    );
                    __builder.CloseElement();
#nullable restore
#line 133 "ConfigurationManager.razor"
                        }

#line default
#line hidden
#nullable disable
                    __builder.CloseElement();
#nullable restore
#line 134 "ConfigurationManager.razor"
                        }

#line default
#line hidden
#nullable disable
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(241, "\r\n                ");
                __builder.OpenElement(242, "div");
                __builder.AddAttribute(243, "class", "modal-footer");
                __builder.OpenElement(244, "button");
                __builder.AddAttribute(245, "class", "btn btn-primary");
                __builder.AddAttribute(246, "data-bs-target", "#renameModalToggle");
                __builder.AddAttribute(247, "data-bs-toggle", "modal");
                __builder.AddAttribute(248, "disabled", configurationService.UserDefined.Count <= 0);
                // Before the rename modal opens, its inputs are pre-filled with the selected
                // configuration's name and description. The description becomes null when the name
                // is not found.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(249, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 137 "ConfigurationManager.razor"
                {
                    configName = selectedConfig;
                    configDescription = configurationService.UserDefined.Find(e => e.Name == selectedConfig)?.Description;
                }

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(250, 
#nullable restore
#line 137 "ConfigurationManager.razor"
                                                                                                                                                                                                                    localizer["Rename"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(251, "\r\n                    ");
                __builder.OpenElement(252, "button");
                __builder.AddAttribute(253, "type", "button");
                __builder.AddAttribute(254, "class", "btn btn-primary");
                __builder.AddAttribute(255, "disabled", configurationService.UserDefined.Count <= 0);
                // Deletes at once, with no confirmation step, and leaves the edit modal open.
                // DeleteConfiguration then moves the selection to the new first entry.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(256, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 138 "ConfigurationManager.razor"
                DeleteConfiguration(selectedConfig)

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(257, 
#nullable restore
#line 138 "ConfigurationManager.razor"
                                                                                                                                                                                           localizer["Delete"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(258, "\r\n                    ");
                __builder.OpenElement(259, "button");
                __builder.AddAttribute(260, "type", "button");
                __builder.AddAttribute(261, "class", "btn btn-primary");
                __builder.AddAttribute(262, "data-bs-dismiss", "modal");
                __builder.AddContent(263, 
#nullable restore
#line 139 "ConfigurationManager.razor"
                                                                                               localizer["Close"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(264, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(265, "div");
                __builder.AddAttribute(266, "class", "modal fade");
                __builder.AddAttribute(267, "id", "renameModalToggle");
                __builder.AddAttribute(268, "aria-hidden", "true");
                __builder.AddAttribute(269, "aria-labelledby", "renameModalToggleLabel");
                __builder.AddAttribute(270, "tabindex", "-1");
                __builder.OpenElement(271, "div");
                __builder.AddAttribute(272, "class", "modal-dialog modal-dialog-centered");
                __builder.OpenElement(273, "div");
                __builder.AddAttribute(274, "class", "modal-content");
                __builder.OpenElement(275, "div");
                __builder.AddAttribute(276, "class", "modal-header");
                __builder.OpenElement(277, "h5");
                __builder.AddAttribute(278, "class", "modal-title");
                __builder.AddAttribute(279, "id", "renameModalToggleLabel");
                __builder.AddContent(280, 
#nullable restore
#line 147 "ConfigurationManager.razor"
                            localizer["SaveConfig"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(281, "\r\n                    <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
                __builder.CloseElement();
                __builder.AddMarkupContent(282, "\r\n                ");
                __builder.OpenElement(283, "div");
                __builder.AddAttribute(284, "class", "modal-body");
                __builder.OpenElement(285, "div");
                __builder.AddAttribute(286, "class", "mb-3 row");
                __builder.OpenElement(287, "label");
                __builder.AddAttribute(288, "for", "configName");
                __builder.AddAttribute(289, "class", "col-sm-2 col-form-label");
                __builder.AddContent(290, 
#nullable restore
#line 152 "ConfigurationManager.razor"
                                                       localizer["ConfigName"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(291, "\r\n                        ");
                __builder.OpenElement(292, "div");
                __builder.AddAttribute(293, "class", "col-sm-10");
                __builder.OpenElement(294, "input");
                __builder.AddAttribute(295, "class", "form-control form-control-sm");
                __builder.AddAttribute(296, "type", "text");
                __builder.AddAttribute(297, "id", "configName");
                __builder.AddAttribute(298, "placeholder", 
#nullable restore
#line 154 "ConfigurationManager.razor"
                                   localizer["ConfigNamePlaceHolder"]

#line default
#line hidden
#nullable disable
                );
                __builder.AddAttribute(299, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 154 "ConfigurationManager.razor"
                                                                                                            configName

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(300, "oninput", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, 
#nullable restore
#line 154 "ConfigurationManager.razor"
                                                                                                                                                              __value => configName = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 154 "ConfigurationManager.razor"
                                                                                                                                                                                                                           configName

#line default
#line hidden
#nullable disable
                , null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(301, "\r\n                        ");
                __builder.OpenElement(302, "label");
                __builder.AddAttribute(303, "for", "configDescription");
                __builder.AddAttribute(304, "class", "col-sm-2 col-form-label");
                __builder.AddContent(305, 
#nullable restore
#line 157 "ConfigurationManager.razor"
                                                       localizer["ConfigDescription"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(306, "\r\n                        ");
                __builder.OpenElement(307, "div");
                __builder.AddAttribute(308, "class", "col-sm-10");
                __builder.OpenElement(309, "input");
                __builder.AddAttribute(310, "class", "form-control form-control-sm");
                __builder.AddAttribute(311, "type", "text");
                __builder.AddAttribute(312, "id", "configDescription");
                __builder.AddAttribute(313, "placeholder", 
#nullable restore
#line 159 "ConfigurationManager.razor"
                                   localizer["ConfigDescriptionPlaceHolder"]

#line default
#line hidden
#nullable disable
                );
                __builder.AddAttribute(314, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 159 "ConfigurationManager.razor"
                                                                                                                   configDescription

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(315, "oninput", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, 
#nullable restore
#line 159 "ConfigurationManager.razor"
                                                                                                                                                                              __value => configDescription = __value

#line default
#line hidden
#nullable disable
                , 
#nullable restore
#line 159 "ConfigurationManager.razor"
                                                                                                                                                                                                                               configDescription

#line default
#line hidden
#nullable disable
                , null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(316, "\r\n                ");
                __builder.OpenElement(317, "div");
                __builder.AddAttribute(318, "class", "modal-footer");
                __builder.OpenElement(319, "button");
                __builder.AddAttribute(320, "class", "btn btn-primary");
                __builder.AddAttribute(321, "data-bs-target", "#editModal");
                __builder.AddAttribute(322, "data-bs-toggle", "modal");
                __builder.AddAttribute(323, "data-bs-dismiss", "modal");
                // Disabled only when an entry already has both this name and this description, or
                // the name is empty. Changing just the description of "A" from "x" to "y" is
                // therefore allowed.
                __builder.AddAttribute(324, "disabled", configurationService.UserDefined.Exists(e => e.Name == configName && e.Description == configDescription) || !(configName.Length > 0));
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(325, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 163 "ConfigurationManager.razor"
                             RenameConfiguration()

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(326, 
#nullable restore
#line 163 "ConfigurationManager.razor"
                                                                                                                                                                     localizer["Save"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(327, "\r\n                    ");
                __builder.OpenElement(328, "button");
                __builder.AddAttribute(329, "class", "btn btn-primary");
                __builder.AddAttribute(330, "data-bs-target", "#editModal");
                __builder.AddAttribute(331, "data-bs-toggle", "modal");
                __builder.AddAttribute(332, "data-bs-dismiss", "modal");
                // Clears both shared inputs and returns to the edit modal, so the Save modal does
                // not open with leftover rename text.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(333, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 164 "ConfigurationManager.razor"
                             {
                                configName = string.Empty;
                                configDescription = string.Empty;
                            }

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(334, 
#nullable restore
#line 166 "ConfigurationManager.razor"
                                                                                                                 localizer["Close"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(335, "\r\n\r\n\r\n    \r\n    ");
                __builder.OpenElement(336, "button");
                __builder.AddAttribute(337, "class", "btn btn-primary text-white shadow rounded-3");
                __builder.AddAttribute(338, "data-bs-toggle", "modal");
                __builder.AddAttribute(339, "data-bs-target", "#selectModal");
                // Resets the selection to the reserved default value, matching the first option in
                // the select modal's list.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(340, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 171 "ConfigurationManager.razor"
                          selectedConfig = "Default configuration"

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(341, 
#nullable restore
#line 171 "ConfigurationManager.razor"
                                                                                                                                                                              localizer["Select"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(342, "\r\n\r\n    \r\n    ");
                __builder.OpenElement(343, "div");
                __builder.AddAttribute(344, "class", "modal fade");
                __builder.AddAttribute(345, "id", "selectModal");
                __builder.AddAttribute(346, "tabindex", "-1");
                __builder.AddAttribute(347, "aria-labelledby", "selectModalLabel");
                __builder.AddAttribute(348, "aria-hidden", "true");
                __builder.OpenElement(349, "div");
                __builder.AddAttribute(350, "class", "modal-dialog modal-dialog-centered");
                __builder.OpenElement(351, "div");
                __builder.AddAttribute(352, "class", "modal-content");
                __builder.OpenElement(353, "div");
                __builder.AddAttribute(354, "class", "modal-header");
                __builder.OpenElement(355, "h5");
                __builder.AddAttribute(356, "class", "modal-title");
                __builder.AddAttribute(357, "id", "selectModalLabel");
                __builder.AddContent(358, 
#nullable restore
#line 179 "ConfigurationManager.razor"
                            localizer["SelectConfig"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(359, "\r\n                    <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
                __builder.CloseElement();
                __builder.AddMarkupContent(360, "\r\n                ");
                __builder.OpenElement(361, "div");
                __builder.AddAttribute(362, "class", "modal-body");
                __builder.OpenElement(363, "div");
                __builder.AddAttribute(364, "class", "mb-3 row");
                // Unlike the export and edit lists, this list is always drawn, because it starts
                // with the fixed device-default option.
                __builder.OpenElement(365, "select");
                __builder.AddAttribute(366, "class", "form-select");
                __builder.AddAttribute(367, "id", "SavedConfigsList");
                __builder.AddAttribute(495, "value", selectedConfig);
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(368, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 182 "ConfigurationManager.razor"
                                                                           OnSelect

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute(369, "size", 
#nullable restore
#line 182 "ConfigurationManager.razor"
                                                                                                configurationService.UserDefined.Count

#line default
#line hidden
#nullable disable
                );
                __builder.OpenElement(370, "option");
                // Uses the untranslated value "Default configuration" while showing a localized
                // label; the Select button's switch matches on this exact value.
                __builder.AddAttribute(371, "value", "Default configuration");
                __builder.AddContent(372, 
#nullable restore
#line 183 "ConfigurationManager.razor"
                                                                 localizer["DefaultConfig"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
#nullable restore
#line 184 "ConfigurationManager.razor"
                     // Starts at 0, because index 0 here is a saved configuration; the default
                     // entry was added separately above.
                     for (int i = 0; i < configurationService.UserDefined.Count; i++)
                    {

#line default
#line hidden
#nullable disable
                __builder.OpenElement(373, "option");
                __builder.AddAttribute(374, "value", 
#nullable restore
#line 186 "ConfigurationManager.razor"
                                   configurationService.UserDefined[i].Name

#line default
#line hidden
#nullable disable
                );
                __builder.AddContent(375, 
#nullable restore
#line 186 "ConfigurationManager.razor"
                                                                           configurationService.UserDefined[i].Name

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
#nullable restore
#line 187 "ConfigurationManager.razor"
                    }

#line default
#line hidden
#nullable disable
                __builder.CloseElement();
                __builder.AddMarkupContent(376, "\r\n                    ");
                __builder.OpenElement(377, "p");
                __builder.AddContent(378, 
#nullable restore
#line 188 "ConfigurationManager.razor"
                              localizer["AffectSettings"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(379, "\r\n                    ");
                __builder.OpenElement(380, "div");
                __builder.AddAttribute(381, "class", "form-check-inline");
                __builder.OpenElement(382, "input");
                __builder.AddAttribute(383, "class", "form-check-input text-start");
                __builder.AddAttribute(384, "type", "checkbox");
                __builder.AddAttribute(385, "name", "ProcessingApply");
                __builder.AddAttribute(386, "id", "ProcessingApply");
                __builder.AddAttribute(387, "checked");
                // Each click flips the bool; both start true to match the checked attribute
                // rendered on the checkbox.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(388, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, () =>
#nullable restore
#line 190 "ConfigurationManager.razor"
                                   isProcessingChecked = !isProcessingChecked

#line default
#line hidden
#nullable disable
                ));
                __builder.CloseElement();
                __builder.AddMarkupContent(389, "\r\n                        ");
                __builder.OpenElement(390, "label");
                __builder.AddAttribute(391, "class", "form-check-label text-start");
                __builder.AddAttribute(392, "for", "ProcessingApply");
                __builder.AddContent(393, 
#nullable restore
#line 191 "ConfigurationManager.razor"
                                                                        localizer["Processing"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(394, "\r\n                    ");
                __builder.OpenElement(395, "div");
                __builder.AddAttribute(396, "class", "form-check-inline");
                __builder.OpenElement(397, "input");
                __builder.AddAttribute(398, "class", "form-check-input text-start");
                __builder.AddAttribute(399, "type", "checkbox");
                __builder.AddAttribute(400, "name", "NetworkApply");
                __builder.AddAttribute(401, "id", "NetworkApply");
                __builder.AddAttribute(402, "checked");
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(403, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, () =>
#nullable restore
#line 193 "ConfigurationManager.razor"
                               isNetworkChecked = !isNetworkChecked

#line default
#line hidden
#nullable disable
                ));
                __builder.CloseElement();
                __builder.AddMarkupContent(404, "\r\n                        ");
                __builder.OpenElement(405, "label");
                __builder.AddAttribute(406, "class", "form-check-label text-start");
                __builder.AddAttribute(407, "for", "NetworkApply");
                __builder.AddContent(408, 
#nullable restore
#line 194 "ConfigurationManager.razor"
                                                                      localizer["Network"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(409, "\r\n                    ");
                __builder.OpenElement(410, "div");
                __builder.AddAttribute(411, "class", "form-check-inline");
                __builder.OpenElement(412, "input");
                __builder.AddAttribute(413, "class", "form-check-input text-start");
                __builder.AddAttribute(414, "type", "checkbox");
                __builder.AddAttribute(415, "name", "DateTimeApply");
                __builder.AddAttribute(416, "id", "DateTimeApply");
                __builder.AddAttribute(417, "checked");
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(418, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, () =>
#nullable restore
#line 196 "ConfigurationManager.razor"
                                 isDateTimeChecked = !isDateTimeChecked

#line default
#line hidden
#nullable disable
                ));
                __builder.CloseElement();
                __builder.AddMarkupContent(419, "\r\n                        ");
                __builder.OpenElement(420, "label");
                __builder.AddAttribute(421, "class", "form-check-label text-start");
                __builder.AddAttribute(422, "for", "DateTimeApply");
                __builder.AddContent(423, 
#nullable restore
#line 197 "ConfigurationManager.razor"
                                                                            localizer["DateSettings"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(424, "\r\n                ");
                __builder.OpenElement(425, "div");
                __builder.AddAttribute(426, "class", "modal-footer");
                __builder.OpenElement(427, "button");
                __builder.AddAttribute(428, "type", "button");
                __builder.AddAttribute(429, "class", "btn btn-primary");
                __builder.AddAttribute(430, "data-bs-dismiss", "modal");
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(431, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this, 
#nullable restore
#line 200 "ConfigurationManager.razor"
                                                                               OnSelect

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(432, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
#nullable restore
#line 202 "ConfigurationManager.razor"
                           {
                                // Branches on the value string alone, so a saved configuration
                                // named exactly "Default configuration" would also load the device
                                // defaults.
                                switch (selectedConfig)
                                {
                                    case "Default configuration":
                                        SelectConfiguration(true);
                                        break;
                                    default:
                                        SelectConfiguration();
                                        break;
                                }
                            }

#line default
#line hidden
#nullable disable
                ));
                __builder.AddContent(433, 
#nullable restore
#line 213 "ConfigurationManager.razor"
                                                                                           localizer["Select"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.AddMarkupContent(434, "\r\n                    ");
                __builder.OpenElement(435, "button");
                __builder.AddAttribute(436, "type", "button");
                __builder.AddAttribute(437, "class", "btn btn-primary");
                __builder.AddAttribute(438, "data-bs-dismiss", "modal");
                __builder.AddContent(439, 
#nullable restore
#line 214 "ConfigurationManager.razor"
                                                                               localizer["Close"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
#nullable restore
#line 218 "ConfigurationManager.razor"
            // The IO pin section appears only when the device reports one specific subsystem ID.
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit)
            {

#line default
#line hidden
#nullable disable
                __builder.OpenElement(440, "div");
                __builder.OpenElement(441, "h4");
                __builder.AddAttribute(442, "class", "mt-3 pt-2 mb-2");
                __builder.AddContent(443, 
#nullable restore
#line 221 "ConfigurationManager.razor"
                   localizer["IOConfigTitle"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(444, "\r\n        ");
                __builder.OpenElement(445, "div");
                __builder.AddAttribute(446, "class", "row align-items-center");
                __builder.OpenElement(447, "div");
                __builder.AddAttribute(448, "class", "col-xl-3");
                __builder.OpenElement(449, "select");
                __builder.AddAttribute(450, "class", "form-select");
                __builder.AddAttribute(451, "name", "IOConfig");
                __builder.AddAttribute(452, "id", "listbox");
                // Two-way bound to the int field selectedIOConfig; the option values are what
                // SetIOConfig receives.
                __builder.AddAttribute(453, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 224 "ConfigurationManager.razor"
                                                               selectedIOConfig

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(454, "onchange", Microsoft.AspNetCore.Components.EventCallbackFactoryBinderExtensions.CreateBinder(Microsoft.AspNetCore.Components.EventCallback.Factory, this, 
#nullable restore
#line 224 "ConfigurationManager.razor"
                                                                                                                                        __value => selectedIOConfig = __value, 
#nullable restore
#line 224 "ConfigurationManager.razor"
                                                                                                                                                                      selectedIOConfig

#line default
#line hidden
#nullable disable
                , null));
                __builder.SetUpdatesAttributeName("value");
                // The option order on screen differs from their numeric values; each option's
                // value, not its position, is what gets stored.
                __builder.OpenElement(455, "option");
                __builder.AddAttribute(456, "value", "0");
                __builder.AddContent(457, "4:0");
                __builder.CloseElement();
                __builder.AddMarkupContent(458, "\r\n                    ");
                __builder.OpenElement(459, "option");
                __builder.AddAttribute(460, "value", "4");
                __builder.AddContent(461, "2:2 Genlock In");
                __builder.CloseElement();
                __builder.AddMarkupContent(462, "\r\n                    ");
                __builder.OpenElement(463, "option");
                __builder.AddAttribute(464, "value", "1");
                __builder.AddContent(465, "2:2 Genlock Out");
                __builder.CloseElement();
                __builder.AddMarkupContent(466, "\r\n                    ");
                __builder.OpenElement(467, "option");
                __builder.AddAttribute(468, "value", "3");
                __builder.AddContent(469, "3:1 Genlock In");
                __builder.CloseElement();
                __builder.AddMarkupContent(470, "\r\n                    ");
                __builder.OpenElement(471, "option");
                __builder.AddAttribute(472, "value", "2");
                __builder.AddContent(473, "3:1 Genlock Out");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(474, "\r\n            ");
                __builder.OpenElement(475, "div");
                __builder.AddAttribute(476, "class", "col-xl-2");
                __builder.OpenElement(477, "button");
                __builder.AddAttribute(478, "id", "ApplyIOConfigButton");
                __builder.AddAttribute(479, "class", "btn btn-primary");
                // Runs the confirm-then-apply sequence in ApplyIOConfigAsync rather than applying
                // directly.
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(480, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 232 "ConfigurationManager.razor"
                                                 ApplyIOConfigAsync

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute(481, "data-toggle", "modal");
                __builder.AddAttribute(482, "data-target", "#ApplyIOConfigModal");
                // Apply stays disabled until the chosen layout differs from refSelectedIOConfig,
                // the layout read from the device.
                __builder.AddAttribute(483, "disabled", selectedIOConfig == refSelectedIOConfig);
                __builder.AddContent(484, 
#nullable restore
#line 232 "ConfigurationManager.razor"
                                                                                                                                                                                                                                              localizer["ApplyIOConfig"]

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
#nullable restore
#line 235 "ConfigurationManager.razor"
        }

#line default
#line hidden
#nullable disable
            __builder.CloseElement();
            __builder.AddMarkupContent(485, "\r\n\r\n");
            __builder.OpenComponent<CommandCenter.Shared.ResultModal>(486);
            // Stores the rendered ResultModal instance. ApplyIOConfig needs it, so IO results can
            // be shown only after the first render.
            __builder.AddComponentReferenceCapture(487, (__value) => {
#nullable restore
#line 238 "ConfigurationManager.razor"
                 resultModal = (ResultModal)__value;

#line default
#line hidden
#nullable disable
            }
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(488, "\r\n");
            __builder.OpenComponent<CommandCenter.Shared.ApplyModalNetwork>(489);
            // The Error and MessageString fields are passed on every render, so changing them
            // updates the modal on the next render.
            __builder.AddAttribute(490, "Error", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 239 "ConfigurationManager.razor"
                          Error

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(491, "MessageString", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(
#nullable restore
#line 239 "ConfigurationManager.razor"
                                      MessageString

#line default
#line hidden
#nullable disable
            ));
            // Captures the confirmation modal that ApplyIOConfigAsync opens, polls and closes.
            __builder.AddComponentReferenceCapture(492, (__value) => {
#nullable restore
#line 239 "ConfigurationManager.razor"
                                                     ApplyIOConfigModal = (ApplyModalNetwork)__value;

#line default
#line hidden
#nullable disable
            }
            );
            __builder.CloseComponent();
        }
        /// <summary>
        /// Stores the live settings under the typed name and description. It then selects the first
        /// saved entry and empties the inputs for the next use.
        /// </summary>
        public void SaveConfiguration()
        {
            // DeepClone receives the current configuration's SavedSettings before Save is called.
            // Save gets only a name and description, so the stored settings come from the
            // service's own state.
            settingsObserver.Settings.DeepClone(configurationService.CurrentConfiguration.SavedSettings);
            configurationService.Save(configName, configDescription);
            // Points every list's selection at the first entry; the list markup also marks that
            // entry as selected, so both agree.
            selectedConfig = configurationService.UserDefined.First().Name;
            // Emptying configName also disables the Save button again until a new name is typed.
            configName = string.Empty;
            configDescription = string.Empty;
        }

        /// <summary>
        /// Shared by the export, edit and select lists, so a choice made in one modal carries over
        /// to the others.
        /// </summary>
        private void OnSelect(ChangeEventArgs e)
        {
            selectedConfig = e.Value.ToString();
        }

        /// <summary>
        /// The parameter hides the configName field, so this method never touches the Save/Rename
        /// input.
        /// </summary>
        public void DeleteConfiguration(string configName)
        {
            configurationService.Delete(configName);
            // When the list is empty afterwards, selectedConfig is left unchanged.
            if (configurationService.UserDefined.Count > 0)
            {
                selectedConfig = configurationService.UserDefined.First().Name;
            }

        }

        /// <summary>
        /// Renames by replacing the entry: its settings are passed to DeepClone, the old entry is
        /// deleted, and a new one is saved under the edited name and description.
        /// </summary>
        public void RenameConfiguration()
        {
            // Uses the null-conditional operator, so when selectedConfig is not found no settings
            // are passed and the delete and save still run.
            configurationService.UserDefined.Find(e => e.Name == selectedConfig)?.SavedSettings.DeepClone(configurationService.CurrentConfiguration.SavedSettings);
            // Deleting before saving lets an entry keep its own name while only its description
            // changes, without a duplicate entry.
            DeleteConfiguration(selectedConfig);
            configurationService.Save(configName, configDescription);
            // Overrides the first-entry selection that DeleteConfiguration just set, so the
            // renamed entry stays selected.
            selectedConfig = configName;
            configName = string.Empty;
            configDescription = string.Empty;
        }

        #region Import

        /// <summary>
        /// Last file picked in the import modal; replaced on each new pick.
        /// </summary>
        private IBrowserFile? file;
        /// <summary>
        /// In-memory copy of the picked file. ImportConfiguration rewinds and reads it.
        /// </summary>
        private Stream? fileStream;
        /// <summary>
        /// Controls both the import prompt text and whether the Import button is enabled.
        /// </summary>
        private bool isConfigFileSelected;
        /// <summary>
        /// Browser-supplied file name. getfileName turns it into the name the import is saved
        /// under.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Copies the picked file into memory. The flag is set only after a complete copy, so a
        /// failed or oversized read leaves Import disabled.
        /// </summary>
        private async Task HandleFileSelected(InputFileChangeEventArgs eventArgs)
        {
            file = eventArgs.File;
            if (file != null)
            {
                filePath = file.Name;
                // Cleared before reading, so a second pick that fails does not leave the earlier
                // file marked as ready.
                isConfigFileSelected = false;
                fileStream = new MemoryStream();
                //maximum size of 500 ko
                try
                {
                    // 512000 bytes is 500 × 1024. A larger file makes the browser-file stream
                    // throw, and control skips to the catch block.
                    await file.OpenReadStream(512000).CopyToAsync(fileStream);
                    isConfigFileSelected = true;
                }
                catch (Exception e)
                {
                    // Read errors are only written to the console; the modal keeps asking for a
                    // file.
                    Console.WriteLine(e.Message);
                }
            }
        }

        #endregion

        /// <summary>
        /// Prepares the service before the page first uses it. The current configuration wraps the
        /// live settings, and a preset is built from the device defaults. The types are filled
        /// before Load runs, and the first saved entry is selected once loading has finished.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {

            configurationService.CurrentConfiguration = new Configuration(settingsObserver.Settings, (UnitSubSystemID)deviceService.SubSystemID);
            // Add appends, so each initialisation of the page adds another device-default preset
            // to the service's list.
            configurationService.Preset.Add(new Configuration(deviceService.DeviceDefaultSettings, (UnitSubSystemID)deviceService.SubSystemID));
            configurationService.FillConfigurationTypes();
            await configurationService.Load();
            // Checked after Load because the saved list is only known once loading has finished.
            if (configurationService.UserDefined.Count > 0)
            {
                selectedConfig = configurationService.UserDefined.First().Name;
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Reads the device's IO layout each time parameters are set, including the first time.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Not awaited (it returns void); both IO fields are assigned before its first await,
            // so they are set before this method continues.
            GetSelectedIOConfig();
            await base.OnParametersSetAsync();
        }

        #region Export 

        /// <summary>
        /// Downloads one configuration as a .fav file through a browser-side download function. A
        /// null config, for example when Find matched nothing, makes this a no-op.
        /// </summary>
        public async Task ExportConfiguration(Configuration config)
        {
            if (config != null)
            {
                // Writes the file name onto the passed configuration itself. For example, Name
                // "Studio" gives "Studio.fav", and a blank name gives "ExportedConfiguration.fav".
                config.FileName = config.Name;
                if (string.IsNullOrWhiteSpace(config.FileName))
                {
                    config.FileName = "ExportedConfiguration.fav";
                }
                else
                {
                    config.FileName = config.FileName + ".fav";
                }
                try
                {
                    // A failed export throws here and is handled as a failed download.
                    var settingstream = configurationService.Export(config);
                    // Wraps the exported stream so JavaScript interop can stream it to the
                    // browser. The using declaration disposes the reference when the try block
                    // ends.
                    using var streamRef = new DotNetStreamReference(settingstream);
                    // "downloadFileFromStream" must exist as a JavaScript function on the page; it
                    // receives the file name and the stream reference.
                    await JS.InvokeVoidAsync("downloadFileFromStream", config.FileName, streamRef);
                }
                catch (Exception e)
                {
                    // A failed export or download is only written to the console; the page shows
                    // nothing.
                    Console.WriteLine(e.Message);
                }
            }
        }
        #endregion

        #region Import
        /// <summary>
        /// Parses the file read by HandleFileSelected and, when parsing gives a configuration,
        /// saves it under a name not yet taken. It relies on the Import button being enabled only
        /// after fileStream has been filled.
        /// </summary>
        public void ImportConfiguration()
        {
            // CopyToAsync left the stream at its end, so it is rewound before Import reads it.
            fileStream.Position = 0;
            // A null result, when Import could not produce a configuration, skips saving but still
            // resets the import state below.
            var imported = configurationService.Import(fileStream);
            if (imported != null)
            {
                // The saved name comes from the file name rather than from the file's contents.
                // getfileName makes it unique, for example "Studio(1)" when "Studio" already
                // exists.
                imported.FileName = getfileName(filePath);
                // Passes the imported settings to DeepClone with the current configuration's
                // SavedSettings, so the following Save, which takes only a name and description,
                // stores the imported content.
                imported.SavedSettings.DeepClone(configurationService.CurrentConfiguration.SavedSettings);
                configurationService.Save(imported.FileName, imported.Description);
            }
            // Cleared whether or not import succeeded, so another import needs a new file pick.
            isConfigFileSelected = false;
        }



        /// <summary>
        /// Builds a new Settings object from either the device defaults or the selected saved
        /// configuration and applies it as the working settings. It keeps the live friendly name,
        /// live network addresses where the source has none, and every section whose checkbox is
        /// off.
        /// </summary>
        public void SelectConfiguration(bool defaulSettings = false)
        {
            var currentSettings = settingsObserver.Settings;
            // The source is deep-cloned so later edits don't change the stored configuration or
            // the device defaults. For a saved configuration, selectedConfig must name an existing
            // entry, because Find's result is used without a null check.
            var selectedSettings = (defaulSettings ? deviceService.DeviceDefaultSettings : configurationService.UserDefined.Find(e => e.Name == selectedConfig).SavedSettings).DeepClone() as Settings;

            // Only a defaults restore resets MTU; a saved configuration keeps its own MTU values.
            if (defaulSettings)
            {
                selectedSettings.EthernetInterface1.Mtu = defautltMtuValue;
                selectedSettings.EthernetInterface2.Mtu = defautltMtuValue;
            }
            //Handle old configurations or messy configurations
            if (string.IsNullOrWhiteSpace(selectedSettings.EthernetInterface1.Ipv4Address))
            {
                // Address, gateway and netmask are taken together from the live settings when the
                // source has no IPv4 address. A blank address therefore never leaves the interface
                // without a matching gateway and mask.
                selectedSettings.EthernetInterface1.Ipv4Address = currentSettings.EthernetInterface1.Ipv4Address;
                selectedSettings.EthernetInterface1.Ipv4Gateway = currentSettings.EthernetInterface1.Ipv4Gateway;
                selectedSettings.EthernetInterface1.Ipv4NetMask = currentSettings.EthernetInterface1.Ipv4NetMask;
            }
            if (string.IsNullOrWhiteSpace(selectedSettings.EthernetInterface2.Ipv4Address))
            {
                selectedSettings.EthernetInterface2.Ipv4Address = currentSettings.EthernetInterface2.Ipv4Address;
                selectedSettings.EthernetInterface2.Ipv4Gateway = currentSettings.EthernetInterface2.Ipv4Gateway;
                selectedSettings.EthernetInterface2.Ipv4NetMask = currentSettings.EthernetInterface2.Ipv4NetMask;
            }
            // The device keeps its live friendly name when a configuration is applied. The device
            // default name is used only if the live name is blank.
            selectedSettings.FriendlyName = String.IsNullOrWhiteSpace(currentSettings.FriendlyName) ? deviceService.DeviceDefaultSettings.FriendlyName : currentSettings.FriendlyName;
            // Runs before the processing check below; when processing is unchecked, LocalPreview
            // is replaced by the live one, which keeps its own title.
            selectedSettings.LocalPreview.Title = selectedSettings.FriendlyName;

            //Don't import network
            if (!isNetworkChecked)
            {
                // Copies the live interface objects themselves into the new settings, which also
                // undoes the MTU and IPv4 changes made above.
                selectedSettings.EthernetInterface1 = currentSettings.EthernetInterface1;
                selectedSettings.EthernetInterface2 = currentSettings.EthernetInterface2;
            }

            //Don't import Date
            if (!isDateTimeChecked)
            {
                selectedSettings.TimeSettings = currentSettings.TimeSettings;
            }

            //Don't  import Processing settings
            if (!isProcessingChecked)
            {
                // These fields together form the "Processing" group that the checkbox controls;
                // each is copied from the live settings.
                selectedSettings.TallySettings = currentSettings.TallySettings;
                selectedSettings.ConnectorIdentifiers = currentSettings.ConnectorIdentifiers;
                selectedSettings.AllowForceReboot = currentSettings.AllowForceReboot;
                selectedSettings.AllowRecording = currentSettings.AllowRecording;
                selectedSettings.DisableAudio = currentSettings.DisableAudio;
                selectedSettings.DisablePowerButton = currentSettings.DisablePowerButton;
                selectedSettings.EnableWakeOnLan = currentSettings.EnableWakeOnLan;
                selectedSettings.GenlockSettings = currentSettings.GenlockSettings;
                selectedSettings.LocalPreview = currentSettings.LocalPreview;
                selectedSettings.Rs232 = currentSettings.Rs232;
                selectedSettings.Pipeline = currentSettings.Pipeline;
            }
            //Clear the cached portInfo
            pipelineService.ClearPortInfo();
            // The settings are copied to the working settings before the view models are
            // regenerated, so the new view models read the applied values.
            settingsObserver.CopySettingsToWorkingSettings(selectedSettings);
            factory.RegenerateViewModels();
        }
        /// <summary>
        /// Turns an uploaded file name into a free configuration name, or returns null for a blank
        /// name.
        /// </summary>
        public string getfileName(string filePath)
        {
            string? fileName = null;
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                // Replace removes every ".fav" in the name, not only the extension. For example,
                // "a.fav.fav" becomes "a".
                fileName = filePath.Replace(".fav", "");
                // Counts upward from 1 across retries, and each retry appends to the name built so
                // far. If "cfg" and "cfg(1)" both exist, the result is "cfg(1)(2)".
                int occurence = 1;

                if (configurationService.UserDefined.Exists(e => e.Name == fileName))
                {
                    do
                    {
                        fileName = fileName + "(" + occurence++ + ")";
                    } while (configurationService.UserDefined.Exists(e => e.Name == fileName));
                }
            }
            return fileName;
        }

        #endregion

        //UI specific
        private string CheckIfConfigurationExists()
        {
            // Returns the Bootstrap class that marks the name label with a warning when the live
            // settings already match a saved configuration.
            var result = string.Empty;
            // Uses == on Settings, so what counts as a match depends on how Settings defines
            // equality.
            if (configurationService.UserDefined.Exists(e => e.SavedSettings == settingsObserver.Settings))
            {
                result = "is-warning";
            }

            return result;
        }
        /// <summary>
        /// Gives the localized warning shown as the label's tooltip under the same condition as
        /// CheckIfConfigurationExists.
        /// </summary>
        private string ToolTipIfConfigurationExists()
        {
            string result = string.Empty;
            if (configurationService.UserDefined.Exists(e => e.SavedSettings == settingsObserver.Settings))
            {
                // Assigns the indexer's LocalizedString to a string through its implicit
                // conversion, giving the translated text.
                result = localizer["WarningAlreadyExistingConfiguration"];
            }
            return result;
        }

        //To get some properties of invalidity instead of just booleans
        private string CheckIfInvalid(InvalidPropertyForConfiguration propertyToCheck)
        {
            // Refreshes the service's invalid-property flags first, so the test below reflects the
            // name currently typed.
            SaveHasInvalidProperties();
            var result = string.Empty;
            // Tests with a bit mask, so other flags set at the same time don't hide this one.
            if ((configurationService.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                result = "is-invalid";
            }
            return result;
        }
        private string ToolTipIfInvalid(InvalidPropertyForConfiguration propertyToCheck)
        {
            string result = string.Empty;
            if ((configurationService.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                // Uses the enum member's name as the resource key. For example, NameAlreadyInUse
                // looks up "NameAlreadyInUse".
                result = localizer[propertyToCheck.ToString()];
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the invalid-property flags from scratch on each call and stores them on the
        /// service, so flags from earlier names don't stay set.
        /// </summary>
        private void SaveHasInvalidProperties()
        {
            var currentflag = InvalidPropertyForConfiguration.None;
            if (configurationService.UserDefined.Exists(e => e.Name == configName))
            {
                currentflag |= InvalidPropertyForConfiguration.NameAlreadyInUse;
            }
            // Assigned even when no flag is set, clearing a NameAlreadyInUse left from an earlier
            // name.
            configurationService.InvalidProperties = currentflag;
        }

        #region IO page 

        /// <summary>
        /// Asks for confirmation in ApplyIOConfigModal and applies the selected IO layout only when
        /// the answer is yes.
        /// </summary>
        private async Task ApplyIOConfigAsync()
        {
            await ApplyIOConfigModal.Open();
            // Polls every 500 ms until the modal reports that the user has answered; the page's
            // event handler stays pending until then.
            while (!ApplyIOConfigModal.DialogDone)
            {
                await Task.Delay(500);
            }
            await ApplyIOConfigModal.Close();
            // A "no" answer closes the dialog and leaves the device unchanged.
            if (!ApplyIOConfigModal.Answer)
            {
                return;
            }

            await ApplyIOConfig();
        }
        /// <summary>
        /// Layout chosen in the IO selector; it is sent to the device when applied.
        /// </summary>
        private int selectedIOConfig;
        /// <summary>
        /// Layout last read from the device. Apply stays disabled while selectedIOConfig equals it.
        /// </summary>
        private int refSelectedIOConfig;
        /// <summary>
        /// Sends the chosen IO layout and, only if that succeeds, resets the device settings,
        /// showing the reset's result. On failure it shows the set command's own result.
        /// </summary>
        public async Task ApplyIOConfig()
        {
            var response = await deviceService.SetIOConfig(selectedIOConfig);

            if (response.Result.IsSuccess)
            {
                // The reset runs only after a successful layout change; result may be null, and
                // the null-conditional then shows no text.
                var result = await deviceService.ResetSettingsAsync();

                await resultModal.Open(result?.Value.ToString());
            }
            else
            {
                await resultModal.Open(response.Result?.Value.ToString());
            }
        }

        /// <summary>
        /// Reads PinIndex into both the selection and the reference value, so Apply starts
        /// disabled. It then queues a re-render on the component's dispatcher.
        /// </summary>
        private async void GetSelectedIOConfig()
        {
            selectedIOConfig = (int)informationObserver.PinIndex;
            refSelectedIOConfig = (int)informationObserver.PinIndex;
            // InvokeAsync runs StateHasChanged on the renderer's dispatcher, so the selector shows
            // the device's layout.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        

        #endregion
    }
}
