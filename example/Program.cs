/*
 * Command-line client that points the OAuth settings of the environment named in args[0] at the
 * service base url in args[1]. It then, only when no access token is stored, runs the
 * authorization flow: it gets a consumer key with the app token in args[2] if none is stored, gets
 * a request token, shows the grant page, reads the verifier from the console and stores the access
 * token and secret in the shared settings object. Finally it builds a url from the dbid in args[3]
 * and prints it signed as an Authorization header and as query parameters. Exit code 1 means the
 * flow failed and 0 means success.
 */
using System;
using System.ComponentModel;
using DevDefined.OAuth.Consumer;
using DevDefined.OAuth.Framework;
using OAuthHelper;

namespace Example
{
    /// <summary>
    /// Does the caller's part: authorizes once through the system browser, then signs calls to a company.
    /// Usage: Example.exe Production|RTB|QA service-base-url app-token dbid
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Fewer than four arguments, or a name outside Production, RTB and QA, throws here,
            // outside any try, so no exit code 1 is returned.
            OAuthSettings.Environment = (OAuthEnvironment)Enum.Parse(typeof(OAuthEnvironment), args[0]);
            string baseUrl = args[1].TrimEnd('/');
            IOAuthSettings settings = OAuthSettings.Settings;
            settings.URL_REQUEST_TOKEN = baseUrl + "/oauth/v1/get_request_token";
            settings.URL_AUTHORIZE_REQUEST = baseUrl + "/AuthMgr/Authorize";
            settings.URL_ACCESS_TOKEN = baseUrl + "/oauth/v1/get_access_token";
            settings.URL_DYNAMIC_KEY = baseUrl + "/oauth/v1/create_consumer?appToken=";
            // Authority keeps a non-default port, so the example base above gives
            // "localhost:8790".
            settings.IPP_HOST_DOMAIN = new Uri(baseUrl).Authority;

            var lib = new OAuthLib();
            // A null or empty stored token both start the flow, and any stored value skips it
            // entirely.
            if (String.IsNullOrEmpty(settings.ACCESS_TOKEN))
            {
                try
                {
                    if (String.IsNullOrEmpty(settings.CONSUMER_KEY))
                        OAuthUtils.GetDynamicConsumerKeyAndSecret(args[2]);
                    IToken requestToken;
                    IOAuthSession session = OAuthUtils.GetRequestToken(out requestToken);
                    // The url is printed before the browser is tried, so a user still has it when
                    // no browser opens.
                    Console.WriteLine("Grant page: " + session.GetUserAuthorizationUrlForToken(requestToken));
                    try
                    {
                        OAuthUtils.OpenGrantPageWithDefaultBrowser(session, requestToken);
                    }
                    catch (Win32Exception)
                    {
                        Console.WriteLine("No browser could be opened: open the grant page yourself.");
                    }
                    Console.Write("Verifier code: ");
                    string verifier = Console.ReadLine();
                    IToken accessToken = OAuthUtils.GetAccessToken(session, requestToken, verifier);
                    settings.ACCESS_TOKEN = accessToken.Token;
                    settings.ACCESS_TOKEN_SECRET = accessToken.TokenSecret;
                    lib.SetVerifierCode(verifier);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 1;
                }
            }

            // This runs outside the try, so a host that is not a WorkplaceHost throws instead of
            // returning 1.
            string url = ((WorkplaceHost)OAuthUtils.GetUnsecurePlatformHost()).MakeDbidUrl(args[3]).AbsoluteUri;
            Console.WriteLine("POST " + url + " with Authorization: " + lib.GetOAuthHeader(url));
            Console.WriteLine("GET " + lib.GetOAuthUriWithQueryParams(url));
            return 0;
        }
    }
}
