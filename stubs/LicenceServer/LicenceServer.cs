// Stand-in for the licence servers that the TCP clients ask: the serial-number server
// (_SN_TCPClient_S), the home server (SellaViaHomeServer_S) and the module server (TcpClient_S).
// It listens on 127.0.0.1, greets each connection, keeps what the client sends and answers every
// request with the same refusal: it never unlocks anything.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public sealed class LicenceServer : IDisposable
{
    readonly TcpListener listener;
    readonly List<Socket> clients = new List<Socket>();
    readonly byte[] greeting, refusal;
    public readonly List<string> Received = new List<string>();

    public LicenceServer(int port, string greeting, string refusal)
    {
        this.greeting = Encoding.UTF8.GetBytes(greeting);
        this.refusal = Encoding.UTF8.GetBytes(refusal);
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public int Connections { get { lock (clients) return clients.Count; } }

    void Accept()
    {
        try
        {
            while (true)
            {
                Socket client = listener.AcceptSocket();
                lock (clients) clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (Exception) { }
    }

    void Serve(Socket client)
    {
        try
        {
            client.Send(greeting);
            byte[] buffer = new byte[4096];
            int len;
            while ((len = client.Receive(buffer)) > 0)
            {
                lock (Received) Received.Add(Encoding.UTF8.GetString(buffer, 0, len));
                client.Send(refusal);
            }
        }
        catch (Exception) { }
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients) foreach (Socket c in clients) c.Close();
    }
}
