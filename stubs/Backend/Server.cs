/*
 * Stand-in for the backend servers the client talks to. On http://127.0.0.1:5080/: the web API
 * (/api/, JSON envelope {Success, Context, ErrContext}), the file storage (/upload/<key>,
 * /files/<key>) and the extend-field service (/ext/field). On 127.0.0.1:5081: the message socket
 * (one JSON SocketMsg per line; sent chat messages are stored). Everything answers from the Store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Model.Enum;
using Model.protobuf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    // One HTTP request as the handlers see it.
    public class Req
    {
        public string Path, Token, RawQuery;
        public byte[] Raw;
        public JObject Body = new JObject();
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Q(string name) => Query.TryGetValue(name, out var v) ? v : "";

        public int QI(string name) => int.TryParse(Q(name), out var v) ? v : 0;
    }

    public static class Server
    {
        public const string HttpPrefix = "http://127.0.0.1:5080/";
        private static readonly Dictionary<string, Func<Req, object>> routes = new Dictionary<string, Func<Req, object>>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<TcpClient> sockets = new List<TcpClient>();
        private static HttpListener http;
        private static TcpListener tcp;
        private static string seedPath;

        public static Store Store { get; } = new Store();

        public static void Main(string[] args)
        {
            Start(args.FirstOrDefault());
            Console.WriteLine("Backend stand-in on " + HttpPrefix + " and socket 127.0.0.1:5081");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Seeds the store (default: seed.json beside the assembly) and listens; when running, only re-seeds.</summary>
        public static void Start(string seedFile = null)
        {
            seedPath = seedFile;
            Reset();
            if (http != null)
            {
                return;
            }
            if (routes.Count == 0)
            {
                Api.Account.Register(routes);
                Api.Chat.Register(routes);
                Api.Contacts.Register(routes);
                Api.Groups.Register(routes);
            }
            var h = http = new HttpListener();
            http.Prefixes.Add(HttpPrefix);
            http.Start();
            var t = tcp = new TcpListener(IPAddress.Loopback, 5081);
            tcp.Start();
            Loop(() => h.GetContext(), ctx => Handle((HttpListenerContext)ctx));
            Loop(() => t.AcceptTcpClient(), client => ReadFrames((TcpClient)client));
        }

        public static void Stop()
        {
            http?.Close();
            tcp?.Stop();
            http = null;
            tcp = null;
            lock (sockets)
            {
                sockets.ForEach(s => s.Close());
                sockets.Clear();
            }
        }

        /// <summary>Re-seeds the store from the seed file (drops logins, files and everything stored).</summary>
        public static void Reset()
        {
            Store.Load(seedPath ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "seed.json"));
        }

        // Accepts until the listener is closed; each accepted request or connection is served on its own thread.
        private static void Loop(Func<object> accept, Action<object> serve)
        {
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var item = accept();
                        new Thread(() =>
                        {
                            try
                            {
                                serve(item);
                            }
                            catch (Exception)
                            {
                                // the caller went away
                            }
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                    // listener closed
                }
            }) { IsBackground = true }.Start();
        }

        public static JObject Ok(object context)
        {
            return new JObject { ["Success"] = true, ["Context"] = context == null ? JValue.CreateNull() : JToken.FromObject(context), ["ErrContext"] = "" };
        }

        public static JObject Fail(string error)
        {
            return new JObject { ["Success"] = false, ["Context"] = JValue.CreateNull(), ["ErrContext"] = error };
        }

        // The record, or (thrown, caught by Handle) a Success false answer with the error.
        public static T Must<T>(T row, string error) where T : class => row ?? throw new Exception(error);

        public static void Check(bool ok, string error) => Must(ok ? "" : null, error);

        // A PageResponseViewModel of the records (Page starts at 1).
        public static JObject Page(IEnumerable<JObject> rows, int page, int size)
        {
            var list = rows.ToList();
            page = Math.Max(page, 1);
            size = size > 0 ? size : 20;
            return new JObject { ["CurrentPage"] = page, ["TotalPages"] = (list.Count + size - 1) / size, ["TotalItems"] = list.Count, ["Items"] = new JArray(list.Skip((page - 1) * size).Take(size)) };
        }

        public static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        private static void Handle(HttpListenerContext ctx)
        {
            object result;
            try
            {
                var req = Parse(ctx.Request);
                lock (Store.Sync)
                {
                    result = Dispatch(req, ctx.Request.HttpMethod);
                }
            }
            catch (Exception ex)
            {
                result = Fail(ex.Message);
            }
            var answer = result as byte[] ?? Encoding.UTF8.GetBytes(result as string ?? (result as JToken)?.ToString(Formatting.None) ?? "not found");
            ctx.Response.StatusCode = result == null ? 404 : 200;
            ctx.Response.ContentType = result is byte[] ? "application/octet-stream" : result is string ? "text/plain; charset=utf-8" : "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = answer.Length;
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }

        // Lenient: repeated slashes collapse, every query part is unescaped where it can be.
        private static Req Parse(HttpListenerRequest request)
        {
            var raw = request.RawUrl;
            int q = raw.IndexOf('?');
            var req = new Req { Token = request.Headers["Token"], RawQuery = q < 0 ? "" : raw.Substring(q + 1) };
            req.Path = Regex.Replace(Unescape(q < 0 ? raw : raw.Substring(0, q)), "/+", "/").TrimEnd('/');
            foreach (var part in req.RawQuery.Split('&').Where(p => p.Length > 0))
            {
                int e = part.IndexOf('=');
                var key = Unescape(e < 0 ? part : part.Substring(0, e));
                if (!req.Query.ContainsKey(key))
                {
                    req.Query[key] = e < 0 ? "" : Unescape(part.Substring(e + 1));
                }
            }
            var ms = new MemoryStream();
            request.InputStream.CopyTo(ms);
            req.Raw = ms.ToArray();
            try
            {
                req.Body = JObject.Parse(Encoding.UTF8.GetString(req.Raw));
            }
            catch (JsonException)
            {
                // not a JSON object: the handlers see an empty body
            }
            return req;
        }

        public static string Unescape(string s)
        {
            try
            {
                return Uri.UnescapeDataString(s);
            }
            catch (Exception)
            {
                return s;
            }
        }

        private static object Dispatch(Req req, string method)
        {
            var path = req.Path.ToLowerInvariant();
            if (path.StartsWith("/api/"))
            {
                return routes.TryGetValue(path.Substring(5), out var handler) ? handler(req) : Fail("未知接口: " + path.Substring(5));
            }
            if (path.StartsWith("/upload/"))
            {
                Store.Files[req.Path.Substring(8)] = req.Raw;
                return Ok(HttpPrefix + "files/" + req.Path.Substring(8));
            }
            if (path.StartsWith("/files/"))
            {
                return Store.Files.TryGetValue(req.Path.Substring(7), out var file) ? file : null;
            }
            if (path == "/ext/field")
            {
                return method == "POST" ? SetExtendFields(req.Body) : GetExtendFields(req.Q("wxid"), req.Q("mywxid"), req.Q("companyid")).ToString(Formatting.None);
            }
            return null;
        }

        // The extend-field service: fields of one contact, by wxid, mywxid and companyid.
        private static JObject ExtendRow(string wxid, string myWxId, string companyId)
        {
            return Store.Find("extfields", r => r.Is("wxid", wxid) && r.Is("mywxid", myWxId) && r.Is("companyid", companyId));
        }

        public static JObject GetExtendFields(string wxid, string myWxId, string companyId)
        {
            return (JObject)ExtendRow(wxid, myWxId, companyId)?["fields"].DeepClone() ?? new JObject();
        }

        private static string SetExtendFields(JObject body)
        {
            var keys = new[] { "wxid", "mywxid", "companyid" };
            if (body.S("wxid").Length == 0)
            {
                return "插入失败: 缺少wxid";
            }
            var row = ExtendRow(body.S("wxid"), body.S("mywxid"), body.S("companyid")) ?? Store.Insert("extfields", body.Pick(keys).Set(new JObject { ["fields"] = new JObject() }, "fields"));
            foreach (var p in body.Properties().Where(p => !keys.Contains(p.Name.ToLowerInvariant())))
            {
                row["fields"][p.Name] = p.Value.ToString();
            }
            return "插入成功";
        }

        // Stores the MessageModel of every Send frame; lines that are not frames are ignored.
        private static void ReadFrames(TcpClient client)
        {
            lock (sockets)
            {
                sockets.Add(client);
            }
            var reader = new StreamReader(client.GetStream(), new UTF8Encoding(false));
            for (var line = ReadLine(reader); line != null; line = ReadLine(reader))
            {
                try
                {
                    var frame = JsonConvert.DeserializeObject<SocketMsg>(line);
                    var msg = frame?.action == SocketCase.Send ? JsonConvert.DeserializeObject<MessageModel>(frame.context ?? "") : null;
                    lock (Store.Sync)
                    {
                        Api.Chat.StoreSent(Must(msg, "no message"));
                    }
                }
                catch (Exception)
                {
                }
            }
            client.Close();
        }

        private static string ReadLine(StreamReader reader)
        {
            try
            {
                return reader.ReadLine();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
