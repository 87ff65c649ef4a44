/*
 * Probes a candidate unit address with an info request inside a child lifetime scope. It turns the
 * answer into a discovery result, or into null when the unit is of another type or reports neither
 * a customer tag nor a unit UUID.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using Maevex.WebServiceModel;

namespace TallaBex.Internal
{
    internal sealed class MaevexFirstContactClient : IUnitFirstContactClient
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(MaevexFirstContactClient));

        public async Task<UnitPresenceEntry> ContactUnitAsync(string unitTypeUrn, Uri uri, CancellationToken cancellationToken)
        {
            UriBuilder uriBuilder = new UriBuilder(uri);
            ILifetimeScope scope = await Operation.CreateChildScope(uriBuilder, false, cancellationToken);
            IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>();
            InfoRequestResponse infoResponse = null;
            try
            {
                infoResponse = await client.PutAsync(new InfoRequest(), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            }
            catch (Exception e) when (ExceptionFilter.IsUnitNotFoundException(e))
            {
                // Not-found failures are rethrown as UnitNotFoundException carrying the expected
                // URN and address; other exceptions propagate unchanged.
                throw new UnitNotFoundException(unitTypeUrn, uri);
            }

            // `?.Equals(...) != false` is true when the value is null or equals the empty Guid
            // string, so a unit is rejected only when both identifiers are missing or empty.
            if (unitTypeUrn != infoResponse.Info.UnitTypeUrn ||
                ((infoResponse.Info.CustomerTag?.Equals(Guid.Empty.ToString()) != false) &&
                 (infoResponse.Info.UnitUuid?.Equals(Guid.Empty.ToString()) != false)))
            {
                return null;
            }

            return new UnitDiscoveryResult(unitTypeUrn, uri, infoResponse.Info.UnitUuid);
        }
    }
}
