using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace CommandCenter.Data
{
    /// <summary>
    /// A component that re-renders from device events with the culture of its circuit: events
    /// arrive on other threads, whose culture is the process default.
    /// </summary>
    public abstract class ComponentBaseWithCulture : ComponentBase
    {
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        private readonly CultureInfo uiCulture = CultureInfo.CurrentUICulture;

        protected Task InvokeAsyncWithCulture(Action workItem)
        {
            return InvokeAsync(() =>
            {
                CultureInfo.CurrentCulture = culture;
                CultureInfo.CurrentUICulture = uiCulture;
                workItem();
            });
        }
    }
}
