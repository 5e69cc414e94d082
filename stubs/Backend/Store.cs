/*
 * Stand-in for the backend servers: the in-memory store. Every top-level array of the seed file is
 * a table of JSON records, its "version" object the client version the server offers. Records get
 * an "Id" from one increasing counter when they have none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public class Store
    {
        private readonly Dictionary<string, List<JObject>> tables = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private int nextId;

        /// <summary>Lock held around every request and socket frame.</summary>
        public readonly object Sync = new object();

        /// <summary>What version/get/new answers (VersionResponseViewModel members).</summary>
        public JObject Version { get; private set; } = new JObject();

        public string VersionName
        {
            get { return (string)Version["Name"]; }
            set { Version["Name"] = value; }
        }

        /// <summary>Accounts holding a login, until Reset or restart.</summary>
        public HashSet<string> Logins { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Uploaded files by key.</summary>
        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        public void Load(string seedFile)
        {
            lock (Sync)
            {
                var seed = JObject.Parse(File.ReadAllText(seedFile));
                tables.Clear();
                Logins.Clear();
                Files.Clear();
                Version = seed["version"] as JObject ?? new JObject();
                foreach (var p in seed.Properties().Where(p => p.Value is JArray))
                {
                    tables[p.Name] = p.Value.OfType<JObject>().ToList();
                }
                var rows = tables.Values.SelectMany(t => t).ToList();
                nextId = rows.Select(r => r.I("Id")).DefaultIfEmpty(0).Max();
                rows.Where(r => r.I("Id") == 0).ToList().ForEach(r => r["Id"] = NewId());
                // seeded messages without a time are a few minutes old, in file order
                var messages = Rows("messages");
                for (int i = 0; i < messages.Count; i++)
                {
                    if (messages[i]["AddTime"] == null)
                    {
                        messages[i]["AddTime"] = DateTime.Now.AddMinutes(i - messages.Count);
                    }
                }
            }
        }

        /// <summary>The live records of a table (an empty table when unknown).</summary>
        public List<JObject> Rows(string table)
        {
            return tables.TryGetValue(table, out var rows) ? rows : tables[table] = new List<JObject>();
        }

        public int NewId()
        {
            return ++nextId;
        }

        public JObject Insert(string table, JObject row)
        {
            if (row.I("Id") == 0)
            {
                row["Id"] = NewId();
            }
            Rows(table).Add(row);
            return row;
        }

        public JObject Find(string table, Func<JObject, bool> match)
        {
            return Rows(table).FirstOrDefault(match);
        }
    }

    /// <summary>Lenient, case-insensitive readers for records and request bodies.</summary>
    public static class J
    {
        public static JToken T(this JObject o, string name) => o?.GetValue(name, StringComparison.OrdinalIgnoreCase);

        public static string S(this JObject o, string name)
        {
            var t = o.T(name);
            return t == null || t.Type == JTokenType.Null ? "" : t.Type == JTokenType.Date ? ((DateTime)t).ToString("yyyy-MM-dd HH:mm:ss") : t.ToString();
        }

        public static int I(this JObject o, string name) => int.TryParse(o.S(name), out var v) ? v : 0;

        public static bool B(this JObject o, string name) => o.S(name) == "1" || o.S(name).Equals("true", StringComparison.OrdinalIgnoreCase);

        public static DateTime D(this JObject o, string name) => DateTime.TryParse(o.S(name), out var v) ? v : DateTime.MinValue;

        public static bool Is(this JObject o, string name, string value) => o.S(name) == (value ?? "");

        /// <summary>A list of texts; objects in it give their FriendWxId.</summary>
        public static List<string> L(this JObject o, string name)
        {
            return (o.T(name) as JArray)?.Select(x => x is JObject j ? j.S("FriendWxId") : x.ToString()).ToList() ?? new List<string>();
        }

        public static List<int> Ints(this JObject o, string name) => o.L(name).Select(x => int.TryParse(x, out var v) ? v : 0).ToList();

        public static List<JObject> Objs(this JObject o, string name) => (o.T(name) as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();

        /// <summary>A copy with only the named members that exist.</summary>
        public static JObject Pick(this JObject o, params string[] names)
        {
            return new JObject().Set(o, names);
        }

        /// <summary>Copies the named members that exist in from onto the record.</summary>
        public static JObject Set(this JObject row, JObject from, params string[] names)
        {
            foreach (var n in names.Where(n => from.T(n) != null))
            {
                row[n] = from.T(n).DeepClone();
            }
            return row;
        }
    }
}
