/*
 * Renders the settings panel for an RTP network client, with rows for title, base port, name,
 * network interface, routing scheme and multicast address, each bound to the derived view model.
 * Each input writes back to the view model through a Blazor change binder. Every render recomputes
 * validation CSS classes and tooltips from the view model's InvalidProperties flags. The routing
 * select goes through RoutingInt, and the multicast address box is disabled while unicast is
 * chosen. Re-renders are held back until both the view model and its streamer module exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public class NetClientRTPSettings : SettingsBaseView<ViewModels.NetClientRTPViewModel>, IDisposable
    {
        [Inject]
        private Services.LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private Microsoft.Extensions.Localization.IStringLocalizer<StreamerRTP> localizer { get; set; }
        /// <summary>
        /// Integer bridge between the select's option values and the RoutingScheme enum: the getter
        /// casts the enum, and the setter maps 0 to Unicast and any other number (1, or even 7) to
        /// Multicast.
        /// </summary>
        private int RoutingInt
        {
            get => (int)DerivedViewModel.RoutingScheme;
            set
            {
                if (value == 0)
                {
                    DerivedViewModel.RoutingScheme = RoutingScheme.Unicast;
                }
                else
                {
                    DerivedViewModel.RoutingScheme = RoutingScheme.Multicast;
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The first render happens even when ShouldRender would return false, so this guard
            // keeps a missing view model from throwing; in that case nothing is emitted.
            if (DerivedViewModel == null)
            {
                return;
            }

            string Localize(string key) => SharedLocalizer.GetLocalizedHtmlString(key);

            // The three base port error flags are grouped so the single input shows one invalid
            // style and one tooltip, taken from the first of them that is set.
            var basePortProperties = new List<ViewModels.InvalidPropertyForStreamers>
            {
                ViewModels.InvalidPropertyForStreamers.BasePort_AlreadyInUse,
                ViewModels.InvalidPropertyForStreamers.BasePort_RTPBadGranularity,
                ViewModels.InvalidPropertyForStreamers.BasePort_OutOfRange
            };

            var friendlyNameProperties = new List<ViewModels.InvalidPropertyForStreamers>
            {
                ViewModels.InvalidPropertyForStreamers.FriendlyName_Empty,
                ViewModels.InvalidPropertyForStreamers.FriendlyName_InvalidChar
            };

            // Sequence numbers are hard-coded literals in source order; Blazor's diff matches them
            // between renders, so an added element needs its own fresh ascending numbers rather
            // than computed ones.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            // Title
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12");
            builder.OpenElement(6, "h2");
            builder.AddContent(7, Localize("RTPTitle"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Base port
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-xl-4");
            builder.AddContent(12, Localize("Baseport"));
            builder.CloseElement();
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-xl-8");
            builder.OpenElement(15, "input");
            // Appends "is-invalid" when any base port flag is set, otherwise an empty suffix.
            builder.AddAttribute(16, "class", "form-control " + CheckIfInvalid(basePortProperties));
            builder.AddAttribute(17, "title", ToolTipIfInvalid(basePortProperties, true));
            builder.AddAttribute(18, "type", "number");
            // The browser spinner is limited by min, max and step, and step comes from the view
            // model's port granularity.
            builder.AddAttribute(19, "min", DerivedViewModel.MinRTPStreamingBasePort);
            builder.AddAttribute(20, "max", DerivedViewModel.MaxStreamingBasePort);
            builder.AddAttribute(21, "step", DerivedViewModel.StreamingRTPBasePortGranularity);
            // Invariant culture keeps the number free of locale separators, matching the culture
            // the binder below parses with.
            builder.AddAttribute(22, "value", BindConverter.FormatValue(DerivedViewModel.BasePort, CultureInfo.InvariantCulture));
            // On change, the binder parses the text as an int using invariant culture and assigns
            // it to BasePort, which the view model can then validate.
            builder.AddAttribute(23, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => DerivedViewModel.BasePort = value), DerivedViewModel.BasePort, CultureInfo.InvariantCulture));
            // Marks "value" as updated by the onchange handler so the diff keeps the DOM value in
            // step with what the user typed, as @bind does.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Name
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col-xl-4");
            builder.AddContent(28, Localize("Name"));
            builder.CloseElement();
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "col-xl-8");
            builder.OpenElement(31, "input");
            builder.AddAttribute(32, "class", "form-control " + CheckIfInvalid(friendlyNameProperties));
            // Passing true makes the tooltip come from the shared localizer rather than the typed
            // one.
            builder.AddAttribute(33, "title", ToolTipIfInvalid(friendlyNameProperties, true));
            builder.AddAttribute(34, "type", "text");
            builder.AddAttribute(35, "size", "15");
            builder.AddAttribute(36, "value", BindConverter.FormatValue(DerivedViewModel.FriendlyName));
            builder.AddAttribute(37, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => DerivedViewModel.FriendlyName = value), DerivedViewModel.FriendlyName));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Network interface
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "col-xl-4");
            builder.AddContent(42, Localize("NetworkInterface"));
            builder.CloseElement();
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "col-xl-8");
            // The child selector receives the current interface and reports a new choice through
            // the callback, which writes it straight into the view model.
            builder.OpenComponent<NetworkIntefaceSelector>(45);
            builder.AddAttribute(46, "SelectedNetworkInterface", DerivedViewModel.SelectedNetworkInterface);
            builder.AddAttribute(47, "SelectedNetworkInterfaceChanged", EventCallback.Factory.Create<ViewModels.NetworkInterfaceViewModel>(this, new Action<ViewModels.NetworkInterfaceViewModel>(value => DerivedViewModel.SelectedNetworkInterface = value)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Routing scheme
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "col-xl-4");
            builder.AddContent(52, Localize("RoutingScheme"));
            builder.CloseElement();
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "col-xl-8");
            builder.OpenElement(55, "select");
            builder.AddAttribute(56, "class", "form-select");
            builder.AddAttribute(57, "name", "networkInterfaceSelector");
            builder.AddAttribute(58, "id", "listbox");
            // Formats RoutingInt so the select shows option "0" (unicast) or "1" (multicast).
            builder.AddAttribute(59, "value", BindConverter.FormatValue(RoutingInt));
            // The parsed option value goes through the RoutingInt setter, so a selection of "1"
            // becomes RoutingScheme.Multicast.
            builder.AddAttribute(60, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => RoutingInt = value), RoutingInt));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(61, "option");
            builder.AddAttribute(62, "value", "0");
            builder.AddContent(63, Localize("Unicast"));
            builder.CloseElement();
            builder.OpenElement(64, "option");
            builder.AddAttribute(65, "value", "1");
            builder.AddContent(66, Localize("Multicast"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Multicast address
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "col-xl-4");
            builder.AddContent(71, Localize("MulticastAddr"));
            builder.CloseElement();
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "col-xl-8");
            builder.OpenElement(74, "input");
            // Single-flag overloads are used here, since the multicast address has only one error
            // flag.
            builder.AddAttribute(75, "class", "form-control " + CheckIfInvalid(ViewModels.InvalidPropertyForStreamers.MulticastAddress));
            builder.AddAttribute(76, "title", ToolTipIfInvalid(ViewModels.InvalidPropertyForStreamers.MulticastAddress, true));
            builder.AddAttribute(77, "type", "text");
            // Disabled exactly while unicast is selected, because RoutingInt reads 0 only for that
            // scheme.
            builder.AddAttribute(78, "disabled", RoutingInt == 0);
            builder.AddAttribute(79, "value", BindConverter.FormatValue(DerivedViewModel.MulticastAddress));
            builder.AddAttribute(80, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => DerivedViewModel.MulticastAddress = value), DerivedViewModel.MulticastAddress));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Passes the current scheme back through the RoutingInt setter, so any scheme whose
        /// integer value is not 0 is stored as Multicast before the first render.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                RoutingInt = (int)DerivedViewModel.RoutingScheme;
            }

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Blocks re-renders until the view model has a streamer module, so the form is not redrawn
        /// against an unattached view model.
        /// </summary>
        protected override bool ShouldRender()
        {
            return DerivedViewModel != null && DerivedViewModel.StreamerModule != null;
        }

        /// <summary>
        /// The flag test requires every bit of propertyToCheck to be set in InvalidProperties; for
        /// example, with InvalidProperties = BasePort_AlreadyInUse | FriendlyName_Empty, checking
        /// FriendlyName_Empty returns "is-invalid".
        /// </summary>
        private string CheckIfInvalid(ViewModels.InvalidPropertyForStreamers propertyToCheck)
        {
            string retVal = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                retVal = "is-invalid";
            }

            return retVal;
        }

        /// <summary>
        /// Returns an empty title when the flag is clear; otherwise it looks up the enum member's
        /// name, in the shared localizer when isShared is true and in the typed localizer
        /// otherwise.
        /// </summary>
        private string ToolTipIfInvalid(ViewModels.InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string retVal = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    retVal = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    retVal = localizer[propertyToCheck.ToString()];
                }
            }

            return retVal;
        }

        /// <summary>
        /// List order decides nothing here, because any flag that is set gives the same
        /// "is-invalid" result, and the loop stops at the first one.
        /// </summary>
        private string CheckIfInvalid(List<ViewModels.InvalidPropertyForStreamers> propertyToCheckList)
        {
            string retVal = string.Empty;

            foreach (ViewModels.InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    retVal = "is-invalid";
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Only the first set flag in list order produces text; if both BasePort_AlreadyInUse and
        /// BasePort_OutOfRange are set, the already-in-use message is shown.
        /// </summary>
        private string ToolTipIfInvalid(List<ViewModels.InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            string retVal = string.Empty;

            foreach (ViewModels.InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        if (propertyToCheck == ViewModels.InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            // The out-of-range message alone gets the minimum and maximum RTP base
                            // ports as format arguments, so it can state the allowed range.
                            retVal = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString(), DerivedViewModel.MinRTPStreamingBasePort, DerivedViewModel.MaxRTPStreamingBasePort);
                            break;
                        }
                        else
                        {
                            retVal = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                            break;
                        }
                    }
                    else
                    {
                        retVal = localizer[propertyToCheck.ToString()];
                        break;
                    }
                }
            }

            return retVal;
        }
    }
}
