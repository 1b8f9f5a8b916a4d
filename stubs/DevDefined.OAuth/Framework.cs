// Working replacement for DevDefined.OAuth's framework part: tokens, RFC 3986 encoding and the OAuth 1.0a
// HMAC-SHA1 signature, by the wire contract in the project's JOBS.md. Only what OAuthHelper and the stand-in
// service call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DevDefined.OAuth.Framework
{
    public interface IToken
    {
        string Token { get; set; }
        string TokenSecret { get; set; }
        string ConsumerKey { get; set; }
    }

    public class TokenBase : IToken
    {
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string ConsumerKey { get; set; }
    }

    public static class UriUtility
    {
        private const string kUnreserved = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-._~";

        /// <summary>
        /// RFC 3986 percent-encoding of the UTF-8 bytes: unreserved characters stay, all else is %XX.
        /// </summary>
        public static string UrlEncode(string value)
        {
            var result = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                if (kUnreserved.IndexOf((char)b) >= 0)
                    result.Append((char)b);
                else
                    result.Append('%').Append(b.ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// The decoded name=value pairs of a query string or a form-encoded body.
        /// </summary>
        public static List<KeyValuePair<string, string>> ParseQuery(string query)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (string pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                pairs.Add(new KeyValuePair<string, string>(Decode(parts[0]), parts.Length > 1 ? Decode(parts[1]) : string.Empty));
            }
            return pairs;
        }

        private static string Decode(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }
    }

    /// <summary>
    /// One request's method, url and OAuth parameters, signed or to be signed.
    /// </summary>
    public class OAuthContext
    {
        public string RequestMethod { get; set; }
        public Uri RawUri { get; set; }
        public IDictionary<string, string> AuthorizationParameters { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Method, base url and every parameter but oauth_signature: the url's query and the OAuth
        /// parameters, encoded and sorted by name, then value.
        /// </summary>
        public string GenerateSignatureBase()
        {
            var parameters = UriUtility.ParseQuery(RawUri.Query).Concat(AuthorizationParameters)
                .Where(p => p.Key != "oauth_signature")
                .Select(p => new KeyValuePair<string, string>(UriUtility.UrlEncode(p.Key), UriUtility.UrlEncode(p.Value)))
                .OrderBy(p => p.Key, StringComparer.Ordinal).ThenBy(p => p.Value, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value);
            return RequestMethod.ToUpperInvariant() + "&" + UriUtility.UrlEncode(RawUri.GetLeftPart(UriPartial.Path))
                + "&" + UriUtility.UrlEncode(string.Join("&", parameters));
        }

        public string GenerateSignature(string consumerSecret, string tokenSecret)
        {
            string key = UriUtility.UrlEncode(consumerSecret) + "&" + UriUtility.UrlEncode(tokenSecret);
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(GenerateSignatureBase())));
            }
        }

        /// <summary>
        /// The value of an Authorization header that carries the OAuth parameters.
        /// </summary>
        public string GenerateOAuthParametersForHeader()
        {
            return "OAuth " + string.Join(",", AuthorizationParameters.Select(
                p => p.Key + "=\"" + UriUtility.UrlEncode(p.Value) + "\""));
        }

        /// <summary>
        /// The url with the OAuth parameters added to its query.
        /// </summary>
        public Uri GenerateUri()
        {
            string oauthQuery = string.Join("&", AuthorizationParameters.Select(
                p => UriUtility.UrlEncode(p.Key) + "=" + UriUtility.UrlEncode(p.Value)));
            var builder = new UriBuilder(RawUri);
            builder.Query = builder.Query.Length > 1 ? builder.Query.Substring(1) + "&" + oauthQuery : oauthQuery;
            return builder.Uri;
        }
    }
}
