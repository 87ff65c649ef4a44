/*
 * Draws a tab strip and exposes itself to its child content as a cascading value, so children can
 * reach AddPage and RemovePage. Registered pages are kept in insertion order, with one button
 * each. The first page registered becomes active, and clicking a button makes its page active.
 * When nothing is registered, a localized message replaces the buttons. The child content renders
 * after the strip.
 */
using CommandCenter.Data;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.Pages
{
    public class SrtStatsControl : ComponentBase
    {
        [Inject]
        private IStringLocalizer<SrtStatsTab> localizer { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }
        /// <summary>
        /// Order decides button order; nothing rejects duplicates, so adding the same tab twice
        /// gives two buttons.
        /// </summary>
        public List<SrtStatsTab> Pages = new List<SrtStatsTab>();
        public SrtStatsTab ActivePage { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<SrtStatsControl>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(3, "div");
                content.AddAttribute(4, "class", "nav nav-tabs mt-2");
                content.AddAttribute(5, "role", "group");
                foreach (var tabPage in Pages)
                {
                    content.OpenElement(6, "button");
                    content.AddAttribute(7, "type", "button");
                    content.AddAttribute(8, "class", "nav-item " + GetButtonClass(tabPage));
                    // foreach gives each iteration its own tabPage, so each button's lambda
                    // activates its own page.
                    content.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActivatePage(tabPage)));
                    content.AddContent(10, tabPage.StreamerName);
                    content.CloseElement();
                }
                // Shown only while no page is registered; the strip container and child content
                // still render.
                if (Pages.Count <= 0)
                {
                    content.OpenElement(11, "h5");
                    content.AddContent(12, localizer["NoSRTStreamPresent"].Value);
                    content.CloseElement();
                }
                content.CloseElement();
                content.AddMarkupContent(13, "\r\n    ");
                content.AddContent(14, ChildContent);
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Only the first registration sets ActivePage, so later pages leave the current selection
        /// alone; StateHasChanged redraws the buttons.
        /// </summary>
        internal void AddPage(SrtStatsTab tabPage)
        {
            Pages.Add(tabPage);
            if (Pages.Count == 1)
            {
                ActivePage = tabPage;
            }
            StateHasChanged();
        }

        /// <summary>
        /// List.Remove drops the first matching entry and does nothing if the page is absent.
        /// </summary>
        internal void RemovePage(SrtStatsTab tabPage)
        {
            Pages.Remove(tabPage);
            StateHasChanged();
        }
        
        private string GetButtonClass(SrtStatsTab page)
        {
            return page == ActivePage ? "nav-link active" : "nav-link";
        }

        /// <summary>
        /// No StateHasChanged here, because the EventCallback created with this component as
        /// receiver re-renders it after the click handler returns.
        /// </summary>
        private void ActivatePage(SrtStatsTab page)
        {
            ActivePage = page;
        }
    }
}
