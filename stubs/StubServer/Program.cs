// Stand-in for the installer's servers: remote configuration, dynamic values, the response
// schema, product downloads (the stub product's bytes) and the report endpoints. Every request
// line is appended to the log file. Usage: StubServer.exe [port] [log file]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace StubServer
{
    internal static class Program
    {
        private static readonly string baseDir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly object logLock = new object();
        private static int port;
        private static string logPath;

        private static void Main(string[] args)
        {
            port = args.Length > 0 ? int.Parse(args[0]) : 8123;
            logPath = Path.GetFullPath(args.Length > 1 ? args[1] : "stub-requests.log");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Stub server on http://localhost:" + port + "/, log " + logPath);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            lock (logLock)
            {
                File.AppendAllText(logPath, request.HttpMethod + " " + request.Url.PathAndQuery + Environment.NewLine);
            }
            int status = 200;
            byte[] body = new byte[0];
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (request.HttpMethod == "POST" && path == "/config")
            {
                string product = ProductOf(new StreamReader(request.InputStream).ReadToEnd());
                string file = Path.Combine(baseDir, "products", Path.GetFileName(product ?? "") + ".xml");
                status = product == null ? 400 : File.Exists(file) ? 200 : 404;
                if (status == 200)
                {
                    body = Encoding.UTF8.GetBytes(File.ReadAllText(file).Replace("localhost:8123", "localhost:" + port));
                }
            }
            else if (parts.Length == 3 && parts[0] == "dynamic")
            {
                string file = Path.Combine(baseDir, "dynamic", Path.GetFileName(parts[1]) + ".xml");
                status = File.Exists(file) ? 200 : 404;
                body = status == 200 ? File.ReadAllBytes(file) : body;
            }
            else if (path == "/response_schema.xsd")
            {
                body = File.ReadAllBytes(Path.Combine(baseDir, "response_schema.xsd"));
            }
            else if (parts.Length == 2 && parts[0] == "files")
            {
                status = parts[1] == "missing.exe" ? 404 : 200;
                body = status == 200 ? File.ReadAllBytes(Path.Combine(baseDir, "StubProduct.exe")) : body;
            }
            else if (path != "/analytics" && path != "/feedback" && path != "/pixel")
            {
                status = 404;
            }
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The account.product of a configuration request, or null when the body is not that JSON.
        /// </summary>
        private static string ProductOf(string json)
        {
            try
            {
                Dictionary<string, object> request = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
                return ((Dictionary<string, object>)request["account"])["product"] as string;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
