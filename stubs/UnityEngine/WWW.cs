// Stands in for UnityEngine.WWW and UnityEngine.WWWForm: HTTP GET/POST done with the framework's
// HttpClient, started when the WWW is constructed and finished in the background.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Form fields for a POST, sent as application/x-www-form-urlencoded in the order added.
	/// </summary>
	public class WWWForm
	{
		private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
		}

		internal HttpContent CreateContent()
		{
			return new FormUrlEncodedContent(fields);
		}
	}

	/// <summary>
	/// A request in flight. A coroutine that yields it resumes once isDone is true.
	/// </summary>
	public class WWW : IYieldWait
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		private volatile bool done;
		private string responseText = string.Empty;
		private string errorText;

		/// <summary>Starts a GET of url.</summary>
		public WWW(string url) : this(url, null) { }

		/// <summary>Starts a POST of form's fields to url.</summary>
		public WWW(string url, WWWForm form)
		{
			HttpContent content = form != null ? form.CreateContent() : null;
			Task.Run(() => Send(url, content));
		}

		public bool isDone { get { return done; } }

		/// <summary>The response body; empty until done, or when the request failed to connect.</summary>
		public string text { get { return done ? responseText : string.Empty; } }

		/// <summary>Null when the request succeeded, otherwise the failure message.</summary>
		public string error { get { return done ? errorText : null; } }

		bool IYieldWait.Ready { get { return done; } }

		private async Task Send(string requestUrl, HttpContent content)
		{
			try
			{
				using (HttpResponseMessage response = content != null
					? await client.PostAsync(requestUrl, content).ConfigureAwait(false)
					: await client.GetAsync(requestUrl).ConfigureAwait(false))
				{
					responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode)
						errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				errorText = e.Message;
			}
			finally
			{
				if (content != null)
					content.Dispose();
				done = true;
			}
		}
	}
}
