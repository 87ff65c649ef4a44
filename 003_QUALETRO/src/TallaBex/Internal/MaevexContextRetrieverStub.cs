/*
 * Serves a unit's context from a cache instead of polling the unit each time. The first call
 * fetches the context once through MaevexContextRetriever. Every later call waits briefly, passes
 * the cached object to the optional exerciser delegate, and then bumps its time and general mark
 * so it looks like a fresh context. The mark save and load methods keep no state, so restoring
 * marks has no effect here.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Autofac;

using QUALETRO.Types;
using Maevex.WebServiceModel;

namespace TallaBex.Internal
{
    /// <summary>
    /// This implementation of the <see cref="IContextRetriever"/> interface retrieves the context once
    /// and afterwards periodically hands the cached context to a serializer exerciser
    /// to ensure that all the data is serialization-compatible.
    /// </summary>
    internal sealed class MaevexContextRetrieverStub : IContextRetriever
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(MaevexContextRetrieverStub));

        private readonly string uuid;
        private readonly IRestWebServiceClient client;
        /// <summary>
        /// Stays null until the real retriever returns a ContextData; until then each call fetches
        /// again, and afterwards the same instance is returned and modified on every call.
        /// </summary>
        private ContextData context;

        public delegate void SerializerExerciser(object context);
        private SerializerExerciser exerciser;

        public MaevexContextRetrieverStub(string uuid, IRestWebServiceClient client, SerializerExerciser exerciser)
        {
            this.uuid = uuid;
            this.client = client;
            this.exerciser = exerciser;
        }

        /// <inheritdoc />
        public async Task<object> RetrieveNewContextAsync(CancellationToken cancelToken)
        {
            if (context == null)
            {
                MaevexContextRetriever realRetriever = new MaevexContextRetriever(uuid, client);
                context = await realRetriever.RetrieveNewContextAsync(cancelToken).ConfigureAwait(false) as ContextData;
            }
            else
            {
                await Task.Delay(100).ConfigureAwait(false);
                if (exerciser != null)
                {
                    exerciser(context);
                }

                // refresh date & time and change general mark
                if (context.General != null)
                {
                    context.General.UtcTime = new SystemTime(DateTime.UtcNow);
                    // Incrementing the mark makes each returned context differ from the previous
                    // one; for example, a mark of 5 becomes 6 on the next call.
                    context.General.GeneralMark++;
                }
            }

            cancelToken.ThrowIfCancellationRequested();

            return context;
        }

        public object SaveContextRetrieverMarks()
        {
            return new ContextRequest();
        }

        public void LoadContextRetrieverMarks(object contextRequest)
        { }
    }
}
