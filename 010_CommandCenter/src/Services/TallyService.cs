using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;

namespace CommandCenter.Services
{
    /// <summary>
    /// Tally pairing between this unit and another one: both units are registered with each other
    /// (each holds the other's address and the shared token), live mode is switched on both, and
    /// the tally lights of this unit are set.
    /// </summary>
    public class TallyService : ITallyService
    {
        private const string ApiVersion = "v2";
        private readonly IDeviceService deviceService;

        public TallyService(IDeviceService deviceService)
        {
            this.deviceService = deviceService;
        }

        public async Task<Result> RegisterTally(string destinationURI, string token, string callbackUrl)
        {
            try
            {
                var remote = await deviceService.RegisterTallyAsync(ToUri(destinationURI), new RegisterTallyRequest { IPAddress = callbackUrl, CallbackAddress = destinationURI, AuthToken = token, DeviceType = DeviceType, Version = ApiVersion }, CancellationToken.None);
                if (remote?.Result == null || !remote.Result.IsSuccess)
                {
                    return remote?.Result ?? new Result(ResultValue.OperationFailed, nameof(RegisterTally));
                }
                var self = await deviceService.RegisterTallySelfAsync(new RegisterTallyRequest { IPAddress = ToUri(destinationURI).ToString(), CallbackAddress = callbackUrl, AuthToken = token, DeviceType = "Self", Version = ApiVersion }, CancellationToken.None);
                return self?.Result ?? new Result(ResultValue.OperationFailed, nameof(RegisterTally));
            }
            catch (Exception e)
            {
                return new Result(ResultValue.OperationFailed, nameof(RegisterTally), e.Message);
            }
        }

        public async Task<Result> UnregisterTally(string destinationUri, string token, string callbackUrl)
        {
            try
            {
                var remote = await deviceService.UnRegisterTallyAsync(ToUri(destinationUri), new UnRegisterTallyRequest { IPAddress = callbackUrl, AuthToken = token, Version = ApiVersion }, CancellationToken.None);
                var self = await deviceService.UnRegisterTallySelfAsync(new UnRegisterTallyRequest { IPAddress = destinationUri, AuthToken = token, Version = ApiVersion }, CancellationToken.None);
                return self?.Result ?? remote?.Result ?? new Result(ResultValue.OperationFailed, nameof(UnregisterTally));
            }
            catch (Exception e)
            {
                return new Result(ResultValue.OperationFailed, nameof(UnregisterTally), e.Message);
            }
        }

        public Task<Result> EnableLiveMode(string destinationUri, string token) => SetLiveMode(destinationUri, token, true);

        public Task<Result> DisableLiveMode(string destinationUri, string token) => SetLiveMode(destinationUri, token, false);

        public string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        public string TokenGenerator()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        }

        public async Task<Result> SetState(int index, bool state)
        {
            try
            {
                var response = await deviceService.SetTallyStateAsync(new SetTallyStatusRequest { Index = index, Enabled = state, Version = ApiVersion }, CancellationToken.None);
                return response?.Result ?? new Result(ResultValue.OperationFailed, nameof(SetState));
            }
            catch (Exception e)
            {
                return new Result(ResultValue.OperationFailed, nameof(SetState), e.Message);
            }
        }

        private async Task<Result> SetLiveMode(string destinationUri, string token, bool enabled)
        {
            try
            {
                var remote = await deviceService.EnableLiveTallyAsync(ToUri(destinationUri), new EnableLiveModeRequest { IsEnabled = enabled, AuthToken = token, Version = ApiVersion }, CancellationToken.None);
                if (remote?.Result == null || !remote.Result.IsSuccess)
                {
                    return remote?.Result ?? new Result(ResultValue.OperationFailed, nameof(SetLiveMode));
                }
                var self = await deviceService.EnableLiveTallySelfAsync(new EnableLiveModeRequest { IsEnabled = enabled, AuthToken = token, Version = ApiVersion }, CancellationToken.None);
                return self?.Result ?? new Result(ResultValue.OperationFailed, nameof(SetLiveMode));
            }
            catch (Exception e)
            {
                return new Result(ResultValue.OperationFailed, nameof(SetLiveMode), e.Message);
            }
        }

        /// <summary>
        /// The kind of this unit as the other unit registers it.
        /// </summary>
        private string DeviceType => (UnitSubSystemID)deviceService.SubSystemID switch
        {
            UnitSubSystemID.MonarchEdgeDecoder => "Decoder",
            UnitSubSystemID.MonarchEdgeEncoderDecoder => "Dual",
            _ => "Encoder",
        };

        /// <summary>
        /// The other unit's address as typed ("10.0.0.2", "10.0.0.2:8088" or a full URL).
        /// </summary>
        private static Uri ToUri(string address)
        {
            return new Uri(address.Contains("://") ? address : "http://" + address);
        }
    }
}
