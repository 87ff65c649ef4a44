/*
 * Builds an RTMP streamer settings panel by writing the Blazor render tree by hand, binding each
 * input to the view model exposed as DerivedViewModel. BuildRenderTree emits the rows in a fixed
 * order: enable switch, stream URL, audio pair radios, push location, name, network interface,
 * stream name, authentication switch, then username and password. Validation flags in
 * DerivedViewModel.InvalidProperties are turned into an "is-invalid" CSS class and a localized
 * tooltip by the CheckIfInvalid and ToolTipIfInvalid helpers. When credentials already exist, the
 * username and password inputs show localized placeholder text instead of real values. Focus
 * handlers clear and restore that text, and the property setters keep it from ever reaching the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Has no markup file; its UI comes entirely from the BuildRenderTree override below, and the
    /// view model comes from the SettingsBaseView base class.
    /// </summary>
    public class StreamerRTMPSettings : SettingsBaseView<StreamerRTMPViewModel>, IDisposable
    {
        /// <summary>
        /// Shared localizer for labels and validation texts common to several pages, read through
        /// GetLocalizedHtmlString.
        /// </summary>
        [Inject] private LocalizationService SharedLocalizer { get; set; }
        /// <summary>
        /// Page-specific localizer keyed on StreamerRTMP; it supplies the title, the push-location
        /// and auth labels, the credential placeholders and the non-shared tooltips.
        /// </summary>
        [Inject] private IStringLocalizer<StreamerRTMP> localizer { get; set; }

        /// <summary>
        /// Sequence numbers are literals tied to each call site, and the renderer's diff matches
        /// elements by them. A new element needs its own unused number, and conditional blocks keep
        /// theirs whether or not they are emitted.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Renders nothing until the base class has supplied a view model; ShouldRender guards
            // the same case.
            if (DerivedViewModel is null)
                return;

            // Each list groups the flags that belong to one input: any one set flag marks that
            // input invalid, and the first set flag in list order picks the tooltip.
            // PathSuffixPushLocation_AlreadyInUse is in both this list and the stream-name list,
            // so that one flag highlights both inputs.
            var pushLocationProperties = new List<InvalidPropertyForStreamers>
            {
                InvalidPropertyForStreamers.RtmpPushLocationInvalid,
                InvalidPropertyForStreamers.RtmpPushLocationRequired,
                InvalidPropertyForStreamers.PathSuffixPushLocation_AlreadyInUse
            };
            var friendlyNameProperties = new List<InvalidPropertyForStreamers>
            {
                InvalidPropertyForStreamers.FriendlyName_Empty,
                InvalidPropertyForStreamers.FriendlyName_InvalidChar
            };
            var pathSuffixProperties = new List<InvalidPropertyForStreamers>
            {
                InvalidPropertyForStreamers.PathSuffixPushLocation_AlreadyInUse,
                InvalidPropertyForStreamers.PathSuffixRTMP_InvalidChar
            };
            var userNameProperties = new List<InvalidPropertyForStreamers>
            {
                InvalidPropertyForStreamers.RtmpUserNameInvalid,
                InvalidPropertyForStreamers.RtmpUserNameRequired
            };
            var passwordProperties = new List<InvalidPropertyForStreamers>
            {
                InvalidPropertyForStreamers.RtmpPasswordInvalid,
                InvalidPropertyForStreamers.RtmpPasswordRequired
            };

            // Outer container that wraps every row; it is closed by the last CloseElement in this
            // method.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            // Title with the enable switch
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12");
            builder.OpenElement(6, "h2");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(9, localizer["Title"].Value);
            builder.CloseElement();
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "checkbox");
            builder.AddAttribute(14, "name", "IsEnabled");
            builder.AddAttribute(15, "class", "clickable form-check-input");
            builder.AddAttribute(16, "id", "IsEnabled");
            // BindConverter formats the bool for the checked attribute, and the binder on the next
            // line writes the browser's new value back to IsEnabled.
            builder.AddAttribute(17, "checked", BindConverter.FormatValue(DerivedViewModel.IsEnabled));
            builder.AddAttribute(18, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.IsEnabled = value, DerivedViewModel.IsEnabled));
            // Tells the renderer that the browser itself changes "checked" when the user toggles
            // the switch, so the diff treats that attribute as already updated.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The warning uses hard-coded English markup rather than a localizer key, and it
            // appears whenever this flag is set, whatever other flags are set.
            if (DerivedViewModel.InvalidProperties.HasFlag(InvalidPropertyForStreamers.StreamTypeIncompatibleWithPCM))
            {
                builder.AddMarkupContent(19, "<div class=\"row align-items-center mt-1 mb-3\"><div class=\"col-xl-12\"><span class=\"text-invalid\">Audio capture PCM mode is incompatible with stream type</span></div></div>");
            }

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-xl-12");
            // The stream URL is shown as plain text content, which the renderer HTML-encodes.
            builder.AddContent(24, DerivedViewModel.StreamURL);
            builder.CloseElement();
            builder.CloseElement();

            // Audio
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-xl-12");
            builder.OpenElement(29, "b");
            builder.AddContent(30, (string)SharedLocalizer.GetLocalizedHtmlString("Audio"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "col-xl-4");
            builder.AddContent(35, (string)SharedLocalizer.GetLocalizedHtmlString("AudioSelection"));
            builder.CloseElement();
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col-xl-8");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "row gx-0");
            // All eight radios share the name "AudioSelection", so the browser lets only one be
            // checked. Each call passes its own sequence (40–43 and 46–49) as a region number, and
            // the lambda routes the choice to the matching AudioPairNFlag setter.
            AddAudioPairRadio(builder, 40, "FirstPairSelected", "1-2", DerivedViewModel.FirstAudioPairSelected, AudioPair1Flag, value => AudioPair1Flag = value);
            AddAudioPairRadio(builder, 41, "SecondPairSelected", "3-4", DerivedViewModel.SecondAudioPairSelected, AudioPair2Flag, value => AudioPair2Flag = value);
            AddAudioPairRadio(builder, 42, "ThirdPairSelected", "5-6", DerivedViewModel.ThirdAudioPairSelected, AudioPair3Flag, value => AudioPair3Flag = value);
            AddAudioPairRadio(builder, 43, "FourthPairSelected", "7-8", DerivedViewModel.FourthAudioPairSelected, AudioPair4Flag, value => AudioPair4Flag = value);
            builder.CloseElement();
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "row gx-0");
            AddAudioPairRadio(builder, 46, "FifthPairSelected", "9-10", DerivedViewModel.FifthAudioPairSelected, AudioPair5Flag, value => AudioPair5Flag = value);
            AddAudioPairRadio(builder, 47, "SixthPairSelected", "11-12", DerivedViewModel.SixthAudioPairSelected, AudioPair6Flag, value => AudioPair6Flag = value);
            AddAudioPairRadio(builder, 48, "SeventhPairSelected", "13-14", DerivedViewModel.SeventhAudioPairSelected, AudioPair7Flag, value => AudioPair7Flag = value);
            AddAudioPairRadio(builder, 49, "EightPairSelected", "15-16", DerivedViewModel.EightAudioPairSelected, AudioPair8Flag, value => AudioPair8Flag = value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Stream settings
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "row align-items-center mt-3 mb-1");
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "col-xl-12");
            builder.OpenElement(54, "b");
            builder.AddContent(55, (string)SharedLocalizer.GetLocalizedHtmlString("StreamSettings"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Push location
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "col-xl-4");
            builder.AddContent(60, localizer["PushLocation"].Value);
            builder.CloseElement();
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "col-xl-8");
            builder.OpenElement(63, "input");
            // Gives "form-control is-invalid" when any push-location flag is set, and
            // "form-control " otherwise.
            builder.AddAttribute(64, "class", "form-control " + CheckIfInvalid(pushLocationProperties));
            // false selects the page localizer, so the tooltip key is the flag's enum member name
            // looked up in the StreamerRTMP resources.
            builder.AddAttribute(65, "title", ToolTipIfInvalid(pushLocationProperties, false));
            builder.AddAttribute(66, "type", "text");
            builder.AddAttribute(67, "size", "30");
            // Length limits come from the view model, so the browser stops input at the same bound
            // the view model uses.
            builder.AddAttribute(68, "maxlength", DerivedViewModel.LocationMaxLength);
            builder.AddAttribute(69, "value", BindConverter.FormatValue(DerivedViewModel.PushLocation));
            builder.AddAttribute(70, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.PushLocation = value, DerivedViewModel.PushLocation));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Friendly name
            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "col-xl-4");
            builder.AddContent(75, (string)SharedLocalizer.GetLocalizedHtmlString("Name"));
            builder.CloseElement();
            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "col-xl-8");
            builder.OpenElement(78, "input");
            builder.AddAttribute(79, "class", "form-control " + CheckIfInvalid(friendlyNameProperties));
            // true selects the shared localizer, so friendly-name tooltips come from the shared
            // resources keyed by the enum member name.
            builder.AddAttribute(80, "title", ToolTipIfInvalid(friendlyNameProperties, true));
            builder.AddAttribute(81, "type", "text");
            builder.AddAttribute(82, "size", "15");
            builder.AddAttribute(83, "value", BindConverter.FormatValue(DerivedViewModel.FriendlyName));
            builder.AddAttribute(84, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.FriendlyName = value, DerivedViewModel.FriendlyName));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Network interface
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(87, "div");
            builder.AddAttribute(88, "class", "col-xl-4");
            builder.AddContent(89, (string)SharedLocalizer.GetLocalizedHtmlString("NetworkInterface"));
            builder.CloseElement();
            builder.OpenElement(90, "div");
            builder.AddAttribute(91, "class", "col-xl-8");
            // Child component that receives the current interface and reports a new choice through
            // the callback, which writes it straight to the view model.
            builder.OpenComponent<NetworkIntefaceSelector>(92);
            builder.AddAttribute(93, "SelectedNetworkInterface", DerivedViewModel.SelectedNetworkInterface);
            builder.AddAttribute(94, "SelectedNetworkInterfaceChanged", EventCallback.Factory.Create<NetworkInterfaceViewModel>(this, (NetworkInterfaceViewModel value) => DerivedViewModel.SelectedNetworkInterface = value));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // Stream name
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(97, "div");
            builder.AddAttribute(98, "class", "col-xl-4");
            builder.AddContent(99, (string)SharedLocalizer.GetLocalizedHtmlString("StreamName"));
            builder.CloseElement();
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "col-xl-8");
            builder.OpenElement(102, "input");
            builder.AddAttribute(103, "class", "form-control " + CheckIfInvalid(pathSuffixProperties));
            builder.AddAttribute(104, "title", ToolTipIfInvalid(pathSuffixProperties, true));
            builder.AddAttribute(105, "type", "text");
            builder.AddAttribute(106, "size", "10");
            builder.AddAttribute(107, "maxlength", DerivedViewModel.PathSuffixRTMPMaxLength);
            builder.AddAttribute(108, "value", BindConverter.FormatValue(DerivedViewModel.PathSuffix));
            builder.AddAttribute(109, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.PathSuffix = value, DerivedViewModel.PathSuffix));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Authentication switch
            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(112, "div");
            builder.AddAttribute(113, "class", "col-xl-12");
            builder.OpenElement(114, "input");
            builder.AddAttribute(115, "class", "clickable form-check-input");
            builder.AddAttribute(116, "type", "checkbox");
            builder.AddAttribute(117, "name", "UseAuth");
            builder.AddAttribute(118, "id", "UseAuth");
            builder.AddAttribute(119, "checked", BindConverter.FormatValue(DerivedViewModel.UseAuthentication));
            builder.AddAttribute(120, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.UseAuthentication = value, DerivedViewModel.UseAuthentication));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.OpenElement(121, "label");
            builder.AddAttribute(122, "class", "form-check-label");
            builder.AddAttribute(123, "for", "UseAuth");
            builder.AddContent(124, localizer["UseAuth"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The info line appears only when credentials have been edited and other streams use
            // the same push location. It is emitted as a bare column div, outside the row wrappers
            // used elsewhere.
            if (DerivedViewModel.AreCredentialsDirty && DerivedViewModel.MultipleStreamsWithSamePushLocationExist)
            {
                builder.OpenElement(125, "div");
                builder.AddAttribute(126, "class", "col-xl-12");
                builder.AddMarkupContent(127, "<img src=\"edge/img/info-circle-fill.svg\"> ");
                builder.AddContent(128, localizer["MultiplePush"].Value);
                builder.CloseElement();
            }

            // Username
            builder.OpenElement(129, "div");
            builder.AddAttribute(130, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(131, "div");
            builder.AddAttribute(132, "class", "col-xl-4");
            builder.AddContent(133, (string)SharedLocalizer.GetLocalizedHtmlString("Username"));
            builder.CloseElement();
            builder.OpenElement(134, "div");
            builder.AddAttribute(135, "class", "col-xl-8");
            builder.OpenElement(136, "input");
            builder.AddAttribute(137, "class", "form-control " + CheckIfInvalid(userNameProperties));
            builder.AddAttribute(138, "title", ToolTipIfInvalid(userNameProperties, false));
            builder.AddAttribute(139, "type", "text");
            builder.AddAttribute(140, "size", "10");
            builder.AddAttribute(141, "maxlength", DerivedViewModel.UsernameMaxLength);
            // Username and password are disabled while authentication is off; when the value is
            // false, the renderer leaves the boolean attribute out.
            builder.AddAttribute(142, "disabled", !DerivedViewModel.UseAuthentication);
            // Focus clears the "credentials exist" placeholder so the user types into an empty
            // box, and leaving the field restores it if nothing was entered.
            builder.AddAttribute(143, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, SetUsernameText));
            builder.AddAttribute(144, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, ResetUserNameTag));
            // Bound to UsernameStr rather than the view model so the placeholder text can be
            // displayed without being stored as a username.
            builder.AddAttribute(145, "value", BindConverter.FormatValue(UsernameStr));
            builder.AddAttribute(146, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => UsernameStr = value, UsernameStr));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Password
            builder.OpenElement(147, "div");
            builder.AddAttribute(148, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(149, "div");
            builder.AddAttribute(150, "class", "col-xl-4");
            builder.AddContent(151, (string)SharedLocalizer.GetLocalizedHtmlString("Password"));
            builder.CloseElement();
            builder.OpenElement(152, "div");
            builder.AddAttribute(153, "class", "col-xl-8");
            builder.OpenElement(154, "input");
            builder.AddAttribute(155, "class", "form-control " + CheckIfInvalid(passwordProperties));
            builder.AddAttribute(156, "title", ToolTipIfInvalid(passwordProperties, false));
            // PasswdType shows the placeholder as readable text, while real input is masked.
            builder.AddAttribute(157, "type", PasswdType);
            builder.AddAttribute(158, "maxlength", DerivedViewModel.PasswordMaxLength);
            builder.AddAttribute(159, "disabled", !DerivedViewModel.UseAuthentication);
            builder.AddAttribute(160, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, SetPasswordText));
            builder.AddAttribute(161, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, ResetPasswordTag));
            builder.AddAttribute(162, "value", BindConverter.FormatValue(PasswordStr));
            builder.AddAttribute(163, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => PasswordStr = value, PasswordStr));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Emits one radio and its label inside a region, so the inner sequence numbers 0–14 form
        /// their own space and can repeat across the eight calls. The caller's sequence argument
        /// keeps each region distinct from the others.
        /// </summary>
        private void AddAudioPairRadio(RenderTreeBuilder builder, int sequence, string id, string label, bool isSelected, AudioPairFlags pairFlag, Action<AudioPairFlags> select)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-xl-3");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "class", "form-check-input");
            builder.AddAttribute(4, "type", "radio");
            builder.AddAttribute(5, "id", id);
            builder.AddAttribute(6, "name", "AudioSelection");
            // isSelected comes from the view model's per-pair bool, so the checked state always
            // reflects the model, not the browser's last click.
            builder.AddAttribute(7, "checked", isSelected);
            // Pair selection is locked while analog audio is enabled or the audio is PCM.
            builder.AddAttribute(8, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
            // The radio's value is the pair's enum member formatted as a string.
            builder.AddAttribute(9, "value", BindConverter.FormatValue<AudioPairFlags>(pairFlag));
            // On change, the binder parses the posted string back into an AudioPairFlags value and
            // passes it to select, which in every call here is an AudioPairNFlag setter.
            builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder<AudioPairFlags>(this, select, pairFlag));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "class", "form-check-label");
            builder.AddAttribute(13, "for", id);
            builder.AddContent(14, label);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The getter supplies the fixed enum member used as this radio's value. The setter ignores
        /// the incoming value and only sets FirstAudioPairSelected to true, so choosing the radio
        /// is enough to select its pair; the seven properties below follow the same pattern.
        /// </summary>
        private AudioPairFlags AudioPair1Flag
        {
            get => AudioPairFlags.AudioPair1;
            set => DerivedViewModel.FirstAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair2Flag
        {
            get => AudioPairFlags.AudioPair2;
            set => DerivedViewModel.SecondAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair3Flag
        {
            get => AudioPairFlags.AudioPair3;
            set => DerivedViewModel.ThirdAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair4Flag
        {
            get => AudioPairFlags.AudioPair4;
            set => DerivedViewModel.FourthAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair5Flag
        {
            get => AudioPairFlags.AudioPair5;
            set => DerivedViewModel.FifthAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair6Flag
        {
            get => AudioPairFlags.AudioPair6;
            set => DerivedViewModel.SixthAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair7Flag
        {
            get => AudioPairFlags.AudioPair7;
            set => DerivedViewModel.SeventhAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair8Flag
        {
            get => AudioPairFlags.AudioPair8;
            set => DerivedViewModel.EightAudioPairSelected = true;
        }
        /// <summary>
        /// When the stored credentials exist, both fields start with localized placeholder text.
        /// Because the setters skip the view model when the value equals the placeholder, this step
        /// leaves UserName and Password untouched.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel is not null && DerivedViewModel.CredentialsExist)
            {
                // The LocalizedString converts implicitly to string here; the same key is compared
                // against in the setter and in the focus handlers.
                UsernameStr = localizer["UsernameExist"];
                PasswordStr = localizer["PasswordExist"];
            }

            // Runs after the placeholders are set, so anything the base initialization renders
            // already sees them.
            await base.OnInitializedAsync();
        }
        protected override bool ShouldRender()
        {
            // Rendering is suppressed until both the view model and its StreamerModule are
            // available, which keeps BuildRenderTree from reading a half-loaded model.
            return DerivedViewModel is not null && DerivedViewModel.StreamerModule is not null;
        }
        /// <summary>
        /// The signature matches PropertyChangedEventHandler; InvokeAsync moves StateHasChanged
        /// onto the renderer's synchronization context, because the event may be raised from
        /// another thread.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            => await InvokeAsync(() => { StateHasChanged(); }); //Control UI updates with asynchronous context.
        /// <summary>
        /// Exposes BasePort as text. int.Parse throws FormatException for non-numeric text,
        /// OverflowException beyond the int range, and ArgumentNullException for null.
        /// </summary>
        private string BasePortStr
        {
            get
            {
                return DerivedViewModel.BasePort.ToString();
            }
            set
            {
                DerivedViewModel.BasePort = int.Parse(value);
            }
        }

        /// <summary>
        /// Backing fields start empty rather than null so the Equals checks below can run before
        /// any value is assigned.
        /// </summary>
        string credentialUsername = string.Empty;
        string credentialPassword = string.Empty;
        private string UsernameStr
        {
            get => credentialUsername;
            // Always keeps the typed text for display, but forwards it to the view model only when
            // it differs from the placeholder. For example, if the field still reads the
            // "UsernameExist" text, UserName keeps its stored value.
            set
            {
                credentialUsername = value;
                if (!credentialUsername.Equals(localizer["UsernameExist"]))
                {
                    DerivedViewModel.UserName = credentialUsername;
                }
            }
        }
        private string PasswordStr
        {
            get => credentialPassword;
            // Same rule as the username: the "PasswordExist" placeholder is displayed but never
            // written to DerivedViewModel.Password.
            set
            {
                credentialPassword = value;
                if (!credentialPassword.Equals(localizer["PasswordExist"]))
                {
                    DerivedViewModel.Password = credentialPassword;
                }
            }
        }
        private string PasswdType
        {
            get
            {
                // Returns "text" only while existing credentials are shown by their placeholder,
                // so the hint is readable; any other value, including an empty field, uses
                // "password" masking.
                if (DerivedViewModel.CredentialsExist && credentialPassword.Equals(localizer["PasswordExist"]))
                    return "text";
                else return "password";
            }
        }
        /// <summary>
        /// Writes the backing field directly, bypassing UsernameStr's setter, so clearing the
        /// placeholder on focus does not change the view model's UserName.
        /// </summary>
        private void SetUsernameText()
        {
            if (DerivedViewModel.CredentialsExist && credentialUsername.Equals(localizer["UsernameExist"]))
            {
                credentialUsername = string.Empty;
            }
        } 
        /// <summary>
        /// On focus out, puts the placeholder back if the field is still empty. Trace: the field
        /// reads the placeholder, focus makes it "", blur without typing restores the placeholder,
        /// and UserName is never assigned.
        /// </summary>
        private void ResetUserNameTag()
        {
            if (DerivedViewModel.CredentialsExist && credentialUsername.Equals(string.Empty))
            {
                credentialUsername = localizer["UsernameExist"];
            }
        }
        /// <summary>
        /// Same as SetUsernameText for the password; clearing it also switches PasswdType to
        /// "password", because the field no longer equals the placeholder.
        /// </summary>
        private void SetPasswordText()
        {
            if (DerivedViewModel.CredentialsExist && credentialPassword.Equals(localizer["PasswordExist"]))
            {
                credentialPassword = string.Empty;
            }
        }
        /// <summary>
        /// Restores the password placeholder when the field was left empty, which also makes
        /// PasswdType return "text" again.
        /// </summary>
        private void ResetPasswordTag()
        {
            if (DerivedViewModel.CredentialsExist && credentialPassword.Equals(string.Empty))
            {
                credentialPassword = localizer["PasswordExist"];
            }
        }

        /// <summary>
        /// Single-flag check: the masked test requires every bit of propertyToCheck to be set. For
        /// example, with InvalidProperties = A | B, checking A gives "is-invalid", and checking a
        /// value that also includes C gives an empty string.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            var valid = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                valid = "is-invalid";
            }
            return valid;
        }
        /// <summary>
        /// Uses the same bit test. On a match, the tooltip key is the enum member's name, taken
        /// from the shared localizer when isShared is true and from the page localizer otherwise.
        /// Without a match, it returns an empty string, so the title attribute is empty.
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            var valToolTip = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    valToolTip = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    valToolTip = localizer[propertyToCheck.ToString()];
                }
            }
            return valToolTip;
        }
        /// <summary>
        /// List version used by BuildRenderTree: it stops at the first flag that is set, since one
        /// match is enough to mark the input invalid.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            var valid = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    valid = "is-invalid";
                    break;
                }
            }
            return valid;
        }
        /// <summary>
        /// Only the first set flag in list order gives the tooltip. For the push-location list, if
        /// both RtmpPushLocationInvalid and PathSuffixPushLocation_AlreadyInUse are set, the text
        /// comes from the RtmpPushLocationInvalid key and the second message is not shown.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            var valToolTip = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        valToolTip = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                    }
                    else
                    {
                        valToolTip = localizer[propertyToCheck.ToString()];
                    }

                    // Leaving at the first match makes list order the priority rule; reordering a
                    // list changes which message the user sees.
                    break;
                }
            }
            return valToolTip;
        }
    }
}
