/*
 * A fixed path-to-bytes table, filled through Add, is served to HTTP requests by a background
 * loop. The constructor finds a port, starts the listener and starts that loop. Files may be added
 * after start. Dispose closes the listener, which makes the pending accept fail and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Common.Tests
{
    // Serves the tests' own pages and images from 127.0.0.1, at a free port; any other path is 404.
    public sealed class TestWebServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Keys are matched against the request's AbsolutePath, so a query string is ignored; Add
        /// on an existing path replaces its entry.
        /// </summary>
        private readonly Dictionary<string, Tuple<string, byte[]>> _files = new Dictionary<string, Tuple<string, byte[]>>();

        public TestWebServer()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so HttpListener can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Host = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://" + Host + "/");
            _listener.Start();
            // Serve runs in the background, and the constructor returns without waiting for it.
            Task.Run(Serve);
        }

        public string Host { get; }

        public string Url(string path)
        {
            return "http://" + Host + path;
        }

        public void Add(string path, string contentType, string text)
        {
            Add(path, contentType, Encoding.UTF8.GetBytes(text));
        }

        public void Add(string path, string contentType, byte[] data)
        {
            _files[path] = Tuple.Create(contentType, data);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Once Close has run, GetContextAsync throws, and that ends Serve.
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                // Disposing the response sends it, so the 404 set before continue still reaches
                // the client.
                using (var response = context.Response)
                {
                    if (!_files.TryGetValue(context.Request.Url.AbsolutePath, out var file))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    response.ContentType = file.Item1;
                    // A HEAD request gets the content type with no body.
                    if (context.Request.HttpMethod != "HEAD")
                        await response.OutputStream.WriteAsync(file.Item2, 0, file.Item2.Length);
                }
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
