// Stand-in for the plasma station's web service: serves storerooms and batches from a data file and keeps every upload it receives, on 127.0.0.1.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MidaRel.Hosts
{
    /// <summary>One upload received by the station service.</summary>
    public class StationUpload
    {
        public string Method;
        public string Body;
        public DateTime Received;
    }

    /// <summary>
    /// HTTP service on http://127.0.0.1:{port}/. POST {any path}/{MethodName} with header
    /// "token"; answers { "code", "message", "data" } (code 0 = success).
    /// DownloadPlasmaWaitStockInfo -> data = the data file's "stocks";
    /// DownloadWaitSelectPlasmaData -> data = the data file's "batches" (the file is read on every
    /// request); UploadSelectedPlasmaData / UploadNonproductivePlasmaData -> the JSON array body
    /// is kept in Uploads and written to uploadFolder. Wrong token -> code 401; unknown method ->
    /// HTTP 404 with code 404.
    /// </summary>
    public class StationService
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private readonly object sync = new object();
        private readonly List<StationUpload> uploads = new List<StationUpload>();
        private readonly string dataFile;
        private readonly string uploadFolder;
        private readonly string token;
        private readonly int requestedPort;
        private HttpListener listener;
        private Thread loopThread;
        private volatile bool running;
        private int port;

        public StationService(int port, string dataFile, string uploadFolder, string token = "routing")
        {
            requestedPort = port;
            this.port = port;
            this.dataFile = dataFile;
            this.uploadFolder = uploadFolder;
            this.token = token;
        }

        /// <summary>The listening port (the real one after Start, also when 0 was given).</summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>A snapshot of every upload received so far, in order.</summary>
        public IList<StationUpload> Uploads
        {
            get
            {
                lock (sync)
                {
                    return uploads.ToArray();
                }
            }
        }

        public void Start()
        {
            if (running)
            {
                return;
            }
            int p = requestedPort;
            if (p == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                p = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + p + "/");
            listener.Start();
            port = p;
            running = true;
            loopThread = new Thread(Loop) { IsBackground = true, Name = "StationService" };
            loopThread.Start();
        }

        public void Stop()
        {
            if (!running)
            {
                return;
            }
            running = false;
            try { listener.Stop(); } catch { }
            try { listener.Close(); } catch { }
            if (loopThread != null && loopThread != Thread.CurrentThread)
            {
                loopThread.Join(1000);
            }
        }

        private void Loop()
        {
            while (running)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    if (!running)
                    {
                        return;
                    }
                    continue;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            JObject answer;
            try
            {
                answer = Answer(context.Request, ref status);
            }
            catch (Exception ex)
            {
                status = 500;
                answer = Envelope(500, "服务内部错误: " + ex.Message, null);
            }
            try
            {
                byte[] bytes = Utf8.GetBytes(answer.ToString(Formatting.None));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                try { context.Response.Abort(); } catch { }
            }
        }

        private JObject Answer(HttpListenerRequest request, ref int status)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            string method = path.Substring(path.LastIndexOf('/') + 1);
            bool known = method == "DownloadPlasmaWaitStockInfo" || method == "DownloadWaitSelectPlasmaData"
                || method == "UploadSelectedPlasmaData" || method == "UploadNonproductivePlasmaData";
            if (!known)
            {
                status = 404;
                return Envelope(404, "未知的接口: " + method, null);
            }
            if (request.HttpMethod != "POST")
            {
                status = 405;
                return Envelope(405, "仅支持 POST", null);
            }
            if (request.Headers["token"] != token)
            {
                return Envelope(401, "token无效", null);
            }

            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Utf8))
            {
                body = reader.ReadToEnd();
            }

            if (method.StartsWith("Download", StringComparison.Ordinal))
            {
                JObject data;
                try
                {
                    data = JObject.Parse(File.ReadAllText(dataFile, Utf8));
                }
                catch (Exception ex)
                {
                    status = 500;
                    return Envelope(500, "数据文件读取失败: " + ex.Message, null);
                }
                JToken list = data[method == "DownloadPlasmaWaitStockInfo" ? "stocks" : "batches"];
                return Envelope(0, "成功", list as JArray ?? new JArray());
            }

            JArray array;
            try
            {
                array = JToken.Parse(body) as JArray;
            }
            catch (Exception)
            {
                array = null;
            }
            if (array == null)
            {
                status = 400;
                return Envelope(400, "上传数据不是 JSON 数组", null);
            }
            Store(method, body, array);
            return Envelope(0, "上传成功", null);
        }

        private void Store(string method, string body, JArray array)
        {
            DateTime now = DateTime.Now;
            int n;
            lock (sync)
            {
                uploads.Add(new StationUpload { Method = method, Body = body, Received = now });
                n = uploads.Count;
            }
            if (!string.IsNullOrEmpty(uploadFolder))
            {
                Directory.CreateDirectory(uploadFolder);
                string file = Path.Combine(uploadFolder, string.Format("{0}-{1:yyyyMMddHHmmssfff}-{2}.json", method, now, n));
                File.WriteAllText(file, array.ToString(Formatting.Indented), Utf8);
            }
        }

        private static JObject Envelope(int code, string message, JToken data)
        {
            return new JObject
            {
                ["code"] = code,
                ["message"] = message,
                ["data"] = data ?? JValue.CreateNull()
            };
        }
    }
}
