using System;
using System.Linq;
using System.Text;
using System.Threading;

namespace PELRAVEL.CommandCenter.RemoteServer
{
    struct Struct_RequestData
    {
        public string VerifyCode { get; set; }
        public string CommandCode { get; set; }
        public string Parameter { get; set; }
    }

    internal static class Class_UDP_Server
    {
        internal static bool Run_UDP_Server = true;

        private static Thread Thread_UDP_Server = null;
        private static System.Threading.ThreadStart ThreadStart_UDP_Server = null;

        private static int PC_UDP_Port = 26820;
        private static System.Net.Sockets.Socket Server_Socket = null;

        internal static void Start()
        {
            Run_UDP_Server = true;

            ThreadStart_UDP_Server = new System.Threading.ThreadStart(Server_Create);
            Thread_UDP_Server = new System.Threading.Thread(ThreadStart_UDP_Server);
            Thread_UDP_Server.Start();
        }

        internal static void Stop()
        {
            Server_Close();
        }

        private static void Server_Close()
        {
            try
            {
                Run_UDP_Server = false;

                if (Server_Socket != null)
                {
                    Server_Socket.Close();
                    Server_Socket.Disconnect(true);
                    Server_Socket.Dispose();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Class_UDP_Server Close Crash.");
                Console.WriteLine(ex.Message.ToString());
            }
        }

        private static void Server_Create()
        {
            Byte[] rcv_buffer_server = new Byte[1024 * 10];
            int rcv_buffer_count = 0;
            string rcv_buffer_string = "";

            try
            {
                #region UDP Server Init
                System.Net.IPEndPoint LocalEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, PC_UDP_Port);
                Server_Socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
                Server_Socket.Bind(LocalEndPoint);
                #endregion

                #region UDP Server Run
                Console.WriteLine("UDP server created.");

                System.Net.EndPoint RemoteEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                Console.WriteLine("UDP server remote EndPoint init.");

                while (Run_UDP_Server)
                {
                    try
                    {
                        Array.Clear(rcv_buffer_server, 0, rcv_buffer_server.Length);

                        rcv_buffer_count = Server_Socket.ReceiveFrom(rcv_buffer_server, ref RemoteEndPoint);

                        if (rcv_buffer_count >= 22 && rcv_buffer_count < 1024 * 10)
                        {
                            rcv_buffer_string = Encoding.UTF8.GetString(rcv_buffer_server, 0, rcv_buffer_count).Trim();

                            Struct_RequestData RequestData = new Struct_RequestData();
                            RequestData.VerifyCode = rcv_buffer_string.Substring(0, 18);
                            RequestData.CommandCode = rcv_buffer_string.Substring(18, 4);

                            if (RequestData.VerifyCode.Equals(PELRAVEL.CommandCenter.Properties.Settings.Default.Key))
                            {
                                RequestData.Parameter = rcv_buffer_string.Substring(22);

                                System.Threading.Tasks.Task.Factory.StartNew(() => Class_Remote_FN.Run_FN(RequestData));
                            }
                        }
                    }
                    catch (Exception ex_2nd)
                    {
                        Console.WriteLine("Class_UDP_Server Crash.");
                        Console.WriteLine(ex_2nd.Message.ToString());
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());

                Run_UDP_Server = false;
            }
        }
    }
}
