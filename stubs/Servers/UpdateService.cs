// Stand-in for the update server (a plain stand-in, not rebuilt): serves a folder over HTTP GET,
// honouring "Range: bytes=N-" (206) as the resumable bundle download asks. The folder is made at
// start from the plain data set (UpdateData beside this program): each folder named "<name>.zip"
// becomes the zip archive <name> of its entries (bundles in the stand-in format and zip parts), and
// in a bundle list a size "?" becomes the size of Bundles/<path> beside the list or in a zip folder
// beside it. Any missing file answers 404 with an empty body.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Servers
{
    public sealed class UpdateService : HttpService
    {
        /// <summary>The folder served, packed from the data set; a test may change what is in it.</summary>
        public readonly string Root;
        /// <summary>Each request as "path" or "path bytes=N-".</summary>
        public readonly List<string> Requests = new List<string>();
        /// <summary>A slow server: the next file sent stops after this many bytes and hangs for 10 s.</summary>
        public int stallAfter = -1;

        public UpdateService(int port) : this(port, Path.Combine(AppContext.BaseDirectory, "UpdateData")) { }

        public UpdateService(int port, string data) : base(port)
        {
            Root = Path.Combine(Path.GetTempPath(), "update-server", Guid.NewGuid().ToString("N"));
            Copy(data, Root);
            Pack(Root);
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        static void Pack(string dir)
        {
            string[] subs = Directory.GetDirectories(dir);
            foreach (string sub in subs) Pack(sub);
            foreach (string file in Directory.GetFiles(dir))
            {
                string text = File.ReadAllText(file);
                if (!text.Contains("|?|")) continue;
                string[] lines = text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] f = lines[i].Split('|');
                    if (f.Length != 5 || f[3] != "?") continue;
                    string bundle = new[] { dir }.Concat(subs.Where(s => s.EndsWith(".zip"))).Select(d => Path.Combine(d, "Bundles", f[0])).First(File.Exists);
                    f[3] = new FileInfo(bundle).Length.ToString();
                    lines[i] = string.Join("|", f);
                }
                File.WriteAllText(file, string.Join("\n", lines));
            }
            foreach (string sub in subs.Where(s => s.EndsWith(".zip")))
            {
                using (ZipArchive zip = ZipFile.Open(sub.Substring(0, sub.Length - 4), ZipArchiveMode.Create))
                    foreach (string f in Directory.GetFiles(sub, "*", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
                        zip.CreateEntryFromFile(f, Path.GetRelativePath(sub, f).Replace('\\', '/'));
                Directory.Delete(sub, true);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            Directory.Delete(Root, true);
        }

        protected override void Handle(HttpListenerContext c)
        {
            string path = Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/');
            string range = c.Request.Headers["Range"];
            lock (Requests) Requests.Add(range == null ? path : path + " " + range);
            string file = Path.GetFullPath(Path.Combine(Root, path));
            if (c.Request.HttpMethod != "GET" || !file.StartsWith(Root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                Send(c, 404, "text/plain", "");
                return;
            }
            byte[] data = File.ReadAllBytes(file);
            long from = 0;
            if (range != null && range.StartsWith("bytes=") && range.EndsWith("-") && long.TryParse(range.Substring(6, range.Length - 7), out from))
            {
                if (from >= data.Length)
                {
                    c.Response.Headers["Content-Range"] = "bytes */" + data.Length;
                    Send(c, 416, "text/plain", "");
                    return;
                }
                c.Response.StatusCode = 206;
                c.Response.Headers["Content-Range"] = "bytes " + from + "-" + (data.Length - 1) + "/" + data.Length;
            }
            c.Response.ContentType = "application/octet-stream";
            c.Response.ContentLength64 = data.Length - from;
            int stall = Interlocked.Exchange(ref stallAfter, -1);
            if (stall >= 0 && stall < data.Length - from)
            {
                c.Response.OutputStream.Write(data, (int)from, stall);
                c.Response.OutputStream.Flush();
                Thread.Sleep(10000);
                from += stall;
            }
            c.Response.OutputStream.Write(data, (int)from, (int)(data.Length - from));
        }
    }
}
