// Stand-in for the add-in toolkit's TokenHelper and for ACS, the sign-in service it calls.
using System;
using System.Web;
using System.Web.Configuration;
using Microsoft.SharePoint.Client;

namespace EvvaLor.SPOnTheFlyPermissions
{
    public static class TokenHelper
    {
        public const string SharePointPrincipal = "00000003-0000-0ff1-ce00-000000000000";

        public static string GetAuthorizationUrl(string contextUrl, string scope, string redirectUri)
        {
            return String.Format("{0}_layouts/15/OAuthAuthorize.aspx?client_id={1}&scope={2}&response_type=code&redirect_uri={3}",
                contextUrl, WebConfigurationManager.AppSettings["ClientId"], scope, HttpUtility.UrlEncode(redirectUri));
        }

        public static ClientContext GetClientContextWithAuthorizationCode(string targetUrl, string targetPrincipalName,
            string authorizationCode, string targetRealm, Uri redirectUri)
        {
            if (String.IsNullOrEmpty(authorizationCode)) throw new ArgumentException("ACS refused: no code");
            ClientContext clientContext = new ClientContext(targetUrl);
            // The real helper trades the code at ACS for an access token; this stub sends
            // principal, host and code as the token.
            clientContext.ExecutingWebRequest += (sender, e) => e.WebRequestExecutor.RequestHeaders["Authorization"] =
                "Bearer " + targetPrincipalName + "/" + new Uri(targetUrl).Host + ":" + authorizationCode;
            return clientContext;
        }
    }
}
