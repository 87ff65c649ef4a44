/*
 * Declares tally control. Register and unregister take a destination, token and callback URL, the
 * live-mode toggles take a destination and token, and SetState sets a bool at an index.
 * Base64Encode and TokenGenerator are synchronous helpers that return strings.
 */
using QUALETRO;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace CommandCenter.Services
{
    public interface ITallyService
    {
        public Task<Result> RegisterTally(string destinationURI, string token, string callbackUrl);

        public Task<Result> UnregisterTally(string destinationUri, string token, string callbackUrl);

        public Task<Result> EnableLiveMode(string destinationUri, string token);

        public Task<Result> DisableLiveMode(string destinationUri, string token);

        public string Base64Encode(string plainText);

        public string TokenGenerator();

        public Task<Result> SetState(int index, bool state);
    }
}
