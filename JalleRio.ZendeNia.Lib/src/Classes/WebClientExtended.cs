using System;
using System.Net;
using JalleRio.ZendeNia.Lib.Configuration;

namespace JalleRio.ZendeNia.Lib.Classes
{
	/// <summary>
	/// WebClient that sends a fixed user agent and applies Timeout to every request.
	/// </summary>
	internal class WebClientExtended : WebClient
	{
		public WebClientExtended()
		{
			// set user agent
			Headers.Add(HttpRequestHeader.UserAgent, "audiodownloadtool/" + ApplicationConfiguration.Version);
		}
		
		public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);

		protected override WebRequest GetWebRequest(Uri address)
		{
			var r = (HttpWebRequest)base.GetWebRequest(address);
			r.AllowAutoRedirect = true;

            // This swaps the process-wide Basic module, so it affects every request in the process
            // and runs again on each call.
            AuthenticationManager.Unregister("Basic");
			AuthenticationManager.Register(new CustomBasic());

			r.Credentials = Credentials;
			// Lets CustomBasic send the credentials with the first request.
			r.PreAuthenticate = true;
			// Unless set, the request's usual 100 seconds.
			r.Timeout = (int)this.Timeout.TotalMilliseconds;

			return r;
		}
	}
}
