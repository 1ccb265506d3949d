using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DRAVALIN;
using Wellezo.Dravalin;

namespace Wellezo.Casino.Unity.DRAVALIN
{
	public class DRAVALINUnityWebRequest : System.IDisposable, IWebRequest
	{
		public static MonoBehaviour CoroutineRunner;
		
		private System.Action<IWebRequest, IWebResponse> responseAction;
		private WWW request;
		private bool disposed = false;
		private string post_url;
		private Dictionary<string, string> parameters = new Dictionary<string, string>();

		private float sentTime;

		public string Url
		{
			get { return post_url; }
			set { post_url = value; }
		}

		public Dictionary<string, string> Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}
		
		public System.Action<IWebRequest, IWebResponse> OnResponse
		{
			set { responseAction = value; }
		}

		public float Age
		{
			get { return Time.time - sentTime; }
		}

		public void Send()
		{
			new TimedHTTPRequest(); // Track request / create connectivity log
            CoroutineRunner.StartCoroutine(Post(post_url, parameters, responseAction));
		}

		public void Dispose()
		{
			Dispose(true);
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			System.GC.SuppressFinalize(this);
		}

		// Dispose(bool disposing) executes in two distinct scenarios.
		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (!this.disposed)
			{
				if (disposing && request != null)
				{
					request.Dispose();
					request = null;
				}
				// Note disposing has been done.
				disposed = true;
			}
		}

        private class UnityWebResponse : IWebResponse
        {
            private string url;
            private string text;
            private string error;

            public UnityWebResponse(string url, string text, string error) {
                this.url = url;
                this.text = text;
                this.error = error;
            }

            public string Url { get { return url; } }

            public string Text { get { return text; } }

            public string Error { get { return error; } }
        }

		private IEnumerator Post(string url, Dictionary<string, string> parameters, System.Action<IWebRequest, IWebResponse> responseAction) {
			WWWForm form = new WWWForm();

			if( parameters != null ) {

				foreach( KeyValuePair<string, string> field in parameters ) {
					form.AddField( field.Key, field.Value );
				}
			}
			
			if (GlobalConfig.current.isAppDeveloperTest || GlobalConfig.current.isQA || GlobalConfig.current.isTheUG)
			{
				if (GlobalConfig.current.RootUrl == GlobalConfig.current.DRAVALINProdUrl)
				{
					System.Console.WriteLine("##### POST \"" + url + "\" #####" );
				}
				else
				{
					System.Console.WriteLine("***** POST \"" + url + "\" *****" );
				}
			}
			request = new WWW(url, form);
			
			sentTime = Time.time;
			
			while(!request.isDone && (Time.time - sentTime) < 10000.0f) {
				yield return null;
			}

			if(!request.isDone) {
				if (GlobalConfig.current.isAppDeveloperTest || GlobalConfig.current.isQA || GlobalConfig.current.isTheUG)
				{
					System.Console.WriteLine("***** POST timed out *****" );
				}
                responseAction(this, new UnityWebResponse("", "{}", "timedout"));
			}
			else {
				if (string.IsNullOrEmpty(request.error))
				{
					if (GlobalConfig.current.isAppDeveloperTest || GlobalConfig.current.isQA || GlobalConfig.current.isTheUG)
					{
						System.Console.WriteLine("##### POST SUCCESS: \"" + url + "\" #####");
					
						string text = request.text;
						int position = 0;
						do
						{
							int spaceAvailable = text.Length - position;
							if (spaceAvailable < 1000)
							{
								System.Console.WriteLine(text.Substring(position));
								position += spaceAvailable;
							}
							else
							{
								System.Console.WriteLine(text.Substring(position,1000));
								position += 1000;
							}
						}
						while(position < text.Length);
						System.Console.WriteLine("##### END #####");
					}
                    responseAction(this, new UnityWebResponse("", request.text, ""));
				}
				else
				{
					if (GlobalConfig.current.isAppDeveloperTest || GlobalConfig.current.isQA || GlobalConfig.current.isTheUG)
					{
						System.Console.WriteLine("***** POST ERROR: \"" + url + "\" " + request.error + " *****" );
					}
                    responseAction(this, new UnityWebResponse("", null, request.error));
				}
			}
		}
	}
}
