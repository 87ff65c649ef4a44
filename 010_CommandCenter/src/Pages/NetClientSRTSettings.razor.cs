/*
 * Code-behind for an SRT network-client settings page: it maps a numeric protocol selection onto
 * the derived view model, disables bonding in Rendezvous mode, and turns the view model's
 * InvalidProperties flags into CSS classes and localized tooltips. Re-renders are skipped while
 * the view model or its StreamerModule is null.
 */
using CommandCenter.ViewModels;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public partial class NetClientSRTSettings
    {
        [Parameter]
        public bool ShowConnectionBonding { get; set; }

        private int SrtProtocolInt
        {
            get => (int)DerivedViewModel.ProtocolType;
            // Integer values that match none of the three handled SrtProtocolType members are
            // ignored, leaving ProtocolType unchanged.
            set
            {
                if (value == (int)SrtProtocolType.Listener)
                {
                    DerivedViewModel.ProtocolType = SrtProtocolType.Listener;
                    // Choosing Listener also copies the selected network interface's IPv4 address
                    // into UnicastAddress. This reads SelectedNetworkInterface, so that interface
                    // has to be set before the switch to Listener.
                    DerivedViewModel.UnicastAddress = DerivedViewModel.SelectedNetworkInterface.Ipv4Address;

                }
                if (value == (int)SrtProtocolType.Caller)
                    DerivedViewModel.ProtocolType = SrtProtocolType.Caller;
                if (value == (int)SrtProtocolType.Rendezvous)
                    DerivedViewModel.ProtocolType = SrtProtocolType.Rendezvous;
            }
        }

        private bool BondingDisabled => DerivedViewModel.ProtocolType.Equals(SrtProtocolType.Rendezvous);

        private string SetPassphraseHolder()
        {
            var defaultMessage = string.Empty;
            // The placeholder hints at a stored passphrase only when credentials exist, encryption
            // is on and no new passphrase has been typed. In every other case it stays empty.
            if (DerivedViewModel.CredentialsExist && DerivedViewModel.EnableEncryption && string.IsNullOrEmpty(DerivedViewModel.Passphrase))
            {
                defaultMessage = localizer["PassphraseExist"];
            }
            return defaultMessage;
        }

        protected override bool ShouldRender() => (DerivedViewModel != null && DerivedViewModel.StreamerModule != null);

        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck, string invalidClass, string validClass)
        {
            // A flag counts as invalid only when all its bits are set in InvalidProperties. For a
            // combined mask A|B where only A is set, validClass is returned.
            if (!((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck))
                return validClass;

            return invalidClass;
        }

        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            var validationMessage = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                    validationMessage = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                else validationMessage = localizer[propertyToCheck.ToString()];
            }
            return validationMessage;
        }



        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            string invalidString = string.Empty;
            // Returns "is-invalid" as soon as any listed flag is fully set, and an empty string if
            // none is or the list is empty.
            foreach (var property in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & property) == property)
                {
                    invalidString = "is-invalid";
                    break;
                }
            }

            return invalidString;
        }

        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            var validationMessage = string.Empty;

            // Only the first invalid property in list order supplies the message; later ones are
            // ignored.
            foreach (var property in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & property) == property)
                {
                    if (isShared)
                    {
                        // BasePort_OutOfRange is formatted with the minimum and maximum streaming
                        // base ports so the message can show the allowed range.
                        if (property == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            validationMessage = SharedLocalizer.GetLocalizedHtmlString(property.ToString(), DerivedViewModel.MinStreamingBasePort, DerivedViewModel.MaxStreamingBasePort);
                            break;
                        }

                        validationMessage = SharedLocalizer.GetLocalizedHtmlString(property.ToString());
                        break;
                    }
                    else validationMessage = localizer[property.ToString()];
                    break;
                }
            }

            return validationMessage;
        }
    }
}
