/*
 * Backs a settings page for an RTSP network client, reading its data from the derived view model
 * supplied by the settings base class. Helpers used by the markup turn the view model's
 * invalid-property bit flags into a CSS class and a localized tooltip. Each flag is looked up by
 * its enum name in either a shared localizer or a page-specific one. RoutingInt lets an
 * integer-bound control drive the routing scheme. Rendering waits until the view model and its
 * streamer module exist, since the helpers dereference the view model.
 */
using Microsoft.AspNetCore.Components;
using CommandCenter.Data;
using CommandCenter.ViewModels;
using CommandCenter.Services;
using Microsoft.AspNetCore.Http;
using QUALETRO.Types;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Components.Authorization;

namespace CommandCenter.Pages
{
    public partial class NetClientRTSPSettings : SettingsBaseView<NetClientRTSPViewModel>, IDisposable
    {
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        [Inject]
        private IStringLocalizer<StreamerRTSP> localizer { get; set; }

        /// <summary>
        /// The setter maps 0 to Unicast and any other value, such as 1 or 5, to Multicast, while
        /// the getter returns the enum's underlying number cast to int.
        /// </summary>
        private int RoutingInt
        {
            get { return (int)DerivedViewModel.RoutingScheme; }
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

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        protected override bool ShouldRender()
        {
            //ONLY render whenever the model is loaded.
            return DerivedViewModel != null && DerivedViewModel.StreamerModule != null;
        }

        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            string classCheck = string.Empty;
            // A property counts as invalid only when all of its bits are set in InvalidProperties,
            // so a combined flag needs every component flagged.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                classCheck = "is-invalid";
            }
            return classCheck;
        }
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string returnString = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if(isShared)
                {
                    // The enum member name serves as the resource key in both localizers.
                    returnString = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    returnString = localizer[propertyToCheck.ToString()];
                }
            }
            return returnString;
        }
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            string classCheck = string.Empty;
            // Returns "is-invalid" as soon as any listed property is flagged, and an empty list or
            // no match yields an empty string.
            foreach(var property in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & property) == property)
                {
                    classCheck = "is-invalid";
                    break;
                }
            }

            return classCheck;
        }
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            string returnString = string.Empty;
            // Only the first flagged property in list order supplies the tooltip, so the list
            // order decides which message wins.
            foreach (var property in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & property) == property)
                {
                    if (isShared)
                    {
                        returnString = SharedLocalizer.GetLocalizedHtmlString(property.ToString());
                    }
                    else
                    {
                        returnString = localizer[property.ToString()];
                    }
                    break;
                }
            }

            return returnString;
        }
    }
}
