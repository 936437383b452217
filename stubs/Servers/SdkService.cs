// Stand-in for the SDK account and billing service that JAOSDKManager posts its forms to (a sign-in
// and billing service: a plain stand-in, not rebuilt). POST microend/<op> with form fields; every
// answer is {"errno":0,"msg":"","result":{...}}, a non-zero errno with a message on failure.
// Accounts, tokens, mobile codes, real-name data, game-data reports and orders are kept in memory.
// Billing never takes money: microend/pay records the order and answers it unpaid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Web;

namespace Servers
{
    public sealed class SdkService : HttpService
    {
        const long TokenLife = 7 * 24 * 3600;

        class User
        {
            public string uid, account, password, mobile, idName, idCard, token;
            public long overTime;
            public int isBind { get { return string.IsNullOrEmpty(idCard) || string.IsNullOrEmpty(idName) ? 0 : 1; } }
        }

        readonly object m_Lock = new object();
        readonly Dictionary<string, User> m_Users = new Dictionary<string, User>();
        readonly Dictionary<string, string> m_Codes = new Dictionary<string, string>();
        readonly Random m_Random = new Random();
        int m_NextUid = 10001;

        /// <summary>The game-data reports received (microend/playData), their form fields.</summary>
        public readonly List<NameValueCollection> Reports = new List<NameValueCollection>();
        /// <summary>The orders received (microend/pay), their form fields; none is ever paid.</summary>
        public readonly List<NameValueCollection> Orders = new List<NameValueCollection>();

        public SdkService(int port) : base(port) { }

        /// <summary>The code last texted to a mobile number (what the player would read off the phone).</summary>
        public string CodeSentTo(string mobile)
        {
            lock (m_Lock) return m_Codes.TryGetValue(mobile, out string code) ? code : null;
        }

        protected override void Handle(HttpListenerContext c)
        {
            string body;
            using (StreamReader r = new StreamReader(c.Request.InputStream)) body = r.ReadToEnd();
            NameValueCollection f = HttpUtility.ParseQueryString(body);
            string path = c.Request.Url.AbsolutePath;
            if (c.Request.HttpMethod != "POST" || !path.StartsWith("/microend/"))
            {
                Send(c, 404, "text/plain", "not found");
                return;
            }
            string reply;
            lock (m_Lock) reply = Answer(path.Substring("/microend/".Length), f);
            Send(c, 200, "application/json", reply);
        }

        string Answer(string op, NameValueCollection f)
        {
            string missing = Missing(f, "gameid", "project_gameid", "time", "sign");
            if (missing != null) return Error(1001, "missing " + missing);
            User user;
            switch (op)
            {
                case "active":
                    return Ok(new Dictionary<string, object>());
                case "register":
                    if ((missing = Missing(f, "account", "password")) != null) return Error(1001, "missing " + missing);
                    if (Find(f["account"]) != null) return Error(1002, "account already registered");
                    user = Add(f["account"]);
                    user.password = f["password"];
                    user.idName = f["id_name"];
                    user.idCard = f["id_card"];
                    return Ok(new Dictionary<string, object> { { "uid", user.uid }, { "account", user.account }, { "is_bind", user.isBind } });
                case "login":
                    if ((missing = Missing(f, "account", "password")) != null) return Error(1001, "missing " + missing);
                    user = Find(f["account"]);
                    if (user == null || user.password != f["password"]) return Error(1003, "wrong account or password");
                    NewToken(user);
                    return Ok(new Dictionary<string, object> { { "uid", user.uid }, { "token", user.token }, { "over_time", user.overTime }, { "is_bind", user.isBind }, { "username", user.account } });
                case "sendMobileCode":
                    if ((missing = Missing(f, "mobile")) != null) return Error(1001, "missing " + missing);
                    m_Codes[f["mobile"]] = m_Random.Next(100000, 1000000).ToString();
                    return Ok(new Dictionary<string, object>());
                case "mobileLogin":
                    if ((missing = Missing(f, "mobile", "code")) != null) return Error(1001, "missing " + missing);
                    if (!m_Codes.TryGetValue(f["mobile"], out string code) || code != f["code"]) return Error(1005, "wrong mobile code");
                    m_Codes.Remove(f["mobile"]);
                    user = Find(f["mobile"]);
                    int isreg = user == null ? 1 : 0;
                    if (user == null) (user = Add(f["mobile"])).mobile = f["mobile"];
                    NewToken(user);
                    return Ok(new Dictionary<string, object> { { "uid", user.uid }, { "token", user.token }, { "over_time", user.overTime }, { "is_bind", user.isBind }, { "username", user.account }, { "isreg", isreg } });
            }
            // The rest act for a signed-in player.
            if ((missing = Missing(f, "uid", "token")) != null) return Error(1001, "missing " + missing);
            if (!m_Users.TryGetValue(f["uid"], out user) || user.token != f["token"] || user.overTime <= Now()) return Error(1004, "token invalid or expired");
            switch (op)
            {
                case "authToken":
                    return Ok(new Dictionary<string, object> { { "uid", user.uid }, { "over_time", user.overTime } });
                case "autoLogin":
                    NewToken(user);
                    return Ok(new Dictionary<string, object> { { "uid", user.uid }, { "token", user.token }, { "over_time", user.overTime }, { "account", user.account }, { "is_bind", user.isBind }, { "isreg", 0 } });
                case "bindIdCard":
                    if ((missing = Missing(f, "id_card", "id_name")) != null) return Error(1001, "missing " + missing);
                    user.idCard = f["id_card"];
                    user.idName = f["id_name"];
                    return Ok(new Dictionary<string, object> { { "is_bind", user.isBind } });
                case "playData":
                    if ((missing = Missing(f, "sid", "rid", "data_type")) != null) return Error(1001, "missing " + missing);
                    Reports.Add(new NameValueCollection(f));
                    return Ok(new Dictionary<string, object>());
                case "pay":
                    if ((missing = Missing(f, "product_id", "money", "game_order_id")) != null) return Error(1001, "missing " + missing);
                    Orders.Add(new NameValueCollection(f));
                    return Ok(new Dictionary<string, object> { { "order_id", "SO" + Orders.Count.ToString("D8") }, { "game_order_id", f["game_order_id"] }, { "money", f["money"] }, { "paid", 0 } });
            }
            return Error(1000, "unknown operation " + op);
        }

        User Find(string account)
        {
            foreach (User u in m_Users.Values)
                if (u.account == account) return u;
            return null;
        }

        User Add(string account)
        {
            User u = new User { uid = (m_NextUid++).ToString(), account = account };
            m_Users[u.uid] = u;
            return u;
        }

        void NewToken(User u)
        {
            u.token = Guid.NewGuid().ToString("N");
            u.overTime = Now() + TokenLife;
        }

        static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        static string Missing(NameValueCollection f, params string[] keys)
        {
            foreach (string k in keys)
                if (string.IsNullOrEmpty(f[k])) return k;
            return null;
        }

        static string Ok(Dictionary<string, object> result)
        {
            return JsonSerializer.Serialize(new Dictionary<string, object> { { "errno", 0 }, { "msg", "" }, { "result", result } });
        }

        static string Error(int errno, string msg)
        {
            return JsonSerializer.Serialize(new Dictionary<string, object> { { "errno", errno }, { "msg", msg }, { "result", new Dictionary<string, object>() } });
        }
    }
}
