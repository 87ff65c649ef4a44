using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Features.OwnedInstances;

namespace TallaBex.Internal
{
    internal partial class AddressRangeScanner
    {
        /// <summary>
        /// Makes the first contact with one address for one unit type. Returns null when no unit of
        /// that type answers there within unitContactMaxWait; cancellation of cancellationToken
        /// ends the task as canceled.
        /// </summary>
        private static async Task<UnitPresenceEntry> ScanAsync(
            string unitTypeUrn,
            Uri uri,
            CancellationToken cancellationToken,
            TimeSpan unitContactMaxWait)
        {
            using (var timeoutTokenSource = new CancellationTokenSource(unitContactMaxWait))
            using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutTokenSource.Token))
            using (Owned<IUnitFirstContactClient> firstContactClient = IoCContainer.Instance.Resolve<Owned<IUnitFirstContactClient>>(new NamedParameter("urn", unitTypeUrn)))
            {
                try
                {
                    return await firstContactClient.Value.ContactUnitAsync(unitTypeUrn, uri, linkedTokenSource.Token).ConfigureAwait(false);
                }
                catch (UnitNotFoundException)
                {
                    return null;
                }
                catch (OperationCanceledException) when (!cancellationToken.IsCancellationRequested)
                {
                    if (Log.IsDebugEnabled)
                        Log.Debug($"({uri.Host}) No answer within {unitContactMaxWait}.");
                    return null;
                }
            }
        }
    }
}
