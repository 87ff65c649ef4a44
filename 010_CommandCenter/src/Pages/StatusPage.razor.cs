/*
 * Renders a pagination bar over either the output or the input stream mapping of a shared view
 * model, chosen by IsOutput, with pages of four entries each. The current page lives in the view
 * model as OutputStartIndex or InputStartIndex. Each click writes the new start index there and
 * then invokes PageChangeCB so the parent can react. The component subscribes to the view model's
 * OnChange in OnInitializedAsync and re-renders whenever it fires, which keeps the bar in step
 * with changes made elsewhere; Dispose removes that subscription. ViewModel must be supplied as a
 * parameter, since both the subscription and rendering dereference it.
 */
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CommandCenter.Pages;

public class StatusPaginator: ComponentBase, IDisposable
{
    #region EventsHandlers

    /// <summary>
    /// Blazor assigns parameters before this runs, so ViewModel is already set here; a null
    /// ViewModel would throw at the subscription.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        ViewModel.OnChange += OnChangedHandler;

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Detaching the handler stops the view model from holding a reference to this component and
    /// calling StateHasChanged on it after it has left the page.
    /// </summary>
    public void Dispose()
    {
        ViewModel.OnChange -= OnChangedHandler;
    }

    private void OnChangedHandler()
    {
        // InvokeAsync runs StateHasChanged on the renderer's synchronization context, whichever
        // thread raised OnChange; the returned task is discarded rather than awaited.
        _ = InvokeAsync(() =>
        {
            StateHasChanged();
        });
    }

    /// <summary>
    /// The index is stored before the callback runs, so the parent already sees the new
    /// OutputStartIndex when PageChangeCB fires. No range check happens here; the values come from
    /// the rendered buttons as a page start, or the current start plus or minus four.
    /// </summary>
    public async void ChangeOutputPage(int index)
    {
        ViewModel.OutputStartIndex = index;

        await PageChangeCB.InvokeAsync();
    }

    /// <summary>
    /// Same as ChangeOutputPage but for InputStartIndex; the two indices are independent, so paging
    /// one list leaves the other unchanged.
    /// </summary>
    public async void ChangeInputPage(int index)
    {
        ViewModel.InputStartIndex = index;

        await PageChangeCB.InvokeAsync();
    }
    #endregion

    #region Parameters

    [Parameter]
    public IAdvancedStatusViewModel ViewModel { get; set; }

    [Parameter]
    public EventCallback PageChangeCB { get; set; }

    /// <summary>
    /// Chooses which list and which start index the bar drives: the output ones when true, the
    /// input ones when false.
    /// </summary>
    [Parameter]
    public bool IsOutput { get; set; } //Is input otherwise

    #endregion

    #region BuildRenderTree
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Each branch uses its own fixed sequence numbers, so Blazor's diff can match elements
        // between renders even when Previous or Next switches between its static disabled markup
        // and its clickable form.
        __builder.OpenElement(0, "nav");
        __builder.AddAttribute(1, "aria-label", "stream-nav");
        __builder.OpenElement(2, "ul");
        __builder.AddAttribute(3, "class", "pagination");
        if (IsOutput)
        {
            // At index zero there is no earlier page, so Previous is emitted as static disabled
            // markup with no click handler.
            if (ViewModel.OutputStartIndex == 0)
            {
                __builder.AddMarkupContent(4, "<li class=\"page-item disabled\"><a class=\"page-link user-select-none\">Previous</a></li>");
            }
            else
            {
                __builder.OpenElement(5, "li");
                __builder.AddAttribute(6, "class", "page-item");
                __builder.OpenElement(7, "a");
                __builder.AddAttribute(8, "class", "page-link user-select-none");
                __builder.AddAttribute<MouseEventArgs>(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                    {
                        // Steps back one page of four, e.g. from a start of 8 to 4.
                        ChangeOutputPage(ViewModel.OutputStartIndex - 4);
                        return;
                    }));
                __builder.AddContent(10, "Previous");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            // One item per page of four: with 10 mappings, i takes 0, 4 and 8, giving page numbers
            // 1, 2 and 3. An empty mapping renders no numbered items at all.
            for (int i = 0; i < ViewModel.OutputStreamMapping.Count; i += 4)
            {
                // The loop variable is copied because a for-loop shares one i across all
                // iterations; a lambda capturing i would see its final value (12 for 10 mappings),
                // and every button would jump past the last page.
                int pageStart = i;
                int pageNumber = pageStart / 4 + 1;
                // A page is marked active only when the start index equals its start exactly, so a
                // start index that is not a multiple of four leaves no item active.
                if (ViewModel.OutputStartIndex == i)
                {
                    __builder.OpenElement(11, "li");
                    __builder.AddAttribute(12, "class", "page-item active");
                    __builder.AddAttribute(13, "aria-current", "page");
                    __builder.OpenElement(14, "a");
                    __builder.AddAttribute(15, "class", "page-link user-select-none");
                    __builder.AddAttribute<MouseEventArgs>(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                        {
                            // The active item still navigates to its own start, which sets the
                            // same index again and fires PageChangeCB again.
                            ChangeOutputPage(pageStart);
                            return;
                        }));
                    __builder.AddContent(17, pageNumber);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(18, "li");
                    __builder.AddAttribute(19, "class", "page-item");
                    __builder.OpenElement(20, "a");
                    __builder.AddAttribute(21, "class", "page-link user-select-none");
                    __builder.AddAttribute<MouseEventArgs>(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                        {
                            ChangeOutputPage(pageStart);
                            return;
                        }));
                    __builder.AddContent(23, pageNumber);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            // Next is enabled while another page follows: with 10 mappings it is clickable at
            // start 0 and 4, and disabled at 8 because 8 + 4 is not below 10. An empty mapping
            // leaves both Previous and Next disabled.
            if (ViewModel.OutputStartIndex + 4 < ViewModel.OutputStreamMapping.Count)
            {
                __builder.OpenElement(24, "li");
                __builder.AddAttribute(25, "class", "page-item");
                __builder.OpenElement(26, "a");
                __builder.AddAttribute(27, "class", "page-link user-select-none");
                __builder.AddAttribute<MouseEventArgs>(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                    {
                        ChangeOutputPage(ViewModel.OutputStartIndex + 4);
                        return;
                    }));
                __builder.AddContent(29, "Next");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                __builder.AddMarkupContent(30, "<li class=\"page-item disabled\"><a class=\"page-link user-select-none\">Next</a></li>");
            }
        }
        else
        {
            // The input branch mirrors the output one, reading InputStartIndex and
            // InputStreamMapping and calling ChangeInputPage.
            if (ViewModel.InputStartIndex == 0)
            {
                __builder.AddMarkupContent(31, "<li class=\"page-item disabled\"><a class=\"page-link user-select-none\">Previous</a></li>");
            }
            else
            {
                __builder.OpenElement(32, "li");
                __builder.AddAttribute(33, "class", "page-item");
                __builder.OpenElement(34, "a");
                __builder.AddAttribute(35, "class", "page-link user-select-none");
                __builder.AddAttribute<MouseEventArgs>(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                    {
                        ChangeInputPage(ViewModel.InputStartIndex - 4);
                        return;
                    }));
                __builder.AddContent(37, "Previous");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            for (int i = 0; i < ViewModel.InputStreamMapping.Count; i += 4)
            {
                // Copied per iteration for the same closure reason as in the output loop.
                int pageStart = i;
                int pageNumber = pageStart / 4 + 1;
                if (ViewModel.InputStartIndex == i)
                {
                    __builder.OpenElement(38, "li");
                    __builder.AddAttribute(39, "class", "page-item active");
                    __builder.AddAttribute(40, "aria-current", "page");
                    __builder.OpenElement(41, "a");
                    __builder.AddAttribute(42, "class", "page-link user-select-none");
                    __builder.AddAttribute<MouseEventArgs>(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                        {
                            ChangeInputPage(pageStart);
                            return;
                        }));
                    __builder.AddContent(44, pageNumber);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(45, "li");
                    __builder.AddAttribute(46, "class", "page-item");
                    __builder.OpenElement(47, "a");
                    __builder.AddAttribute(48, "class", "page-link user-select-none");
                    __builder.AddAttribute<MouseEventArgs>(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                        {
                            ChangeInputPage(pageStart);
                            return;
                        }));
                    __builder.AddContent(50, pageNumber);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            // Same rule as for output: Next needs at least one entry beyond the current page of
            // four.
            if (ViewModel.InputStartIndex + 4 < ViewModel.InputStreamMapping.Count)
            {
                __builder.OpenElement(51, "li");
                __builder.AddAttribute(52, "class", "page-item");
                __builder.OpenElement(53, "a");
                __builder.AddAttribute(54, "class", "page-link user-select-none");
                __builder.AddAttribute<MouseEventArgs>(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => 
                    {
                        ChangeInputPage(ViewModel.InputStartIndex + 4);
                        return;
                    }));
                __builder.AddContent(56, "Next");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                __builder.AddMarkupContent(57, "<li class=\"page-item disabled\"><a class=\"page-link user-select-none\">Next</a></li>");
            }
        }
        // Closes the ul and then the nav opened at the top; both branches leave the builder at the
        // same depth, so these two closes match either one.
        __builder.CloseElement();
        __builder.CloseElement();
    }
    #endregion
}
