using System;
using Autofac;

namespace TallaBex.Internal
{
    /// <summary>
    /// The registrations of IoCContainer. Each service is chosen by the unit type URN given as the
    /// "urn" named parameter: Maevex1 units speak JSON and answer the Maevex requests, QUALETRO and
    /// MonarchEdge units speak ProtoBuf and answer the TCP monitor protocol.
    /// </summary>
    internal sealed class TallaBexModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.Register((c, p) =>
                {
                    string urn = p.Named<string>("urn");
                    Uri uri = p.Named<Uri>("uri");
                    return IsMaevex1(urn)
                        ? (IRestWebServiceClient)new RestWebServiceClientServiceJson(uri, null)
                        : new RestWebServiceClientServiceProtobuf(uri, null);
                })
                .As<IRestWebServiceClient>();

            builder.Register((c, p) =>
                {
                    string urn = p.Named<string>("urn");
                    return IsMaevex1(urn) ? (IUnitFirstContactClient)new MaevexFirstContactClient() : new SV2ContactClient();
                })
                .As<IUnitFirstContactClient>();

            builder.Register((c, p) =>
                {
                    string urn = p.Named<string>("urn");
                    if (IsMaevex1(urn))
                    {
                        throw new NotSupportedException("Maevex1 units are contacted by their first contact client only.");
                    }

                    return new SV2ContactClient();
                })
                .As<IUnitContactClient>();

            builder.Register((c, p) =>
                {
                    string urn = p.Named<string>("urn");
                    string uuid = p.Named<string>("uuid");
                    IRestWebServiceClient client = p.Named<IRestWebServiceClient>("client");
                    return IsMaevex1(urn) ? (IContextRetriever)new MaevexContextRetriever(uuid, client) : new SV2ContextRetriever(uuid, client);
                })
                .As<IContextRetriever>();
        }

        private static bool IsMaevex1(string urn)
        {
            if (urn != UnitURN.Maevex1 && urn != UnitURN.QUALETRO && urn != UnitURN.SV2v1 && urn != UnitURN.MonarchEdge)
            {
                throw new NotSupportedException("Unknown unit type " + urn);
            }

            return urn == UnitURN.Maevex1;
        }
    }
}
