using System;
using System.Net;
using System.Text;

namespace JalleRio.ZendeNia.Lib.Classes
{
    /// <summary>
    /// Basic authentication that may send the credentials before the server asks for them
    /// (pre-authentication), as well as in answer to a Basic challenge.
    /// </summary>
    internal class CustomBasic : IAuthenticationModule
    {
        public string AuthenticationType => "Basic";

        public bool CanPreAuthenticate => true;

        public Authorization Authenticate(string challenge, WebRequest request, ICredentials credentials)
        {
            if (challenge == null || challenge.IndexOf(AuthenticationType, StringComparison.OrdinalIgnoreCase) < 0)
            {
                return null;
            }
            return PreAuthenticate(request, credentials);
        }

        public Authorization PreAuthenticate(WebRequest request, ICredentials credentials)
        {
            NetworkCredential credential = credentials?.GetCredential(request.RequestUri, AuthenticationType);
            if (credential == null || string.IsNullOrEmpty(credential.UserName))
            {
                return null;
            }
            string token = Convert.ToBase64String(Encoding.UTF8.GetBytes(credential.UserName + ":" + credential.Password));
            return new Authorization(AuthenticationType + " " + token, true);
        }
    }
}
