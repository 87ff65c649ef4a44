using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;

namespace TallaBex.Internal
{
    internal static class Operation
    {
        /// <summary>
        /// Begins a lifetime scope of the container whose IRestWebServiceClient talks to the unit at
        /// the builder's address, over ProtoBuf or JSON. The caller owns the scope.
        /// </summary>
        public static Task<ILifetimeScope> CreateChildScope(UriBuilder uriBuilder, bool useProtobuf, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            Uri uri = uriBuilder.Uri;
            ILifetimeScope scope = IoCContainer.Instance.BeginLifetimeScope(builder =>
            {
                if (useProtobuf)
                {
                    builder.Register(c => new RestWebServiceClientServiceProtobuf(uri, null)).As<IRestWebServiceClient>();
                }
                else
                {
                    builder.Register(c => new RestWebServiceClientServiceJson(uri, null)).As<IRestWebServiceClient>();
                }
            });

            return Task.FromResult(scope);
        }
    }
}
