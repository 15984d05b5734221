// Stand-in for the game's own HTTP server (accounts, cloud saves, rankings, coupons, cheat reports).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServerStub
{
    /// <summary>
    /// Plain-text HTTP server on 127.0.0.1, state in memory. Handle() answers a request path
    /// in-process; Start() serves the same answers over HTTP.
    /// </summary>
    public class GameServer
    {
        class Coupon
        {
            public string Answer;
            public bool Used;
        }

        public class CheatReport
        {
            public string Id;
            public string Reason;
            public DateTime Time;
        }

        const int TopCount = 100;

        readonly object gate = new object();
        readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        readonly Dictionary<string, string> saves = new Dictionary<string, string>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, long> topScores = new Dictionary<string, long>();
        readonly Dictionary<string, long> topOrder = new Dictionary<string, long>();
        readonly Dictionary<string, Coupon> coupons = new Dictionary<string, Coupon>();
        readonly List<CheatReport> cheatReports = new List<CheatReport>();
        long postCounter;
        HttpListener listener;
        Thread loop;

        /// <summary>port 0 picks a free port. Coupons are "CODE=c10" (crystals) or "CODE=m5000" (money).</summary>
        public GameServer(int port, string[] coupons)
        {
            Port = port;
            foreach (string arg in coupons ?? new string[0])
            {
                int eq = arg.IndexOf('=');
                string code = eq > 0 ? arg.Substring(0, eq) : string.Empty;
                string value = eq > 0 ? arg.Substring(eq + 1) : string.Empty;
                bool valid = value.Length > 1 && (value[0] == 'c' || value[0] == 'm');
                if (valid && value[0] == 'c')
                {
                    valid = int.TryParse(value.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out _);
                }
                if (valid && value[0] == 'm')
                {
                    valid = ulong.TryParse(value.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out _);
                }
                if (!valid)
                {
                    throw new ArgumentException("coupon must look like CODE=c10 or CODE=m5000: " + arg);
                }
                this.coupons[code] = new Coupon { Answer = value };
            }
        }

        public int Port { get; private set; }

        public string Address { get { return "http://127.0.0.1:" + Port + "/"; } }

        public List<CheatReport> CheatReports
        {
            get { lock (gate) { return new List<CheatReport>(cheatReports); } }
        }

        public void Start()
        {
            if (Port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add(Address);
            listener.Start();
            loop = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            loop.Start();
        }

        public void Stop()
        {
            HttpListener l = listener;
            listener = null;
            if (l != null)
            {
                l.Close();
            }
            if (loop != null && loop != Thread.CurrentThread)
            {
                loop.Join(2000);
            }
            loop = null;
        }

        void Serve()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Reply(context));
            }
        }

        void Reply(HttpListenerContext context)
        {
            try
            {
                string answer = Handle(context.Request.RawUrl);
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.ContentType = "text/plain; charset=utf-8";
                byte[] body = Encoding.UTF8.GetBytes(answer ?? "unknown request");
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: " + e.Message);
                try { context.Response.Abort(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Answers one request given its raw path and query, e.g. "/login?id=a&amp;pw=..."; null for
        /// an unknown path.
        /// </summary>
        public string Handle(string rawUrl)
        {
            string path = rawUrl ?? string.Empty;
            string query = string.Empty;
            int mark = path.IndexOf('?');
            if (mark >= 0)
            {
                query = path.Substring(mark + 1);
                path = path.Substring(0, mark);
            }
            path = path.TrimStart('/');
            Dictionary<string, string> q = ParseQuery(query);

            lock (gate)
            {
                switch (path)
                {
                    case "register": return Register(Get(q, "id"), Get(q, "pw"));
                    case "login": return Login(Get(q, "id"), Get(q, "pw"));
                    case "uploadSave": return UploadSave(Get(q, "id"), Get(q, "data"));
                    case "getSave": return saves.TryGetValue(Get(q, "id"), out string save) ? save : "-1";
                    case "postScore": return PostScore(scores, Get(q, "id"), Get(q, "score"));
                    case "postTopScore": return PostScore(topScores, Get(q, "id"), Get(q, "score"));
                    case "getTopRanking": return TopRanking();
                    case "getRanking": return Percentile(Get(q, "score"));
                    case "checkCouponNumber": return CheckCoupon(Get(q, "couponString"));
                    case "cheatUser": return Cheat(Get(q, "id"), Get(q, "crystal"));
                }
            }
            return null;
        }

        // register: "1" when created, "-1" when the id is empty or taken.
        string Register(string id, string pw)
        {
            if (id.Length == 0 || pw.Length == 0 || passwords.ContainsKey(id))
            {
                return "-1";
            }
            passwords[id] = pw;
            return "1";
        }

        // login: "1" ok, "-1" unknown id, "2" wrong password.
        string Login(string id, string pw)
        {
            if (!passwords.TryGetValue(id, out string known))
            {
                return "-1";
            }
            return known == pw ? "1" : "2";
        }

        // uploadSave: "1" stored, "-1" unknown id, "0" data missing or not base64.
        string UploadSave(string id, string data)
        {
            if (!passwords.ContainsKey(id))
            {
                return "-1";
            }
            try
            {
                if (data.Length == 0 || Convert.FromBase64String(data).Length == 0)
                {
                    return "0";
                }
            }
            catch (FormatException)
            {
                return "0";
            }
            saves[id] = data;
            return "1";
        }

        // postScore / postTopScore: keeps each id's best score; "1" stored, "0" bad id or score.
        string PostScore(Dictionary<string, long> table, string id, string score)
        {
            if (id.Length == 0 || !long.TryParse(score, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value))
            {
                return "0";
            }
            if (!table.TryGetValue(id, out long best) || value > best)
            {
                table[id] = value;
                if (table == topScores)
                {
                    topOrder[id] = postCounter++;
                }
            }
            return "1";
        }

        // getTopRanking: [{"id":"…","score":"…"},…] best first (earlier first on ties), or "99".
        string TopRanking()
        {
            if (topScores.Count == 0)
            {
                return "99";
            }
            List<string> ids = new List<string>(topScores.Keys);
            ids.Sort((a, b) => topScores[a] != topScores[b] ? topScores[b].CompareTo(topScores[a]) : topOrder[a].CompareTo(topOrder[b]));
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            for (int i = 0; i < ids.Count && i < TopCount; i++)
            {
                rows.Add(new Dictionary<string, string> { { "id", ids[i] }, { "score", topScores[ids[i]].ToString(CultureInfo.InvariantCulture) } });
            }
            return JsonSerializer.Serialize(rows);
        }

        // getRanking: the top percent a score stands in among the posted scores, 1 to 100
        // (rank = 1 + scores above it; percent = ceil(rank * 100 / count)).
        string Percentile(string score)
        {
            if (!long.TryParse(score, NumberStyles.Integer, CultureInfo.InvariantCulture, out long value))
            {
                return "100";
            }
            int above = 0;
            foreach (long s in scores.Values)
            {
                if (s > value)
                {
                    above++;
                }
            }
            int count = Math.Max(scores.Count, above + 1);
            long percent = ((long)(above + 1) * 100 + count - 1) / count;
            return Math.Max(1, Math.Min(100, percent)).ToString(CultureInfo.InvariantCulture);
        }

        // checkCouponNumber: "c10" / "m5000" once per code, then "false".
        string CheckCoupon(string code)
        {
            if (!coupons.TryGetValue(code.Trim(), out Coupon coupon) || coupon.Used)
            {
                return "false";
            }
            coupon.Used = true;
            return coupon.Answer;
        }

        // cheatUser: kept and logged; "1".
        string Cheat(string id, string reason)
        {
            cheatReports.Add(new CheatReport { Id = id, Reason = reason, Time = DateTime.Now });
            Console.WriteLine("cheatUser id=" + id + " reason=" + reason);
            return "1";
        }

        static string Get(Dictionary<string, string> q, string key)
        {
            return q.TryGetValue(key, out string value) ? value : string.Empty;
        }

        // A query as a web server reads it: '+' is a space, %XX a byte.
        static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string pair in query.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                result[key] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return result;
        }
    }
}
