using System.Threading;
using System.Threading.Tasks;
using ServiceStack;

namespace TallaBex.Internal
{
    /// <summary>
    /// REST client of one unit. Each call sends the request DTO to its route with the verb the
    /// method names, signed in as UserName/Password.
    /// </summary>
    internal interface IRestWebServiceClient
    {
        string UserName { get; set; }
        string Password { get; set; }

        Task<TResponse> GetAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken);

        Task<TResponse> PutAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken);

        Task<TResponse> PostAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken);

        Task<TResponse> PatchAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken);

        Task<TResponse> DeleteAsync<TResponse>(IReturn<TResponse> requestDto, CancellationToken cancellationToken);
    }
}
