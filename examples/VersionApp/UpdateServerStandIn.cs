// Stand-in for the update server (updates.example): a loopback HTTP proxy endpoint that answers the two files the
// update check asks for, the list LU_LMU.xml and the installer SUtility.exe, and 404 for anything else.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace VersionAppExample
{
    class UpdateServerStandIn
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Dictionary<string, byte[]> files;

        public UpdateServerStandIn(Dictionary<string, byte[]> files)
        {
            this.files = files;
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        void Serve()
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    // A client that uses a proxy sends the absolute URL: "GET http://updates.example/... HTTP/1.1".
                    string url = reader.ReadLine()?.Split(' ')[1];
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    Console.WriteLine("update server: GET " + url);
                    bool found = files.TryGetValue(url, out byte[] body);
                    body = body ?? new byte[0];
                    byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
                        "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
