using log4net;
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security;
using Utilities.Device;
using QUALETRO.Device.Remoting.Types;

namespace QUALETRO.Device.Remoting.Utils
{
    public static class WebServiceUtils
    {
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));
        private static IpcClientChannel clientChannel = null;
        private static bool initDone = false;
        private static bool unhandledExceptionHandlerIsRegistered = false;
        public static IRemoteDeviceServer RemoteDevice { get; private set; }

        /// <summary>
        /// This custom remoting stack initialization will be usefull for example if as a client, we catch a remoting exception 
        /// while using the device... if the device process re-starts, the remoting client will not know that the remote object 
        /// will exist again and all method calls to the remoting object will fail. If we call this method, the RemoteDevice
        /// variable will become null so that the next time EnsureInitDone is called, the remoting stack will be initialized.
        /// </summary>
        public static void ResetRemoting()
        {
            // Only the channel this class registered is removed, and only while it is still
            // listed, so other channels in the process stay registered.
            if (clientChannel != null)
            {
                foreach (IChannel channel in ChannelServices.RegisteredChannels)
                    if (clientChannel.ChannelName == channel.ChannelName)
                        ChannelServices.UnregisterChannel(clientChannel);
                clientChannel = null;
            }

            // Clearing the proxy and the flag makes the next EnsureInitDone fetch a new proxy from
            // the restarted device.
            RemoteDevice = null;
            initDone = false;
        }

        public static bool EnsureInitDone()
        {
            // Once a proxy has been obtained, calls return at once without touching remoting
            // again, until ResetRemoting is called.
            if (initDone)
                return true;

            // The flag stops the handler from being added again when initialization is retried
            // after a failure.
            if (!unhandledExceptionHandlerIsRegistered)
            {
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                unhandledExceptionHandlerIsRegistered = true;
            }

            if (clientChannel == null)
            {
                //create a channel to talk of the server in a RemoteDevice interface object
                var channel = new IpcClientChannel("SolvitraClientChannel." + DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture),
                                                   new BinaryClientFormatterSinkProvider());
                try
                {
                    if (ChannelServices.GetChannel(channel.ChannelName) == null)         // Avoid exception generated if channel already registered.
                        ChannelServices.RegisterChannel(channel, false);
                    // The channel is kept only after registration succeeds. On an exception it
                    // stays null, and the next call tries again.
                    clientChannel = channel;
                }
                catch (SecurityException ex)
                {
                    string errMsg = string.Format("Security exception thrown at WebServiceUtils.EnsureInitDone: " +
                                                  "The call to ChannelServices.RegisterChannel failed!" + Environment.NewLine + ex.ToString());
                    Log.Warn(errMsg);
                    return false;
                }
                catch (RemotingException ex)
                {
                    string errMsg = string.Format(CultureInfo.InvariantCulture, "Remoting Exception thrown at WebServiceUtils.EnsureInitDone: " +
                                                  "The channel {0} might already be registered!" + Environment.NewLine + ex.ToString(), channel.ChannelName);
                    Log.Warn(errMsg);
                    return false;
                }
            }

            // This check stops the method from going on when no channel could be kept.
            if (clientChannel == null)
                return false;

            //create the proxy for the remotedevice object through ipc.
            try
            {
                if (RemoteDevice == null)
                {
                    // Activator.GetObject builds a proxy without contacting the server. The first
                    // real call is reading Instance, so a device that is not listening fails here
                    // with a RemotingException and the method returns false.
                    var deviceFactory = (IRemoteDeviceServerFactory)Activator.GetObject(typeof(IRemoteDeviceServerFactory), "ipc://MatroxSv2RemoteDeviceServerIpc/MatroxSv2RemoteDeviceServer.rem");
                    RemoteDevice = deviceFactory.Instance;
                }
            }
            catch (RemotingException)
            {
                return false;
            }

            initDone = (clientChannel != null) && (RemoteDevice != null);
            return initDone;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex= e.ExceptionObject as Exception;
            if (ex != null)
                Log.Fatal("Unhandled exception - process crash", ex);
            else
                Log.Fatal("Unhandled exception, not an exception type: " + e.ToString());
            // Runs the external sync command and waits for it, so log data written just before the
            // crash is flushed to disk.
            DeviceHelper.ExecuteProcess("sync", string.Empty, ProcessStartType.Synchronous);
        }

    }
}
