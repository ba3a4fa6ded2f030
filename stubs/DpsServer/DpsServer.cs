// Stand-in for the DPS web server that the recording processor (012_Daldevel) reports to. It
// listens on 127.0.0.1 only, accepts one API key and password, and keeps the recordings saved
// through POST api/recording/save in <DataFolder>/recordings.json; GET api/recordings lists them.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DpsStandIn
{
    public class DpsServer : IDisposable
    {
        private const int Ok = 0;
        private const int Error = 1;

        private readonly string apiKey;
        private readonly string apiPassword;
        private readonly string dataFile;
        private readonly HttpListener listener = new HttpListener();
        private readonly object storeLock = new object();
        private Thread thread;

        public DpsServer(int port, string apiKey, string apiPassword, string dataFolder)
        {
            this.apiKey = apiKey;
            this.apiPassword = apiPassword;
            Directory.CreateDirectory(dataFolder);
            this.dataFile = Path.Combine(dataFolder, "recordings.json");
            this.listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            using (var server = new DpsServer(int.Parse(settings["Port"]), settings["ApiKey"], settings["ApiPassword"], settings["DataFolder"]))
            {
                server.Start();
                Console.WriteLine($"DPS stand-in listening on http://127.0.0.1:{settings["Port"]}/, data in {server.dataFile}");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            this.listener.Start();
            this.thread = new Thread(this.Serve) { IsBackground = true };
            this.thread.Start();
        }

        public void Dispose()
        {
            this.listener.Close();
        }

        public JArray GetRecordings()
        {
            lock (this.storeLock)
            {
                return File.Exists(this.dataFile) ? JArray.Parse(File.ReadAllText(this.dataFile)) : new JArray();
            }
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    this.Handle(context);
                }
                catch (Exception e)
                {
                    Reply(context, 500, new JObject { ["Message"] = e.Message });
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
            var method = context.Request.HttpMethod;

            if (method == "POST" && path == "/api/recording/save")
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                Reply(context, 200, this.SaveRecording(JObject.Parse(body)));
            }
            else if (method == "GET" && path == "/api/recordings")
            {
                Reply(context, 200, this.GetRecordings());
            }
            else
            {
                Reply(context, 404, new JObject { ["Message"] = $"No route {method} {path}" });
            }
        }

        private JObject SaveRecording(JObject model)
        {
            var login = model["LoginParameters"]?["LoginParameters"];
            if (login == null || (string)login["UserName"] != this.apiKey || (string)login["Password"] != this.apiPassword)
            {
                return Result(Error, "Access denied", "Unknown API key or wrong password.");
            }

            var recordingId = (string)model["RecordingID"];
            if (string.IsNullOrEmpty(recordingId))
            {
                return Result(Error, "Invalid recording", "The recording has no RecordingID.");
            }

            lock (this.storeLock)
            {
                var recordings = this.GetRecordings();
                foreach (var existing in recordings)
                {
                    if ((string)existing["RecordingID"] == recordingId)
                    {
                        return Result(Error, "Recording exists", $"A recording {recordingId} is already saved.");
                    }
                }

                var stored = (JObject)model.DeepClone();
                stored.Remove("LoginParameters");
                stored["SavedBy"] = login["UserName"];
                stored["LocalMachineName"] = login["LocalMachineName"];
                stored["Client"] = login["Client"];
                stored["SavedAt"] = DateTime.UtcNow;
                recordings.Add(stored);
                File.WriteAllText(this.dataFile, recordings.ToString());
            }

            return Result(Ok, null, null);
        }

        private static JObject Result(int result, string errorMessage, string detail)
        {
            return new JObject { ["Result"] = result, ["ErrorMessage"] = errorMessage, ["DetailedErrorMessage"] = detail };
        }

        private static void Reply(HttpListenerContext context, int status, JToken body)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
