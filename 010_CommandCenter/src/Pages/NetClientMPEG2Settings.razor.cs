using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    public partial class NetClientMPEG2Settings : SettingsBaseView<NetClientMPEG2ViewModel>, IDisposable
    {
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<StreamerMPEG2> localizer { get; set; }

        #region "Net Client Radzen Component Data"
        /// <summary>
        /// The select's option values 0 and 1 are compared with the routing scheme's integer value.
        /// On write, 0 selects UNICAST and any other value selects MULTICAST. The multicast address
        /// field is disabled while this reads 0.
        /// </summary>
        private int RoutingInt
        {
            get
            {
                return (int)DerivedViewModel.RoutingScheme;
            }
            set
            {
                if (value == 0)
                {
                    DerivedViewModel.RoutingScheme = QUALETRO.Types.RoutingScheme.Unicast;
                }
                else
                {
                    DerivedViewModel.RoutingScheme = QUALETRO.Types.RoutingScheme.Multicast;
                }
            }
        }
        #endregion "Net Client Radzen Component Data"

        #region "OnInit"
        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                // Writing the current scheme back through the setter leaves it unchanged when it
                // is 0 and otherwise turns it into MULTICAST.
                RoutingInt = (int)DerivedViewModel.RoutingScheme;
            }

            await base.OnInitializedAsync();
        }
        #endregion "OnInit"

        /// <summary>
        /// Later renders are skipped until both the view model and its streamer module exist.
        /// Blazor does not call this for the first render, which is why the markup also checks the
        /// view model for null.
        /// </summary>
        protected override bool ShouldRender()
        {
            if (DerivedViewModel != null)
            {
                return DerivedViewModel.StreamerModule != null;
            }
            else
            {
                return false;
            }
        }

        #region "Utility methods"
        /// <summary>
        /// Check if a property is invalid and returns the necessary html code
        /// </summary>
        /// <param name="propertyToCheck">The property to check</param>
        /// <returns>"is-invalid" class if the property is invalid else empty</returns>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            // Returns "is-invalid" only when every bit of the flag is set in InvalidProperties. A
            // zero flag would always match.
            string Toret = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                Toret = "is-invalid";
            }
            return Toret;
        }

        /// <summary>
        /// Check if a property is invalid and returns the message to be display on the tooltip
        /// </summary>
        /// <param name="propertyToCheck">The property to check</param>
        /// <param name="isShared">Whether the html string is shared or in one of the resource files</param>
        /// <returns>The tooltip message</returns>
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string Toret = string.Empty;
            // Uses the same all-bits flag test as CheckIfInvalid, so the field's style and its
            // tooltip always agree.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    Toret = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    Toret = localizer[propertyToCheck.ToString()];
                }
            }
            return Toret;
        }


        /// <summary>
        /// Check if a property is invalid and returns the necessary html code
        /// </summary>
        /// <param name="propertyToCheckList">List of properties to check</param>
        /// <returns>"is-invalid" class if the property is invalid else empty</returns>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            // One matching flag is enough to mark the field invalid, and the rest of the list is
            // not checked.
            string Toret = string.Empty;
            foreach (var propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    Toret = "is-invalid";
                    break;
                }
            }

            return Toret;
        }

        /// <summary>
        /// Check if a property is invalid and returns the message to be display on the tooltip
        /// </summary>
        /// <param name="propertyToCheckList">List of properties to check</param>
        /// <param name="isShared">Whether the html string is shared or in one of the resource files</param>
        /// <returns>The tooltip message</returns>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            // Only the first matching flag in list order produces a message. For the base port, a
            // port that is both in use and out of range shows the in-use text.
            string Toret = string.Empty;

            foreach (var propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        //hack as we are passing parameters in the HTML string
                        if (propertyToCheck == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            // This message takes the allowed minimum and maximum port as format
                            // arguments, so it needs this separate call.
                            Toret = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString(), DerivedViewModel.MinStreamingBasePort, DerivedViewModel.MaxStreamingBasePort);
                        }
                        else
                        {
                            Toret = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                        }
                    }
                    else
                    {
                        Toret = localizer[propertyToCheck.ToString()];
                    }
                    break;
                }
            }

            return Toret;
        }
        #endregion "Utility methods"
    }
}
