using System;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace QUALETRO.Device.Menu_Pages
{
    /// <summary>
    /// Menu page to display the device temperature (in C and F).
    /// </summary>
    internal class TempPage : MenuPage
    {
        private LowLevelFrontEnd frontEnd = null;

        public TempPage(string name, LowLevelFrontEnd frontEnd) : base(name, false)
        {
            this.frontEnd = frontEnd;
            SetupThermometers(this.frontEnd).GetAwaiter().GetResult();
        }
        public override void RefreshInformation()
        {
            SetupThermometers(frontEnd).GetAwaiter().GetResult();
        }

        private async Task SetupThermometers(LowLevelFrontEnd frontEnd)
        {
            // ConfigureAwait(false) lets the continuation run without the caller's context, which
            // the synchronous callers above are blocking.
            var resultThermometers = await frontEnd.RetrieveThermometersAsync().ConfigureAwait(false);
            var result = resultThermometers.Item1;
            var thermometers = resultThermometers.Item2.ToArray();

            ScreenInformation[0] = "Device Temperature:";
            if (result.IsSuccess && thermometers.Length > 0)
            {
                double tempCelcius = thermometers[0].Temperature;
                for (int i = 1; i < thermometers.Length; ++i)
                {
                    tempCelcius = Math.Max(tempCelcius, thermometers[i].Temperature);
                }
                
                // For example 45.0 C gives 9 * 45 / 5 + 32 = 113.0 F; en-US formatting keeps a
                // period as the decimal separator.
                double tempFahrenheit = 9 * tempCelcius / 5 + 32;

                var ci = new System.Globalization.CultureInfo("en-US");
                ScreenInformation[1] = tempCelcius.ToString("0.0", ci) + " C (" + tempFahrenheit.ToString("0.0", ci) + " F)";
            }
            else
            {
                ScreenInformation[1] = "Not Available.";
            }
        }
    }
}
