// Stand-in for the web server that WebGL_Mgr's HttpTool talks to (token, upload and download
// addresses): listens on 127.0.0.1, keeps each request's method, Authorization header and body, and
// answers every request with the same body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public sealed class LabWebServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly byte[] answer;
    public readonly List<string> Requests = new List<string>();
    public readonly string Url;

    public LabWebServer(string answer)
    {
        this.answer = Encoding.UTF8.GetBytes(answer);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        listener.BeginGetContext(Serve, null);
    }

    void Serve(IAsyncResult result)
    {
        HttpListenerContext context;
        try { context = listener.EndGetContext(result); listener.BeginGetContext(Serve, null); }
        catch (Exception) { return; }
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        lock (Requests) Requests.Add(context.Request.HttpMethod + " " + context.Request.Headers["Authorization"] + " " + body);
        context.Response.OutputStream.Write(answer, 0, answer.Length);
        context.Response.Close();
    }

    public void Dispose()
    {
        listener.Close();
    }
}
