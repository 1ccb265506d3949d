using System;
using System.Collections;
using UnityEngine;

namespace Wellezo.Casino.Unity.HTTP
{
	/// <summary>
	/// An HTTP request sent through the engine's WWW. Send runs it as a coroutine of <see cref="WWWBehavior"/>
	/// and hands the <see cref="Response"/> to the callback on the main thread; a request that gets no answer
	/// ends with <see cref="exception"/> set instead.
	/// </summary>
	public class Request
	{
		public string method = "GET";
		public string uri;
		public byte[] bytes;
		public Response response;
		public Exception exception;
		public bool isDone;

		/// <summary>
		/// Seconds to wait for the answer; 0 waits until it comes.
		/// </summary>
		protected float timeoutSeconds;

		private Action<Response> callback;

		public Request()
		{
		}

		public Request(string method, string uri, byte[] bytes)
		{
			this.method = method;
			this.uri = uri;
			this.bytes = bytes;
		}

		public void Send(Action<Response> callback)
		{
			this.callback = callback;
			WWWBehavior.Instance.StartCoroutine(this.Run());
		}

		/// <summary>
		/// Ends a request still under way with the given exception.
		/// </summary>
		protected void Abort(Exception e)
		{
			if (!this.isDone)
			{
				this.exception = e;
				this.Finish();
			}
		}

		protected virtual void Finish()
		{
			this.isDone = true;
			if (this.callback != null)
			{
				this.callback(this.response);
			}
		}

		private IEnumerator Run()
		{
			WWW www = (this.method == "POST") ? new WWW(this.uri, this.bytes) : new WWW(this.uri);
			float start = Time.realtimeSinceStartup;
			while (!www.isDone && !this.isDone)
			{
				if (this.timeoutSeconds > 0 && Time.realtimeSinceStartup - start > this.timeoutSeconds)
				{
					this.Abort(new TimeoutException("No answer in " + this.timeoutSeconds + " s: " + this.uri));
				}
				yield return null;
			}
			if (this.isDone)
			{
				yield break;
			}
			string status;
			if (!www.responseHeaders.TryGetValue("STATUS", out status))
			{
				this.Abort(new System.Net.WebException(www.error ?? "No answer: " + this.uri));
				yield break;
			}
			this.response = new Response(int.Parse(status.Split(' ')[1]), www.bytes);
			this.Finish();
		}
	}
}
