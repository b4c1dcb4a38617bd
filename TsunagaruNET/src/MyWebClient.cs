/*
 * Subclasses WebClient so every request it issues can share one cookie store and apply a custom
 * user agent and timeout.
 */
using System;
using System.Net;
using System.Web;

namespace TsunagaruNET {
	class MyWebClient : WebClient {
		public CookieContainer CookieContainer { set; get; }
		public string UserAgent { set; get; }
		public int Timeout { set; get; }

		public MyWebClient ()
			: base() {
				this.CookieContainer = new CookieContainer ();
				this.UserAgent = null;
				// Minus one matches Timeout.Infinite for HttpWebRequest.
				this.Timeout = -1;
			}

		protected override WebRequest GetWebRequest (Uri address) {
			var webRequest = base.GetWebRequest (address) as HttpWebRequest;
			if (webRequest != null) {
				// A User-Agent header set explicitly in Headers takes precedence.
				if (this.Headers ["User-Agent"] == null && this.UserAgent != null) {
					webRequest.UserAgent = this.UserAgent;
				}

				// One shared container keeps cookies across successive requests.
				webRequest.CookieContainer = this.CookieContainer;
				webRequest.Timeout = this.Timeout;
			}

			return webRequest;
		}
	}
}
