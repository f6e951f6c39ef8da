// Stands in for the game's high-score server: records POST /submit forms and answers
// GET /message with a fixed text. Binds only to the 127.0.0.1 loopback address.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace HighScores
{
	public class HighScoreServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly List<Dictionary<string, string>> submissions = new List<Dictionary<string, string>>();
		private readonly string message;

		/// <summary>Starts serving on http://127.0.0.1:port/ (port 0 picks a free one).</summary>
		public HighScoreServer(int port, string message)
		{
			Port = port != 0 ? port : FreePort();
			this.message = message ?? string.Empty;
			listener.Prefixes.Add(Url);
			listener.Start();
			Task.Run(Serve);
		}

		public int Port { get; private set; }

		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary>A snapshot of the submissions received so far, each as its decoded form fields.</summary>
		public IReadOnlyList<Dictionary<string, string>> Submissions
		{
			get { lock (submissions) return submissions.ToArray(); }
		}

		public void Dispose()
		{
			if (listener.IsListening)
				listener.Stop();
			listener.Close();
		}

		/// <summary>A loopback port nothing listens on right now.</summary>
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return; // stopped
				}
				try
				{
					Handle(context);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("HighScoreServer: " + e.Message);
				}
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath.TrimEnd('/');
			string reply;
			if (request.HttpMethod == "POST" && path == "/submit")
			{
				string body;
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
				NameValueCollection form = HttpUtility.ParseQueryString(body);
				Dictionary<string, string> fields = new Dictionary<string, string>();
				foreach (string key in form.AllKeys)
					if (key != null)
						fields[key] = form[key];
				lock (submissions)
					submissions.Add(fields);
				Console.WriteLine("Submission: " + string.Join(", ", FormatFields(fields)));
				reply = "OK";
			}
			else if (request.HttpMethod == "GET" && path == "/message")
			{
				reply = message;
			}
			else
			{
				context.Response.StatusCode = 404;
				reply = "Not found";
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		private static IEnumerable<string> FormatFields(Dictionary<string, string> fields)
		{
			foreach (KeyValuePair<string, string> field in fields)
				yield return field.Key + "=" + field.Value;
		}
	}
}
