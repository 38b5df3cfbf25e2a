using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>A server of the test's own on 127.0.0.1 that the game reaches through WWW_PROXY: it takes
/// proxy requests (the request line holds the whole URL) and answers each URL with 200 and the body
/// that the test gives, or 404.</summary>
sealed class TestServer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly Func<string, string> answer;
    public readonly List<string> requests = new List<string>();

    public TestServer(Func<string, string> answer)
    {
        this.answer = answer;
        listener.Start();
        Environment.SetEnvironmentVariable("WWW_PROXY", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        try
        {
            while (true)
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var head = new StringBuilder();
                    while (!head.ToString().EndsWith("\r\n\r\n")) head.Append((char)stream.ReadByte());
                    string url = head.ToString().Split(' ')[1];
                    lock (requests) requests.Add(url);
                    string body = answer(url);
                    var bytes = Encoding.UTF8.GetBytes(body ?? "");
                    var reply = $"HTTP/1.1 {(body == null ? "404 Not Found" : "200 OK")}\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
                    stream.Write(Encoding.ASCII.GetBytes(reply));
                    stream.Write(bytes);
                }
        }
        catch (Exception) { }
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("WWW_PROXY", null);
        listener.Stop();
    }
}
