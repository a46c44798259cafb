// Stand-in for the Unity engine: WWW and WWWForm, real HTTP GET/POST through HttpClient (GAME_SERVER_URL redirects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		/// <summary>
		/// Every request here times out after 30 seconds, and an expired request then reports
		/// "Request timeout" through error; Unity's WWW sets no such limit.
		/// </summary>
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(30) };

		volatile bool m_IsDone;
		string m_Error;
		byte[] m_Bytes = new byte[0];
		Dictionary<string, string> m_Headers = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, (IDictionary)null) {}

		public WWW(string url, WWWForm form) : this(url, form.data, form.m_Headers) {}

		public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, (IDictionary)headers) {}

		WWW(string url, byte[] postData, IDictionary headers)
		{
			Task.Run(() => Send(Redirect(url), postData, headers));
		}

		public bool isDone { get { return m_IsDone; } }
		/// <summary>
		/// Unity reports fractional progress while downloading; here it jumps from 0 to 1 only when
		/// the request finishes.
		/// </summary>
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public string error { get { return m_IsDone ? m_Error : null; } }
		public Dictionary<string, string> responseHeaders { get { return m_IsDone ? m_Headers : new Dictionary<string, string>(); } }

		public string text
		{
			get
			{
				if (!m_IsDone) return "";
				string s = Encoding.UTF8.GetString(m_Bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}

		/// <summary>
		/// Unity aborts an unfinished request and frees it here; this Dispose does nothing, and the
		/// request still runs to the end.
		/// </summary>
		public void Dispose() {}

		// GAME_SERVER_URL (this machine's port 5080 where it is not set) takes every http/https request, keeping
		// the path and query, so no request reaches an address the code names.
		static string Redirect(string url)
		{
			string target = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(target)) target = "http://127.0.0.1:5080";
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
			if (uri.Scheme != "http" && uri.Scheme != "https") return url;
			return target.TrimEnd('/') + uri.PathAndQuery;
		}

		async Task Send(string url, byte[] postData, IDictionary headers)
		{
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				string contentType = "application/x-www-form-urlencoded";
				if (headers != null)
					foreach (DictionaryEntry h in headers)
					{
						string key = h.Key.ToString(), value = h.Value == null ? "" : h.Value.ToString();
						if (key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = value;
						else req.Headers.TryAddWithoutValidation(key, value);
					}
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(contentType);
				}
				using (HttpResponseMessage res = await s_Client.SendAsync(req))
				{
					m_Bytes = await res.Content.ReadAsByteArrayAsync();
					Dictionary<string, string> headersOut = new Dictionary<string, string>();
					headersOut["STATUS"] = "HTTP/" + res.Version + " " + (int)res.StatusCode + " " + res.ReasonPhrase;
					foreach (KeyValuePair<string, IEnumerable<string>> h in res.Headers)
						foreach (string v in h.Value) headersOut[h.Key.ToUpperInvariant()] = v;
					foreach (KeyValuePair<string, IEnumerable<string>> h in res.Content.Headers)
						foreach (string v in h.Value) headersOut[h.Key.ToUpperInvariant()] = v;
					m_Headers = headersOut;
					if (!res.IsSuccessStatusCode) m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e is TaskCanceledException ? "Request timeout" : e.Message;
			}
			finally
			{
				m_IsDone = true;
			}
		}
	}

	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		internal readonly Hashtable m_Headers = new Hashtable { { "Content-Type", "application/x-www-form-urlencoded" } };

		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in m_Fields)
				{
					if (sb.Length > 0) sb.Append('&');
					sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}
}
