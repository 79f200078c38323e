// Stand-in for one unit (PoE contact controller): it is not the device, only a small HTTP server on
// loopback that answers what src/DeviceStatusView.cs calls, with the state that the requests set.
// Start: PoEUnit.exe <port> <password> [in1] [temp0]
// Rain sensor inputs while it runs: GET /sensor?in1=0&temp0=35 (same authentication).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PoEUnit
{
    public class Unit
    {
        /// <summary>out1 (washer), out2 (wiper) "0" or "1"; in1 and temp0, the rain sensor inputs.</summary>
        public readonly Dictionary<string, string> State = new Dictionary<string, string>();

        readonly Dictionary<string, int> pulse = new Dictionary<string, int> { { "out1", 0 }, { "out2", 0 } };
        readonly HttpListener listener = new HttpListener();
        readonly string authorization;

        public Unit(int port, string password, string in1 = "1", string temp0 = "20")
        {
            State["out1"] = "0";
            State["out2"] = "0";
            State["in1"] = in1;
            State["temp0"] = temp0;
            authorization = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:" + password));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            // A thread of its own: the accept loop blocks, and the pool's threads serve the
            // program's requests and timeouts.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    // A client that hung up (the status poll gives up after 0.2 s) ends only
                    // its own request.
                    try
                    {
                        Answer(listener.GetContext());
                    }
                    catch (Exception)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        void Answer(HttpListenerContext context)
        {
            var query = context.Request.QueryString;
            var response = context.Response;
            string body = "";
            lock (State)
            {
                if (context.Request.Headers["Authorization"] != authorization)
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"PoE\"");
                }
                else
                {
                    switch (context.Request.Url.AbsolutePath)
                    {
                        case "/status.xml":
                            break;
                        case "/protect/pinonoff.cgi":
                            foreach (var name in pulse.Keys.ToList())
                            {
                                if (query[name] == "on")
                                    Set(name, "1", query["time"]);
                                else if (query[name] == "off")
                                    Set(name, "0", null);
                            }
                            break;
                        case "/protect/pinout.cgi":
                            var output = "out" + query["out"];
                            if (pulse.ContainsKey(output))
                                Set(output, State[output] == "1" ? "0" : "1", null);
                            break;
                        case "/sensor":
                            foreach (var name in new[] { "in1", "temp0" })
                            {
                                if (query[name] != null)
                                    State[name] = query[name];
                            }
                            break;
                        default:
                            response.StatusCode = 404;
                            break;
                    }
                    if (response.StatusCode == 200)
                        body = "<response>" + string.Concat(State.Select(s => "<" + s.Key + ">" + s.Value + "</" + s.Key + ">")) + "</response>";
                }
            }
            var bytes = Encoding.UTF8.GetBytes(body);
            response.ContentType = "text/xml";
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// Sets an output; with a time in ms it goes off again then, unless a later request set it.
        /// </summary>
        void Set(string name, string value, string time)
        {
            State[name] = value;
            int count = ++pulse[name];
            if (time != null)
            {
                Task.Delay(int.Parse(time)).ContinueWith(_ =>
                {
                    lock (State)
                    {
                        if (pulse[name] == count)
                            State[name] = "0";
                    }
                });
            }
        }

        static void Main(string[] args)
        {
            var unit = new Unit(int.Parse(args[0]), args[1], args.Length > 2 ? args[2] : "1", args.Length > 3 ? args[3] : "20");
            unit.Start();
            Console.WriteLine("PoEUnit stand-in on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
