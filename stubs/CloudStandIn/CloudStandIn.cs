// Stand-in for the cloud data store the loggers upload to: an HTTP server on 127.0.0.1 that
// answers GET /datastore/v1/channels from a file of uploaded messages, in the pretty-printed
// layout of the real service (meta first, then the results, newest first).
//
//   mono CloudStandIn.exe <port> <messages file>
//
// Each line of the file is one uploaded message, tab-separated:
//   token  module  channel  type  value  datetime (local time, yyyy-MM-ddTHH:mm:ss)
// Lines starting with # are comments. Point the program at it with
//   QUAVEZA_SAKURA_URL=http://127.0.0.1:<port>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace CloudStandIn
{
    class Message
    {
        public int Id;
        public string Token, Module, Type, Value;
        public int Channel;
        public DateTime DateTime;
    }

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: CloudStandIn.exe <port> <messages file>");
                return 2;
            }
            var messages = new List<Message>();
            foreach (string line in File.ReadAllLines(args[1]))
            {
                if (line.Trim() == "" || line.StartsWith("#")) continue;
                string[] f = line.Split('\t');
                messages.Add(new Message
                {
                    Id = messages.Count + 1, Token = f[0], Module = f[1], Channel = int.Parse(f[2]), Type = f[3], Value = f[4],
                    DateTime = DateTime.ParseExact(f[5], "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture),
                });
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("{0} messages on http://127.0.0.1:{1}/", messages.Count, args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                int status = 200;
                var query = context.Request.QueryString;
                if (context.Request.Url.AbsolutePath != "/datastore/v1/channels")
                {
                    status = 404;
                    body = "{\n    \"message\": \"not found\"\n}\n";
                }
                else
                {
                    body = Answer(messages, query["token"], query["module"], query["channel"], query["size"], query["cursor"]);
                    if (body == null)
                    {
                        status = 401;
                        body = "{\n    \"message\": \"unauthorized\"\n}\n";
                    }
                }
                Console.WriteLine("{0} {1}", status, context.Request.Url.PathAndQuery);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The terminal's messages on the asked channels, newest first, from the cursor's position,
        /// at most size of them; null when no message carries that token and module.
        /// </summary>
        static string Answer(List<Message> messages, string token, string module, string channel, string size, string cursor)
        {
            List<Message> mine = messages.Where(m => m.Token == token && m.Module == module).ToList();
            if (mine.Count == 0) return null;
            var channels = new HashSet<int>((channel ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
            List<Message> found = mine.Where(m => channels.Contains(m.Channel)).OrderByDescending(m => m.DateTime).ThenByDescending(m => m.Id).ToList();
            int start = string.IsNullOrEmpty(cursor) ? 0 : int.Parse(cursor.Substring(1));
            int count = Math.Min(Math.Max(0, found.Count - start), int.Parse(size ?? "10"));
            string next = start + count < found.Count ? "p" + (start + count) : "";

            var s = new StringBuilder();
            s.Append("{\n    \"meta\": {\n        \"count\": " + count + ",\n        \"cursor\": \"" + next + "\"\n    },\n    \"results\": [\n");
            for (int i = start; i < start + count; i++)
            {
                Message m = found[i];
                s.Append("        {\n");
                s.Append("            \"id\": \"" + m.Id + "\",\n");
                s.Append("            \"module\": \"" + m.Module + "\",\n");
                s.Append("            \"channel\": " + m.Channel + ",\n");
                s.Append("            \"type\": \"" + m.Type + "\",\n");
                s.Append("            \"value\": \"" + m.Value + "\",\n");
                s.Append("            \"datetime\": \"" + m.DateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"\n");
                s.Append(i + 1 < start + count ? "        },\n" : "        }\n");
            }
            s.Append("    ]\n}\n");
            return s.ToString();
        }
    }
}
