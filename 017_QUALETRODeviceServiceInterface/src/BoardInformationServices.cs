/*
 * Answers four read-only ServiceStack GET requests about the board: friendly name, serial number,
 * product name and build version. Each handler builds its response, reads one snapshot from the
 * shared DeviceContextHelper singleton, copies a single field into the response and attaches a new
 * Result. The friendly name comes from the settings snapshot; the other three come from the device
 * information snapshot. The handlers keep no state of their own and need no particular call order.
 */
using Utilities.Device;

using ServiceStack;

using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using QUALETRO.Device.Remoting.Utils;


using QUALETRO.Device.Remoting.Types;

using System.Net.NetworkInformation;

namespace QUALETRO.Device.ServiceInterface
{
    [ClientCanSwapTemplates]
    public class BoardInformationServices : Service
    {
        private static readonly Log4netExt Log =
            new(log4net.LogManager.GetLogger(typeof(ConnectorServices)));

        public object Get(GetBoardInfoFriendlyNameRequest request)
        {
            GetBoardInfoFriendlyNameResponse response = new GetBoardInfoFriendlyNameResponse();
            long localSequenceNumber;
            // Both selector arguments are 0, and the sequence number written to
            // localSequenceNumber is never read afterwards.
            var settings = DeviceContextHelper.Instance.GetSettings(0, 0, out localSequenceNumber);


            response.FriendlyName = settings.FriendlyName;
           
            response.Result = new Result();
            return response;
        }


        public object Get(GetBoardInfoSerialRequest request)
        {
            GetBoardInfoSerialResponse response = new GetBoardInfoSerialResponse();
            long localSequenceNumber;
            // Each handler fetches its own information snapshot per request rather than sharing
            // one.
            var information = DeviceContextHelper.Instance.GetInformation(0, 0, out localSequenceNumber);


            response.SerialNumber = information.SerialNumber;

            response.Result = new Result();
            return response;
        }


        public object Get(GetBoardInfoProductNameRequest request)
        {
            GetBoardInfoProductNameResponse response = new GetBoardInfoProductNameResponse();
            long localSequenceNumber;
            var information = DeviceContextHelper.Instance.GetInformation(0, 0, out localSequenceNumber);


            response.ProductName = information.ProductName;
           
            response.Result = new Result();
            return response;
        }


        public object Get(GetBoardInfoBuildVersionRequest request)
        {
            GetBoardInfoBuildVersionResponse response = new GetBoardInfoBuildVersionResponse();
            long localSequenceNumber;
            var information = DeviceContextHelper.Instance.GetInformation(0, 0, out localSequenceNumber);

            // The build version sent to clients is the information's ImageVersion field.
            response.BuildVersion = information.ImageVersion;
            response.Result = new Result();
            return response;
        }


    }
}
