// Stand-in for UnityEngine.WWW (not Unity): a real HTTP POST (HttpClient) on another thread; a coroutine that yields it
// waits until it is done. error is null on success, else the failure's message or the status ("404 Not Found").
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : YieldInstruction, IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();

		CancellationTokenSource m_cancel = new CancellationTokenSource();
		volatile bool m_isDone;
		string m_error;
		string m_text = "";

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new ByteArrayContent(postData);
			foreach (KeyValuePair<string, string> header in headers)
			{
				if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
					request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
			}
			Task.Run(() => Send(request));
		}

		async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await s_client.SendAsync(request, m_cancel.Token))
				{
					m_text = await response.Content.ReadAsStringAsync(m_cancel.Token);
					if (!response.IsSuccessStatusCode)
						m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_error = e.Message;
			}
			m_isDone = true;
		}

		internal override bool KeepWaiting()
		{
			return !m_isDone;
		}

		public string error
		{
			get { return m_error; }
		}

		public string text
		{
			get { return m_text; }
		}

		// stops the request if it is still running
		public void Dispose()
		{
			m_cancel.Cancel();
		}
	}
}
