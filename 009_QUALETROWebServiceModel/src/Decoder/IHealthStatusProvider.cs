/*
 * Contract for reporting a named component's health as a flag plus text messages.
 */
using System.Collections.Generic;
using System.Text;

namespace QUALETRO.WebServiceModel.Decoder
{
    public interface IHealthStatusProvider
    {
        string Name { get; }

        bool IsHealthy { get;  }

        IEnumerable<string> Messages { get; }
    }
}
