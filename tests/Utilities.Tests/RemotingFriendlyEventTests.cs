using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using Utilities.Device;
using Xunit;

namespace Utilities.Tests
{
    [Serializable]
    public class TextEventArgs : EventArgs
    {
        public TextEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    /// <summary>
    /// The subscriber side, in an application domain of its own: it reaches the event only
    /// through its IPC address, as a web service reaches the device daemon.
    /// </summary>
    public class Subscriber : MarshalByRefObject
    {
        private readonly List<string> received = new List<string>();

        public void Subscribe(string eventUrl)
        {
            ChannelServices.RegisterChannel(new IpcChannel("subscriber-" + Guid.NewGuid().ToString("N")), false);
            var remoteEvent = (RemotingFriendlyEvent<TextEventArgs>)Activator.GetObject(typeof(RemotingFriendlyEvent<TextEventArgs>), eventUrl);
            remoteEvent.Register(OnEvent);
        }

        public void OnEvent(object sender, TextEventArgs e)
        {
            lock (received)
                received.Add((sender == null ? "null sender: " : "sender: ") + e.Text);
        }

        public string[] Received
        {
            get
            {
                lock (received)
                    return received.ToArray();
            }
        }

        public override object InitializeLifetimeService() => null;
    }

    public class RemotingFriendlyEventTests
    {
        [Fact]
        public void ASubscriberOverIpcGetsSignalsWithANullSenderAndIsDroppedOnceGone()
        {
            // The publishing side, as the device daemon registers it.
            string portName = "utilities-tests-" + Guid.NewGuid().ToString("N");
            var properties = new Hashtable { ["portName"] = portName, ["name"] = portName };
            var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var channel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            var remoteEvent = new RemotingFriendlyEvent<TextEventArgs>();
            var local = new Subscriber();
            AppDomain subscriberDomain = AppDomain.CreateDomain("subscriber", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                RemotingServices.Marshal(remoteEvent, "event.rem");
                var subscriber = (Subscriber)subscriberDomain.CreateInstanceAndUnwrap(typeof(Subscriber).Assembly.FullName, typeof(Subscriber).FullName);
                subscriber.Subscribe($"ipc://{portName}/event.rem");
                remoteEvent.Register(local.OnEvent);

                remoteEvent.Signal(this, new TextEventArgs("first"));
                Assert.Equal(new[] { "null sender: first" }, subscriber.Received);

                // The subscriber goes away without unregistering: signalling goes on for the others.
                AppDomain.Unload(subscriberDomain);
                subscriberDomain = null;
                remoteEvent.Signal(this, new TextEventArgs("second"));
                remoteEvent.Signal(this, new TextEventArgs("third"));
                Assert.Equal(new[] { "null sender: first", "null sender: second", "null sender: third" }, local.Received);

                remoteEvent.Unregister(local.OnEvent);
                remoteEvent.Signal(this, new TextEventArgs("fourth"));
                Assert.Equal(3, local.Received.Length);
            }
            finally
            {
                if (subscriberDomain != null)
                    AppDomain.Unload(subscriberDomain);
                RemotingServices.Disconnect(remoteEvent);
                ChannelServices.UnregisterChannel(channel);
            }
        }
    }
}
