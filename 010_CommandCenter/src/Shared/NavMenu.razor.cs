/*
 * Builds the side navigation as a Bootstrap pill list. Which links appear depends on the loaded
 * pipeline modules, the device subsystem and pin setup, the Docker image list and the signed-in
 * user's privileges. Every href starts with ProxySubpath, which OnInitializedAsync derives from
 * the current URL, so the links resolve under whatever path prefix the page was served from.
 * Events from the login, Docker and updater services trigger a re-render or drive the updater
 * modal, and Dispose detaches the same handlers. The render tree also hosts a status off-canvas
 * panel and three modals, whose references are captured during rendering for the reboot and update
 * flows.
 */
using CommandCenter.Data;
using CommandCenter.Pages;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;
using TallaBex;
using System;
using System.Linq;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace CommandCenter.Shared
{
    /// <summary>
    /// Navigation component that emits its markup directly through BuildRenderTree. It implements
    /// IDisposable so the service event subscriptions made in OnInitializedAsync are removed when
    /// the component leaves the page.
    /// </summary>
    public class NavMenu : ComponentBase, IDisposable
    {
        #region MEMBERS
#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Dispose sets this flag and OnSettingsDirty reads it, so a permission or Docker event
        /// that arrives after disposal does not call StateHasChanged on a component that is gone.
        /// </summary>
        private bool disposed = false;

        public const bool IS_DEBUG = false;

        /// <summary>
        /// Rebuilds the whole menu on every render, so each condition below is re-evaluated against
        /// current service state whenever StateHasChanged runs. The integer given with each call is
        /// the Blazor sequence number, which the diffing step uses to match frames between renders.
        /// Each call site therefore keeps its own fixed number, and a conditional block keeps its
        /// numbers whether or not it renders. Reusing one number at two sites, or computing numbers
        /// at runtime, can make the renderer pair up the wrong elements.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            // Bootstrap classes stack the pills vertically from the large breakpoint up and spread
            // them evenly on narrower screens. nowrap keeps long localized labels on a single
            // line.
            __builder.AddAttribute(1, "class", "nav flex-lg-column nav-pills justify-content-evenly");
            __builder.AddAttribute(2, "style", "white-space: nowrap");

            // The Encode item is emitted only when the pipeline service returns at least one
            // module of the VideoCapture type. With a count of zero, the whole list item is
            // skipped.
            if (pipelineService.GetModules(typeof(QUALETRO.Types.VideoCapture)).Count > 0)
            {
                __builder.OpenElement(3, "li");
                __builder.AddAttribute(4, "class", "nav-item");
                __builder.OpenComponent<NavLink>(5);
                __builder.AddAttribute(6, "class", "nav-link");
                // Each target is the proxy subpath followed by a page path. For example, with
                // ProxySubpath "/edge" this produces "/edge/Encode/Video".
                __builder.AddAttribute(7, "href", string.Format("{0}/Encode/Video", this.ProxySubpath));
                // Prefix matching keeps the link marked active while the browser is on any deeper
                // path that starts with this href.
                __builder.AddAttribute(8, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<NavLinkMatch>(NavLinkMatch.Prefix));
                __builder.AddAttribute(9, "ChildContent", (RenderFragment)((__builder2) =>
                {
                    __builder2.AddMarkupContent(10, "<span aria-hidden=\"true\"></span> ");
                    // The label is looked up in the shared localizer by key and cast to string.
                    // AddContent with a string adds it as a text node, not as markup.
                    __builder2.AddContent(11, (string)this.sharedLocalizer.GetLocalizedHtmlString("Encode"));
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            // Mirrors the Encode check above. Decode appears only when at least one LocalVideoOut
            // module is loaded.
            if (pipelineService.GetModules(typeof(QUALETRO.Types.Decoder.LocalVideoOut)).Count > 0)
            {
                __builder.OpenElement(12, "li");
                __builder.AddAttribute(13, "class", "nav-item");
                __builder.OpenComponent<NavLink>(14);
                __builder.AddAttribute(15, "class", "nav-link");
                __builder.AddAttribute(16, "href", string.Format("{0}/Decode", this.ProxySubpath));
                __builder.AddAttribute(17, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<NavLinkMatch>(NavLinkMatch.Prefix));
                __builder.AddAttribute(18, "ChildContent", (RenderFragment)((__builder2) =>
                {
                    __builder2.AddMarkupContent(19, "<span aria-hidden=\"true\"></span> ");
                    __builder2.AddContent(20, (string)this.sharedLocalizer.GetLocalizedHtmlString("Decode"));
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            // Always show the Transmuxing page
            __builder.OpenElement(21, "li");
            // This item has no condition, so Transmuxing is present for every subsystem and user,
            // authenticated or not.
            __builder.AddAttribute(22, "class", "nav-item");
            __builder.OpenComponent<NavLink>(23);
            __builder.AddAttribute(24, "class", "nav-link");
            __builder.AddAttribute(25, "href", string.Format("{0}/Transmuxing", this.ProxySubpath));
            __builder.AddAttribute(26, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<NavLinkMatch>(NavLinkMatch.Prefix));
            __builder.AddAttribute(27, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(28, "<span aria-hidden=\"true\"></span> ");
                __builder2.AddContent(29, (string)this.sharedLocalizer.GetLocalizedHtmlString("Transmuxing"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(30, "\r\n\r\n    ");
            __builder.OpenElement(31, "li");
            __builder.AddAttribute(32, "class", "nav-item");
            __builder.OpenComponent<NavLink>(33);
            __builder.AddAttribute(34, "class", "nav-link");
            __builder.AddAttribute(35, "href", string.Format("{0}/Network", this.ProxySubpath));
            __builder.AddAttribute(36, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(37, "<span aria-hidden=\"true\"></span> ");
                __builder2.AddContent(38, (string)this.sharedLocalizer.GetLocalizedHtmlString("Network"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(39, "\r\n\r\n    ");
            __builder.OpenElement(40, "li");
            __builder.AddAttribute(41, "class", "nav-item");
            __builder.OpenComponent<NavLink>(42);
            __builder.AddAttribute(43, "class", "nav-link");
            __builder.AddAttribute(44, "href", string.Format("{0}/Tally", this.ProxySubpath));
            __builder.AddAttribute(45, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(46, "<span aria-hidden=\"true\"></span>  ");
                __builder2.AddContent(47, (string)this.sharedLocalizer.GetLocalizedHtmlString("TallyTalkback"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            // Genlock is shown for the first UnitSubSystemID value tested here in every case. For
            // the second value, it is shown only when the information observer reports one of the
            // three listed PinIndex setups. Any other subsystem, or the second value with another
            // pin setup, omits the link. PinIndex is read only while rendering, so a change to it
            // appears after something else triggers a render.
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit ||
            (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit && (this.informationObserver.PinIndex == QUALETRO.Types.PinIndex.PinSetupTwoTwo ||
            this.informationObserver.PinIndex == QUALETRO.Types.PinIndex.PinSetupThreeOne || this.informationObserver.PinIndex == QUALETRO.Types.PinIndex.PinSetupThreeOneGenlockIn)))
            {
                __builder.OpenElement(48, "li");
                __builder.AddAttribute(49, "class", "nav-item");
                __builder.OpenComponent<NavLink>(50);
                __builder.AddAttribute(51, "class", "nav-link");
                __builder.AddAttribute(52, "href", string.Format("{0}/Genlock", this.ProxySubpath));
                __builder.AddAttribute(53, "ChildContent", (RenderFragment)((__builder2) =>
                {
                    __builder2.AddMarkupContent(54, "<span aria-hidden=\"true\"></span> ");
                    __builder2.AddContent(55, (string)this.sharedLocalizer.GetLocalizedHtmlString("Genlock"));
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            __builder.OpenElement(56, "li");
            __builder.AddAttribute(57, "class", "nav-item");
            __builder.OpenComponent<NavLink>(58);
            __builder.AddAttribute(59, "class", "nav-link");
            // The LocalPreview page is always listed, labelled with the DPOutput localization key.
            __builder.AddAttribute(60, "href", string.Format("{0}/LocalPreview", this.ProxySubpath));
            __builder.AddAttribute(61, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(62, "<span aria-hidden=\"true\"></span> ");
                __builder2.AddContent(63, (string)this.sharedLocalizer.GetLocalizedHtmlString("DPOutput"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(64, "\r\n    ");
            __builder.OpenElement(65, "li");
            __builder.AddAttribute(66, "class", "nav-item");
            __builder.OpenComponent<NavLink>(67);
            __builder.AddAttribute(68, "class", "nav-link");
            __builder.AddAttribute(69, "href", string.Format("{0}/time", this.ProxySubpath));
            __builder.AddAttribute(70, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(71, "<span aria-hidden=\"true\"></span> ");
                __builder2.AddContent(72, (string)this.sharedLocalizer.GetLocalizedHtmlString("DateTime"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(73, "\r\n    ");
            __builder.OpenElement(74, "li");
            __builder.AddAttribute(75, "class", "nav-item");
            __builder.OpenComponent<NavLink>(76);
            __builder.AddAttribute(77, "class", "nav-link");
            __builder.AddAttribute(78, "href", string.Format("{0}/Config", this.ProxySubpath));
            __builder.AddAttribute(79, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(80, "<span aria-hidden=\"true\"></span> ");
                __builder2.AddContent(81, (string)this.sharedLocalizer.GetLocalizedHtmlString("Configuration"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(82, "\r\n\r\n    ");
            // AuthorizeView renders the Authorized fragment only when the current authentication
            // state is authorized. No NotAuthorized fragment is supplied, so anonymous users get
            // nothing for this item.
            __builder.OpenComponent<AuthorizeView>(83);
            // The context argument carries the AuthenticationState but is not read; the fragment
            // always produces the same Logs link.
            __builder.AddAttribute(84, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
            {
                return (__builder2) =>
                {
                    __builder2.OpenElement(85, "li");
                    __builder2.AddAttribute(86, "class", "nav-item");
                    __builder2.OpenComponent<NavLink>(87);
                    __builder2.AddAttribute(88, "class", "nav-link");
                    __builder2.AddAttribute(89, "href", string.Format("{0}/Logs", this.ProxySubpath));
                    __builder2.AddAttribute(90, "ChildContent", (RenderFragment)((__builder3) =>
                    {
                        __builder3.AddMarkupContent(91, "<span aria-hidden=\"true\"></span> ");
                        __builder3.AddContent(92, (string)this.sharedLocalizer.GetLocalizedHtmlString("Logs"));
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                };
            }));
            __builder.CloseComponent();
            // SyncGroup is listed for every subsystem except the decoder value. It has no
            // AuthorizeView wrapper, so it appears regardless of authentication state.
            if (deviceService.SubSystemID != (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                __builder.OpenElement(93, "li");
                __builder.AddAttribute(94, "class", "nav-item");
                __builder.OpenComponent<NavLink>(95);
                __builder.AddAttribute(96, "class", "nav-link");
                __builder.AddAttribute(97, "href", string.Format("{0}/SyncGroup", this.ProxySubpath));
                __builder.AddAttribute(98, "Match", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<NavLinkMatch>(NavLinkMatch.Prefix));
                __builder.AddAttribute(99, "ChildContent", (RenderFragment)((__builder2) =>
                {
                    __builder2.AddMarkupContent(100, "<span aria-hidden=\"true\"></span> ");
                    __builder2.AddContent(101, (string)this.sharedLocalizer.GetLocalizedHtmlString("SyncGroup"));
                }
                ));
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            // Same pattern as the Logs item: the Users link renders only for an authorized state.
            __builder.OpenComponent<AuthorizeView>(110);
            __builder.AddAttribute(111, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
            {
                return (__builder2) =>
                {
                    __builder2.OpenElement(112, "li");
                    __builder2.AddAttribute(113, "class", "nav-item");
                    __builder2.OpenComponent<NavLink>(114);
                    __builder2.AddAttribute(115, "class", "nav-link");
                    __builder2.AddAttribute(116, "href", string.Format("{0}/Users", this.ProxySubpath));
                    __builder2.AddAttribute(117, "ChildContent", (RenderFragment)((__builder3) =>
                    {
                        __builder3.AddMarkupContent(118, "<span aria-hidden=\"true\"></span> ");
                        __builder3.AddContent(119, (string)this.sharedLocalizer.GetLocalizedHtmlString("UserManagement"));
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                };
            }));
            __builder.CloseComponent();

            __builder.AddMarkupContent(120, "\r\n\r\n    ");
            __builder.OpenComponent<AuthorizeView>(121);
            __builder.AddAttribute(122, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
            {
                return (__builder2) =>
                {
                    __builder2.OpenElement(123, "li");
                    __builder2.AddAttribute(124, "class", "nav-item");
                    __builder2.OpenComponent<NavLink>(125);
                    __builder2.AddAttribute(126, "class", "nav-link");
                    __builder2.AddAttribute(127, "href", string.Format("{0}/SrtStats", this.ProxySubpath));
                    __builder2.AddAttribute(128, "ChildContent", (RenderFragment)((__builder3) =>
                    {
                        __builder3.AddMarkupContent(129, "<span aria-hidden=\"true\"></span> ");
                        __builder3.AddContent(130, (string)this.sharedLocalizer.GetLocalizedHtmlString("SrtStats"));
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                };
            }));
            __builder.CloseComponent();

            // Walks the Docker image list in order and looks only at the first tag of each image.
            // Images whose RepoTags is null are skipped entirely.
            foreach (var image in dockerService.ImagesList)
            {
                if (image.RepoTags != null)
                {
                    // The prefix test goes through the null-conditional operator and compares the
                    // result with true. An empty tag array, where FirstOrDefault returns null,
                    // therefore fails the test instead of throwing. The admin flag and a non-empty
                    // signed-in user name are both required, in addition to the AuthorizeView
                    // check.
                    if (image.RepoTags.FirstOrDefault()?.StartsWith("valratra/edge-control") == true && loginService.UserPriviledges.IsAdmin && !string.IsNullOrEmpty(loginService.SignedInUser))
                    {
                        __builder.OpenComponent<AuthorizeView>(131);
                        __builder.AddAttribute(132, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
                        {
                            return (__builder2) =>
                            {
                                __builder2.OpenElement(133, "li");
                                __builder2.AddAttribute(134, "class", "nav-item");
                                __builder2.OpenComponent<NavLink>(135);
                                __builder2.AddAttribute(136, "class", "nav-link");
                                __builder2.AddAttribute(137, "href", string.Format("{0}/docker", this.ProxySubpath));
                                __builder2.AddAttribute(138, "ChildContent", (RenderFragment)((__builder3) =>
                                {
                                    __builder3.AddMarkupContent(139, "<span aria-hidden=\"true\"></span> ");
                                    __builder3.AddContent(140, (string)this.sharedLocalizer.GetLocalizedHtmlString("Docker"));
                                }
                                ));
                                __builder2.CloseComponent();
                                __builder2.CloseElement();
                            };
                        }));
                        __builder.CloseComponent();
                        // Leaving the loop after the first qualifying image means at most one
                        // Docker link is rendered, however many images match. Within one image,
                        // the prefix test is tried before the substring test below.
                        break;
                    }
                    // Reached only for an image that failed the prefix test above. Here the first
                    // tag must contain the given substring anywhere. A match links to a different
                    // Docker page under the same Docker label.
                    if (image.RepoTags?.FirstOrDefault() != null && image.RepoTags.FirstOrDefault().Contains("txedge") && loginService.UserPriviledges.IsAdmin && !string.IsNullOrEmpty(loginService.SignedInUser))
                    {
                        __builder.OpenComponent<AuthorizeView>(141);
                        __builder.AddAttribute(142, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
                        {
                            return (__builder2) =>
                            {
                                __builder2.OpenElement(143, "li");
                                __builder2.AddAttribute(144, "class", "nav-item");
                                __builder2.OpenComponent<NavLink>(145);
                                __builder2.AddAttribute(146, "class", "nav-link");
                                __builder2.AddAttribute(147, "href", string.Format("{0}/techexdocker", this.ProxySubpath));
                                __builder2.AddAttribute(148, "ChildContent", (RenderFragment)((__builder3) =>
                                {
                                    __builder3.AddMarkupContent(149, "<span aria-hidden=\"true\"></span> ");
                                    __builder3.AddContent(150, (string)this.sharedLocalizer.GetLocalizedHtmlString("Docker"));
                                }
                                ));
                                __builder2.CloseComponent();
                                __builder2.CloseElement();
                            };
                        }));
                        __builder.CloseComponent();
                        break;
                    }
                }
            }

            // About is listed only for an authorized authentication state.
            __builder.OpenComponent<AuthorizeView>(151);
            __builder.AddAttribute(152, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
            {
                return (__builder2) =>
                {
                    __builder2.OpenElement(153, "li");
                    __builder2.AddAttribute(154, "class", "nav-item");
                    __builder2.OpenComponent<NavLink>(155);
                    __builder2.AddAttribute(156, "class", "nav-link");
                    __builder2.AddAttribute(157, "href", string.Format("{0}/About", this.ProxySubpath));
                    __builder2.AddAttribute(158, "ChildContent", (RenderFragment)((__builder3) =>
                    {
                        __builder3.AddMarkupContent(159, "<span aria-hidden=\"true\"></span> ");
                        __builder3.AddContent(160, (string)this.sharedLocalizer.GetLocalizedHtmlString("About"));
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                };
            }));
            __builder.CloseComponent();

            // The Updater link needs three things: the admin flag, a non-empty signed-in user
            // name, and an authorized state from AuthorizeView.
            if (loginService.UserPriviledges.IsAdmin && !string.IsNullOrEmpty(loginService.SignedInUser))
            {
                __builder.OpenComponent<AuthorizeView>(161);
                __builder.AddAttribute(162, "Authorized", (RenderFragment<AuthenticationState>)((context) =>
                {
                    return (__builder2) =>
                    {
                        __builder2.OpenElement(163, "li");
                        __builder2.AddAttribute(164, "class", "nav-item");
                        __builder2.OpenComponent<NavLink>(165);
                        __builder2.AddAttribute(166, "class", "nav-link");
                        __builder2.AddAttribute(167, "href", string.Format("{0}/Updater", this.ProxySubpath));
                        __builder2.AddAttribute(168, "ChildContent", (RenderFragment)((__builder3) =>
                        {
                            __builder3.AddMarkupContent(169, "<span aria-hidden=\"true\"></span> ");
                            __builder3.AddContent(170, (string)this.sharedLocalizer.GetLocalizedHtmlString("Updater"));
                        }
                        ));
                        __builder2.CloseComponent();
                        __builder2.CloseElement();
                    };
                }));
                __builder.CloseComponent();
            }

            // LoginDisplay is rendered directly inside the list, between the Updater item and the
            // Status item.
            __builder.OpenComponent<LoginDisplay>(171);
            __builder.CloseComponent();

            __builder.AddMarkupContent(172, "\r\n\r\n    ");
            __builder.OpenElement(173, "li");
            // mt-5 adds a top margin, visually separating this group of status and settings items
            // from the page links above.
            __builder.AddAttribute(174, "class", "nav-item mt-5");
            __builder.OpenComponent<NavLink>(175);
            __builder.AddAttribute(176, "class", "nav-link buttonPointer");
            // This NavLink has no href. Bootstrap's data attributes make a click toggle the
            // off-canvas element whose id matches data-bs-target. That target and aria-controls
            // must name the id given to the panel further down, or the toggle finds nothing.
            __builder.AddAttribute(177, "data-bs-toggle", "offcanvas");
            __builder.AddAttribute(178, "data-bs-target", "#offcanvasScrolling");
            __builder.AddAttribute(179, "aria-controls", "offcanvasScrolling");
            __builder.AddAttribute(180, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddContent(181, (string)this.sharedLocalizer.GetLocalizedHtmlString("Status"));
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(182, "\r\n\r\n    ");
            __builder.OpenElement(183, "li");
            __builder.AddAttribute(184, "class", "nav-item");
            __builder.OpenComponent<NavLink>(185);
            __builder.AddAttribute(186, "class", "nav-link");
            __builder.AddAttribute(187, "href", string.Format("{0}/AdvancedStatus", this.ProxySubpath));
            __builder.AddAttribute(188, "ChildContent", (RenderFragment)((__builder2) =>
            {
                __builder2.AddMarkupContent(189, "<span aria-hidden=\"true\"></span> ");
                __builder2.AddContent(190, (string)this.sharedLocalizer.GetLocalizedHtmlString("AdvancedStatus"));
                __builder2.AddMarkupContent(191, "\r\n\r\n            ");
                __builder2.OpenElement(192, "img");
                __builder2.AddAttribute(193, "class", "visible-always status-icon status-icon-mini");
                // A small icon inside the Advanced Status link. Its click handler calls
                // NavigateToNewTab, which opens the status page in a separate browser tab.
                __builder2.AddAttribute(194, "src", "edge/img/box-arrow-up-right.svg");
                __builder2.AddAttribute(195, "title", "Open in new window");
                __builder2.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(196, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.NavigateToNewTab)));
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.AddMarkupContent(197, "\r\n\r\n    ");
            __builder.OpenElement(198, "li");
            __builder.AddAttribute(199, "class", "nav-item px-1");
            __builder.OpenElement(200, "div");
            __builder.AddAttribute(201, "class", "btn theme-button");
            // Here onclick is a plain string attribute, so the browser calls the page's
            // ChangeTheme JavaScript function directly. No .NET handler runs.
            __builder.AddAttribute(202, "onclick", "ChangeTheme()");
            __builder.AddAttribute(203, "title", (string)this.sharedLocalizer.GetLocalizedHtmlString("ThemeTooltip"));
            __builder.AddMarkupContent(204, "<span aria-hidden=\"true\"></span> ");
            __builder.AddContent(205, (string)this.sharedLocalizer.GetLocalizedHtmlString("Theme"));
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.AddMarkupContent(206, "\r\n\r\n    ");
            __builder.OpenElement(207, "li");
            __builder.AddAttribute(208, "class", "nav-item mt-5");
            // The culture switcher sits in its own list item, again with a top margin.
            __builder.OpenComponent<CultureSwitcherComponent>(209);
            __builder.CloseComponent();
            __builder.CloseElement();

            // The reboot button is rendered only when UserPriviledges is not null and its
            // CanReboot flag is true.
            if (loginService.UserPriviledges != null && loginService.UserPriviledges.CanReboot)
            {
                __builder.OpenElement(210, "li");
                __builder.AddAttribute(211, "class", "nav-item mt-5");
                __builder.OpenElement(212, "button");
                __builder.AddAttribute(213, "id", "RebootButton");
                __builder.AddAttribute(214, "class", "btn btn-primary");
                // The click runs RebootAsync through an EventCallback created with this component
                // as receiver. Blazor therefore re-renders this menu once the handler's task
                // completes.
                __builder.AddAttribute(215, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.RebootAsync)));
                __builder.AddAttribute(216, "data-toggle", "modal");
                __builder.AddAttribute(217, "data-target", "#ApplyModalNetwork");
                __builder.AddContent(218, (string)this.sharedLocalizer.GetLocalizedHtmlString("RebootButton"));
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Closes the list opened at the top. The panel and the modals that follow are siblings
            // of the list, not items in it.
            __builder.CloseElement();

            __builder.AddMarkupContent(219, "\r\n\r\n");
            // Bottom off-canvas status panel. data-bs-scroll true and data-bs-backdrop false keep
            // the page behind it scrollable and clickable while it is open. Its id is the target
            // of the Status item above, and aria-labelledby points at the heading id set below.
            __builder.OpenElement(220, "div");
            __builder.AddAttribute(221, "class", "offcanvas offcanvas-bottom border mx-1");
            __builder.AddAttribute(222, "style", "box-shadow: 0rem .5rem 1rem 1rem rgba(0,0,0,.45) !important");
            __builder.AddAttribute(223, "data-bs-scroll", "true");
            __builder.AddAttribute(224, "data-bs-backdrop", "false");
            __builder.AddAttribute(225, "tabindex", "-1");
            __builder.AddAttribute(226, "id", "offcanvasScrolling");
            __builder.AddAttribute(227, "aria-labelledby", "offcanvasScrollingLabel");
            __builder.OpenElement(228, "div");
            __builder.AddAttribute(229, "class", "offcanvas-header");
            __builder.OpenElement(230, "div");
            __builder.AddAttribute(231, "class", "d-flex");
            __builder.OpenElement(232, "img");
            __builder.AddAttribute(233, "class", "visible-always status-icon");
            __builder.AddAttribute(234, "src", "edge/img/box-arrow-up-right.svg");
            __builder.AddAttribute(235, "title", "Open in new window");
            // Same new-tab handler as the icon in the Advanced Status link, placed in the panel
            // header.
            __builder.AddAttribute(236, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, new System.Func<System.Threading.Tasks.Task>(this.NavigateToNewTab)));
            __builder.CloseElement();
            __builder.AddMarkupContent(237, "\r\n            ");
            __builder.OpenElement(238, "h5");
            __builder.AddAttribute(239, "class", "offcanvas-title mt-1");
            __builder.AddAttribute(240, "id", "offcanvasScrollingLabel");
            __builder.AddContent(241, (string)this.sharedLocalizer.GetLocalizedHtmlString("Status"));
            __builder.CloseElement();
            __builder.CloseElement();
            // data-bs-dismiss lets Bootstrap close the panel entirely on the client, without a
            // .NET round trip.
            __builder.AddMarkupContent(242, "\r\n        <button type=\"button\" class=\"delete-button\" data-bs-dismiss=\"offcanvas\" aria-label=\"Close\"></button>");
            __builder.CloseElement();
            __builder.AddMarkupContent(243, "\r\n    ");
            __builder.OpenElement(244, "div");
            __builder.AddAttribute(245, "class", "offcanvas-body");
            // The Status component is always part of the render tree. Bootstrap only shows or
            // hides the panel through classes, so the component exists even while the panel is
            // closed.
            __builder.OpenComponent<Status>(246);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.AddMarkupContent(247, "\r\n\r\n");
            __builder.OpenComponent<ApplyModalNetwork>(248);
            // Error and MessageString are passed on every render, so any change to either field
            // reaches the modal on the next render.
            __builder.AddAttribute(249, "Error", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.Error));
            __builder.AddAttribute(250, "MessageString", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(this.MessageString));
            // Stores the rendered modal instance in applyModalNetwork. RebootAsync calls methods
            // on this reference.
            __builder.AddComponentReferenceCapture(251, (Action<object>)((__value) => this.applyModalNetwork = (ApplyModalNetwork)__value));
            __builder.CloseComponent();

            __builder.AddMarkupContent(252, "\r\n");
            __builder.OpenComponent<ResultModal>(253);
            // Captured so that Reboot can show failure details in this modal.
            __builder.AddComponentReferenceCapture(254, (Action<object>)((__value) => this.resultModal = (ResultModal)__value));
            __builder.CloseComponent();

            __builder.AddMarkupContent(255, "\r\n");
            __builder.OpenComponent<UpdaterModal>(256);
            // Captured for OnRunningChange. The reference is assigned only after a render, which
            // is why that handler checks it for null.
            __builder.AddComponentReferenceCapture(257, (Action<object>)((__value) => this.updaterModal = (UpdaterModal)__value));
            __builder.CloseComponent();
        }

#pragma warning restore IDE1006 // Naming Styles

        /// <summary>
        /// Filled by the reference captures at the end of BuildRenderTree. They stay null until the
        /// component has rendered once.
        /// </summary>
        private ApplyModalNetwork applyModalNetwork { get; set; }
        private ResultModal resultModal { get; set; }
        private UpdaterModal updaterModal { get; set; }

        [Inject]
        private NavigationManager navManager { get; set; }
        [Inject]
        private LocalizationService sharedLocalizer { get; set; }
        [Inject]
        private IInformationObserver informationObserver { get; set; }
        [Inject]
        private IUpdaterService updaterService { get; set; }
        /// <summary>
        /// Supplies both the image list read during rendering and the two events that request a
        /// re-render.
        /// </summary>
        [Inject]
        private IDockerService dockerService { get; set; }
        [Inject]
        private IPipelineService pipelineService { get; set; }
        [Inject]
        private IDeviceService deviceService { get; set; }
        [Inject]
        private ILoginService loginService { get; set; }
        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        /// <summary>
        /// Both values go to ApplyModalNetwork as parameters. Nothing in this class changes them
        /// after initialization.
        /// </summary>
        private string Error = "";
        private string MessageString = "RebootQuestion";

        /// <summary>
        /// Route prefix used for every link. It keeps this default when the current URL path does
        /// not contain the trim target; otherwise OnInitializedAsync replaces it.
        /// </summary>
        private string ProxySubpath = "/edge";

        #endregion

        #region METHODS

        /// <summary>
        /// Subscribes to service events and computes ProxySubpath. Every handler attached here is
        /// detached in Dispose, so adding a subscription here needs a matching removal there.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            loginService.UserPermissionsUpdated += OnSettingsDirty;
            dockerService.DockerDoneLoading += OnSettingsDirty;
            dockerService.ImageChanged += OnContainerOrImageChanged;

            // Keeps only the unescaped path and query of the current absolute URI, dropping the
            // scheme, host and port.
            string fullpath = new System.Uri(navManager.Uri).GetComponents(System.UriComponents.PathAndQuery, System.UriFormat.Unescaped);
            string trimTarget = "edge";
            if (fullpath.Contains(trimTarget))
                ProxySubpath = fullpath.Substring(0, fullpath.IndexOf(trimTarget) + trimTarget.Length);

            // The updater status event drives the updater modal and the redirect to login in
            // OnRunningChange.
            updaterService.StatusResponseChanged += OnRunningChange;
        }

       
        /// <summary>
        /// An async void event handler, so any exception escaping it is not returned to the code
        /// that raised the event. Each status update is first forwarded to the modal on the
        /// component's dispatcher through InvokeAsync, and only when the modal reference has been
        /// captured.
        /// </summary>
        public async void OnRunningChange(object? source, ProviderUpdateStatusResponseEventArgs runData)
        {
            if (updaterModal != null)
            {
                await InvokeAsync(() =>
                {
                    updaterModal.UpdateStatus(runData);
                });
            }

            // An update counts as running when CurrentStage is between 1 and TotalStages inclusive
            // and PercentComplete is not 100. Stage 2 of 5 at 40 percent opens the modal if it is
            // closed. Stage 0, a stage past TotalStages, or 100 percent goes to the else branch,
            // which acts only if the modal is currently open.
            if (runData.CurrentStage > 0 && runData.CurrentStage <= runData.TotalStages && runData.PercentComplete != 100)
            {
                if (updaterModal != null && !updaterModal.isOpened)
                {
                    await updaterModal.Open();
                }
            }
            else if (updaterModal != null && updaterModal.isOpened)
            {
                //Close the modal
                await updaterModal.Close();

                //Navigate to the login page
                try
                {
                    // Builds the login address from BaseUri plus a fixed path rather than from
                    // ProxySubpath. Passing true forces a full browser load instead of client-side
                    // routing.
                    string loginUri = navManager.BaseUri + "edge/Login";
                    navManager.NavigateTo(loginUri, true);
                }
                catch (Exception ex)
                {
                    // A navigation failure is written to the console and swallowed, so the handler
                    // still completes.
                    Console.WriteLine("Navigation Error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the confirmation dialog and checks DialogDone every 500 ms until it becomes true.
        /// It then closes the dialog before reading Answer. A false answer ends here; only a true
        /// answer reaches Reboot.
        /// </summary>
        private async Task RebootAsync()
        {
            await applyModalNetwork.Open();
            while (applyModalNetwork.DialogDone == false)
                await Task.Delay(500);
            await applyModalNetwork.Close();

            if (applyModalNetwork.Answer == false)
                return;

            await Reboot();
        }

        /// <summary>
        /// Shared handler for the permission-update and Docker-loaded events. It moves onto the
        /// component's dispatcher with InvokeAsync before calling StateHasChanged, as Blazor
        /// requires when work starts outside the renderer's context. The disposed check and the
        /// catch keep a late event from becoming an unhandled exception.
        /// </summary>
        private async void OnSettingsDirty()
        {
            await InvokeAsync(() =>
            {
                try
                {
                    if (disposed)
                        return;
                    StateHasChanged();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            });
        }

        /// <summary>
        /// Re-renders when a Docker container or image changes, so the Docker link is recomputed
        /// against the current image list.
        /// </summary>
        private async void OnContainerOrImageChanged()
        {
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            // Set before any handler is detached, so an event already being processed sees the
            // component as disposed.
            disposed = true;
            loginService.UserPermissionsUpdated -= OnSettingsDirty;
            dockerService.DockerDoneLoading -= OnSettingsDirty;
            dockerService.ImageChanged -= OnContainerOrImageChanged;
            updaterService.StatusResponseChanged -= OnRunningChange;
        }
        // <summary>
        // Method to open device status in new browser tab
        // </summary>
        public async Task NavigateToNewTab()
        {
            // The address comes from BaseUri plus a fixed path, independent of ProxySubpath.
            string uri = navManager.BaseUri + "edge/AdvancedStatusPage";
            // Calls the browser's window.open through JS interop with the _blank target. The
            // returned object is ignored.
            await jsRuntime.InvokeAsync<object>("open", uri, "_blank");
        }

        /// <summary>
        /// Asks the device service to reboot. A successful result does nothing further here; a
        /// failed one opens the result modal with the result's Details text.
        /// </summary>
        public async Task Reboot()
        {
            QUALETRO.Types.Result result;

            result = await deviceService.RebootAsync();
            if (!result.IsSuccess) //if we have an error, open the modal and show the error
            {
                await resultModal.Open(result.Details);
            }
        }
        #endregion
    }
}
