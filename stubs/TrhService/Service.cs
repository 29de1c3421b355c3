// Stand-in for the restaurant's web service (TRH_Proxy.asmx), which can't be had here: it answers
// eClubSubmitted on loopback, recording each sign-up in a file and refusing an email it already holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace TrhService
{
    public class Service : IDisposable
    {
        static readonly string[] fields = { "email", "firstName", "lastName", "birthday", "hasKids", "storeId", "isTest" };

        readonly HttpListener listener = new HttpListener();
        readonly string file;
        readonly HashSet<string> emails = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public Service(int port, string file)
        {
            this.file = file;
            if (File.Exists(file))
                emails.UnionWith(File.ReadLines(file).Where(l => l.StartsWith("email: ")).Select(l => l.Substring(7)));
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                using (var response = context.Response)
                {
                    if (context.Request.HttpMethod != "POST" || !context.Request.Url.AbsolutePath.EndsWith("/eClubSubmitted"))
                    {
                        response.StatusCode = 404;
                        continue;
                    }
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                        body = reader.ReadToEnd();
                    var answer = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<boolean xmlns=\"http://tempuri.org/\">"
                                 + (SignUp(HttpUtility.ParseQueryString(body)) ? "true" : "false") + "</boolean>";
                    var bytes = Encoding.UTF8.GetBytes(answer);
                    response.ContentType = "text/xml; charset=utf-8";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Records the sign-up, one field a line, unless its email is already on the list.
        /// </summary>
        bool SignUp(System.Collections.Specialized.NameValueCollection form)
        {
            lock (emails)
            {
                if (!emails.Add(form["email"] ?? ""))
                    return false;
                File.AppendAllLines(file, fields.Select(f => f + ": " + form[f]).Concat(new[] { "" }));
                return true;
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8642;
            var file = Path.GetFullPath(args.Length > 1 ? args[1] : "eclub-signups.txt");
            using (new Service(port, file))
            {
                Console.WriteLine("TRH_Proxy.asmx at http://localhost:" + port + "/TRH_Proxy.asmx; sign-ups go to " + file);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
