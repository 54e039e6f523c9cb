using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using jallaria.Web.UI;
using Mono.Data.Sqlite;

namespace jallaria.Tests
{
    /// <summary>
    /// A copy of web/ with the built assemblies and a fresh database made from schema.sql and the
    /// given rows, hosted in an ASP.NET application domain. One per test class.
    /// </summary>
    public class Site : IDisposable
    {
        private static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(Site).Assembly.CodeBase).LocalPath);
        public static readonly string Repo = FindRepo();
        public readonly string Root = Path.Combine(Path.GetTempPath(), "jallaria-" + Guid.NewGuid().ToString("N")) + "/";
        public readonly Host Host;

        /// <summary>
        /// The licence server stand-in, which the site reaches through http_proxy.
        /// </summary>
        private static readonly Process stub;

        static Site()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // It ends when the test process does and so closes the shell's input.
            stub = Process.Start(new ProcessStartInfo("sh", "-c 'python3 \"$0\" " + port + " & cat >/dev/null; kill $!' " + Path.Combine(Repo, "stubs", "licence_server.py"))
                { UseShellExecute = false, RedirectStandardInput = true });
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { if (i == 100) throw; System.Threading.Thread.Sleep(100); }
            }
        }

        public Site(string rows)
        {
            Copy(Path.Combine(Repo, "web"), Root);
            foreach (string dll in Directory.GetFiles(Bin, "*.dll"))
                File.Copy(dll, Path.Combine(Root, "bin", Path.GetFileName(dll)), true);
            using (var conn = new SqliteConnection("Data Source=" + Root + "App_Data/site.db"))
            {
                conn.Open();
                new SqliteCommand(File.ReadAllText(Root + "App_Data/schema.sql") + rows, conn).ExecuteNonQuery();
            }
            Host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Root);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                if (!file.EndsWith(".db")) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        private static string FindRepo()
        {
            string dir = Bin;
            while (!File.Exists(Path.Combine(dir, "web", "Web.config"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Runs inside the site's application domain.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        /// <summary>
        /// A whole request, as the site's host makes it.
        /// </summary>
        public string Get(string page, string query)
        {
            var writer = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, writer));
            return writer.ToString();
        }

        /// <summary>
        /// A whole request whose body is binary, with its content type.
        /// </summary>
        public byte[] GetBytes(string page, string query, out string contentType)
        {
            var request = new BinaryRequest(page, query);
            HttpRuntime.ProcessRequest(request);
            contentType = request.ContentType;
            return request.Body.ToArray();
        }

        private class BinaryRequest : SimpleWorkerRequest
        {
            public readonly MemoryStream Body = new MemoryStream();
            public string ContentType;

            private readonly string path;

            public BinaryRequest(string page, string query) : base(page, query, TextWriter.Null)
            {
                path = "/" + page;
            }

            // SimpleWorkerRequest takes what follows a page's first '/' as path info.
            public override string GetUriPath()
            {
                return path;
            }

            public override string GetFilePath()
            {
                return path;
            }

            public override string GetPathInfo()
            {
                return "";
            }

            public override string GetFilePathTranslated()
            {
                return HttpRuntime.AppDomainAppPath + path.Substring(1);
            }

            public override void SendKnownResponseHeader(int index, string value)
            {
                if (index == HeaderContentType) ContentType = value;
            }

            public override void SendResponseFromMemory(byte[] data, int length)
            {
                Body.Write(data, 0, length);
            }
        }

        /// <summary>
        /// Runs job while a request for page and query is current.
        /// </summary>
        public string Run(string page, string query, Func<string> job)
        {
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest(page, query, new StringWriter()));
            return job();
        }

        /// <summary>
        /// The template engine behind the licence check: a page inheriting Template processes a
        /// request for page and query and reads template through the engine.
        /// </summary>
        public string Render(string page, string query, string template)
        {
            string path = Path.Combine(HttpRuntime.AppDomainAppPath, "Templates", "probe.html");
            File.WriteAllText(path, template);
            var context = new HttpContext(new SimpleWorkerRequest(page, query, new StringWriter()));
            HttpContext.Current = context;
            var probe = new Probe { Path = path };
            ((IHttpHandler)probe).ProcessRequest(context);
            return probe.Html;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public class Probe : Template
    {
        public string Path, Html;

        protected override void OnLoad(EventArgs e)
        {
            Html = (string)typeof(Template).GetMethod("GetTemStr", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { Path });
        }
    }
}
