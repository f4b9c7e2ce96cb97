// Stand-in for the Crestron processor's HTTP client (Crestron.SimplSharp.Net.Http): the request is
// sent for real with System.Net.Http.
using System;
using System.Collections.Generic;
using System.Text;

namespace Crestron.SimplSharp.Net.Http
{
    public enum RequestType { Get, Post }

    public enum HTTP_CALLBACK_ERROR { COMPLETED, UNKNOWN_ERROR }

    public class UrlParser
    {
        string _url;
        public void Parse(string url) { _url = url; }
        public override string ToString() { return _url; }
    }

    public class HttpHeaders
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public string ContentType { get; set; }
        public void SetHeaderValue(string name, string value) { Values[name] = value; }

        public override string ToString()
        {
            var text = new StringBuilder("Content-Type: " + ContentType);
            foreach (var header in Values) text.Append("; " + header.Key + ": " + header.Value);
            return text.ToString();
        }
    }

    public class HttpClientRequest
    {
        public RequestType RequestType { get; set; }
        public UrlParser Url { get; private set; }
        public HttpHeaders Header { get; private set; }
        public string ContentString { get; set; }

        public HttpClientRequest()
        {
            Url = new UrlParser();
            Header = new HttpHeaders();
        }
    }

    public class HttpClientResponse
    {
        public int Code { get; internal set; }
        public string ContentString { get; internal set; }
        public int ContentLength { get { return ContentString.Length; } }
    }

    public class HttpClient
    {
        readonly System.Net.Http.HttpClient _client = new System.Net.Http.HttpClient();

        /// <summary>
        /// Verbose is only stored and nothing reads it, so no debug output is printed, unlike the
        /// Crestron client, which prints request and response details when it is set.
        /// </summary>
        public bool Verbose { get; set; }

        /// <summary>
        /// Sends the request and waits for the answer; a connection that fails throws.
        /// </summary>
        public HttpClientResponse Dispatch(HttpClientRequest request)
        {
            var method = request.RequestType == RequestType.Post ? System.Net.Http.HttpMethod.Post : System.Net.Http.HttpMethod.Get;
            var message = new System.Net.Http.HttpRequestMessage(method, request.Url.ToString());
            foreach (var header in request.Header.Values) message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            if (request.ContentString != null)
                message.Content = new System.Net.Http.StringContent(request.ContentString, Encoding.UTF8, request.Header.ContentType);
            using (var response = _client.Send(message))
            {
                var body = response.Content.ReadAsStringAsync().Result;
                return new HttpClientResponse { Code = (int)response.StatusCode, ContentString = body };
            }
        }

        /// <summary>
        /// Cancels what is still pending; the client stays usable.
        /// </summary>
        public void Abort()
        {
            _client.CancelPendingRequests();
        }
    }
}
