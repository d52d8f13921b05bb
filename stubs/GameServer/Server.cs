// Stand-in for the game's server (not its code): a small HTTP service that answers the rank list,
// score upload and third-party login requests that HttpUtil sends, with the users kept in memory.
// dotnet run --project stubs/GameServer -- [URL]   (http://localhost:8090/ unless given)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    public class User
    {
        public int uid { get; set; }
        public string nickname { get; set; }
        public string source { get; set; }
        public string openid { get; set; }
        public string token { get; set; }
        public string headavatar { get; set; }
        public int sumscore { get; set; }
        public int logintimes { get; set; }
    }

    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<User> users = new List<User>();

        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://localhost:8090/";
            new Server(url);
            Console.WriteLine("game server stand-in on " + url);
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(string url)
        {
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Close(); }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                var form = new Dictionary<string, string>();
                foreach (string pair in new StreamReader(context.Request.InputStream).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=');
                    form[kv[0]] = Uri.UnescapeDataString(kv[1].Replace('+', ' '));
                }
                object answer = Answer(context.Request.Url.Segments.Last(), form);
                byte[] body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        object Answer(string request, Dictionary<string, string> form)
        {
            if (request == "rank")
                return new { code = 0, data = users.OrderByDescending(u => u.sumscore).ToList() };
            User user = form.ContainsKey("openid") ? users.Find(u => u.openid == form["openid"]) : null;
            if (request == "thirdLogin")
            {
                if (user == null)
                {
                    user = new User { uid = users.Count + 1, openid = form["openid"], source = form["source"] };
                    users.Add(user);
                }
                user.nickname = form["nickname"];
                user.headavatar = form["headavatar"];
                user.token = form["token"];
                user.logintimes++;
                return new { code = 0, data = user };
            }
            if (request == "setUser")
            {
                if (user == null) return new { code = 1, data = (User)null };
                user.sumscore = int.Parse(form["sumscore"]);
                return new { code = 0, data = user };
            }
            return null;
        }
    }
}
