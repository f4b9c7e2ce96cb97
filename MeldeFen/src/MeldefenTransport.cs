/*
 * Sends requests to one device host, either as HTTP through a shared HttpClient or as raw text
 * over short-lived TCP connections. The SendCommand overloads build a URL from the host, a port
 * and an endpoint. They issue a GET when no body is given and a POST when one is, then return the
 * response body. Send dispatches each request synchronously, hands the body to the Feedback
 * delegate, and returns null on failure, which the GET and POST helpers turn into an empty string.
 * The TCP path queues packets and opens a new connection for each one. Each connection sends,
 * reads once and disconnects, then checks the queue again, so packets go out one at a time.
 */
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;
using Crestron.SimplSharp.Net.Http;
using Crestron.SimplSharp.CrestronIO;
using System.Text;
using System.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MeldeFen
{
    public class MeldeFenTransport
    {
        string _host;
        /// <summary>
        /// Default port for the SendCommand overloads that take no port argument.
        /// </summary>
        int _port;

        /// <summary>
        /// When set, receives the body of each HTTP response that Send gets back, including
        /// responses with error status codes.
        /// </summary>
        FeedbackFunction _feedbackFunction;
        public delegate void FeedbackFunction(string feedback);

        public FeedbackFunction Feedback
        {
            get { return _feedbackFunction; }
            set { _feedbackFunction = value; }
        }
        /// <summary>
        /// One client is shared by all GET and POST calls, and Send aborts it after each dispatch.
        /// </summary>
        HttpClient Client = new HttpClient();

        /// <summary>
        /// Holds MeldefenCommand packets for the TCP path. CheckQueue removes them one at a time.
        /// </summary>
        System.Collections.Queue _queue = new System.Collections.Queue();

        /// <summary>
        /// Replaced with a new TCPClient for each dequeued packet. Its status decides whether
        /// CheckQueue may start the next connection.
        /// </summary>
        TCPClient _client = new TCPClient();

        public MeldeFenTransport(string ip, ushort port)
        {
            _host = ip;
            _port = port;
            Client.Verbose = true;
        }

        public string SendCommand(string endpoint)
        {
            var url = string.Format("http://{0}:{1}/{2}", _host, _port, endpoint);
            CrestronConsole.PrintLine("SEND_GET_COMMAND: {0}", url);
            return SendGetRequest(url);
        }
        /// <summary>
        /// Same as the one-argument GET, but the port is given per call instead of taken from
        /// _port.
        /// </summary>
        public string SendCommand(string endpoint, ushort port)
        {
            var url = string.Format("http://{0}:{1}/{2}", _host, port, endpoint);

            CrestronConsole.PrintLine("SEND_GET_COMMAND({0}): {1}", port, url);
            return SendGetRequest(url);
        }

        public string SendCommand(string endpoint, string body)
        {
            var url = string.Format("http://{0}:{1}/{2}", _host, _port, endpoint);
            CrestronConsole.PrintLine("SEND_POST_COMMAND: {0}", url);
            return SendPostRequest(url, body);
        }

        /// <summary>
        /// The POST variant used for PTZ, where the camera supplies its own port.
        /// </summary>
        public string SendCommand(string endpoint, string body, ushort port)
        {
            var url = string.Format("http://{0}:{1}/{2}", _host, port, endpoint);

            CrestronConsole.PrintLine("SEND_POST_COMMAND({0}): {1}", port, url);
            return SendPostRequest(url, body);
        }

        public void SendTCP(string endpoint, string body, ushort port)
        {
            // Uses the transport's host and the port given here, not _port.
            MeldefenCommand packet = new MeldefenCommand(endpoint, body, _host, port);
            _queue.Enqueue(packet);

            CheckQueue();
        }

        /// <summary>
        /// Starts at most one connection. It returns when nothing is queued, when _client is null,
        /// or when the status is anything but SOCKET_STATUS_NO_CONNECT, so a packet waits until the
        /// previous connection has ended.
        /// </summary>
        void CheckQueue()
        {
            // check the queue
            if (_queue.Count == 0) return;
            // check client state

            if (_client == null) return;

            CrestronConsole.PrintLine("CLIENT_STATUS: {0}", _client.ClientStatus);

            if (_client.ClientStatus != SocketStatus.SOCKET_STATUS_NO_CONNECT) return;

            // The packet leaves the queue before the connect attempt and is not put back if
            // ConnectToServerAsync throws.
            var packet = (MeldefenCommand)_queue.Dequeue();

            // The third argument is the client's buffer size, which bounds what a single
            // ReceiveData call can hold.
            _client = new TCPClient(_host, packet.Port, 1024);
            try
            {
                // packet.Packet becomes the callback's user object and arrives in TCPConnected as
                // httpPacket.
                var connErr = _client.ConnectToServerAsync(TCPConnected, packet.Packet);
                CrestronConsole.PrintLine("SEND_TCP_CONN: {0}", connErr);
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("TCP_ERR: {0}", e.Message);
                CrestronConsole.PrintLine("TCP_TRACE: {0}", e.StackTrace);
            }
        }

        /// <summary>
        /// Called when the connect attempt completes. It sends once, reads once with a blocking
        /// ReceiveData, disconnects, and then rechecks the queue so the next packet can go out.
        /// </summary>
        void TCPConnected(TCPClient client, object httpPacket)
        {
            CrestronConsole.PrintLine("TCP_CONN_STATUS: {0}", client.ClientStatus);
            CrestronConsole.PrintLine("TCP__CONN_STATUS: {0}", _client.ClientStatus);

            try
            {
                // The payload is the user object's ToString() text, encoded as UTF-8.
                CrestronConsole.PrintLine("Connected - sending packet");
                // send 
                byte[] bytesToSend = System.Text.Encoding.UTF8.GetBytes(httpPacket.ToString());
                var sendError = client.SendData(bytesToSend, bytesToSend.Length);
                CrestronConsole.PrintLine("CONN_ERR: {0}", sendError);
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("SEND_DATA_ERR: {0}", e.Message);
            }

            // try to receive
            try
            {
                int bytes_out = client.ReceiveData();
                CrestronConsole.PrintLine("BYTES: {0}", bytes_out);

                // Decodes only the bytes_out bytes just received, as ASCII, so any byte above 127
                // becomes '?'.
                var resp = System.Text.Encoding.ASCII.GetString(client.IncomingDataBuffer, 0, bytes_out);
                CrestronConsole.PrintLine(resp);
                CrestronConsole.PrintLine("Disconnecting...");

                var discErr = client.DisconnectFromServer();
                CrestronConsole.PrintLine("DIS_ERR: {0}", discErr);
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("RECV_DATA_ERR: {0}", e.Message);
                // Also disconnects after a failed read before the queue is checked again.
                client.DisconnectFromServer();
            }

            // Reached whether or not the send and the read succeeded.
            CheckQueue();
        }

        /// <summary>
        /// Returns the response body, or an empty string when Send returns null. Exceptions thrown
        /// while building the request are logged and replaced with ArgumentException.
        /// </summary>
        public string SendGetRequest(string url)
        {
            CrestronConsole.PrintLine("GET: {0}", url);
            try
            {
                // Build a new http request
                HttpClientRequest request = new HttpClientRequest();
                request.RequestType = RequestType.Get;
                request.Url.Parse(url);
                // Send + Wait for a response
                HttpClientResponse response = Send(request);
                if (response == null)
                {
                    CrestronConsole.PrintLine("SEND: could not get a response, skipping");
                    return "";
                }
                // Grab out its content string data
                return response.ContentString;
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("Error : {0}", e.Message);
                ErrorLog.Error("Error : {0}", e.Message);
                throw new ArgumentException("Incorrect parameters");
            }
        }

        public string SendPostRequest(string url, string body)
        {
            CrestronConsole.PrintLine("POST: {0}, BODY: {1}", url, body);
            try
            {
                // Build a new http request
                HttpClientRequest request = new HttpClientRequest();
                // A null body throws here, and the catch below turns that into ArgumentException.
                request.ContentString = body.ToString();
                request.RequestType = RequestType.Post;
                request.Url.Parse(url);
                // Send + Wait for a response
                HttpClientResponse response = Send(request);
                if (response == null)
                {
                    CrestronConsole.PrintLine("SEND: could not get a response, skipping");
                    return "";
                }
                // Grab out its content string data
                return response.ContentString;
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("Error : {0}", e.Message);
                ErrorLog.Error("Error : {0}", e.Message);
                throw new ArgumentException("Incorrect parameters");
            }
        }

        /// <summary>
        /// Sends synchronously and returns the response for any status code. A non-2xx code is only
        /// logged, and that response is still returned and passed to Feedback. Any exception,
        /// including one thrown by the Feedback delegate, is logged and yields null.
        /// </summary>
        HttpClientResponse Send(HttpClientRequest request)
        {
            request.Header.ContentType = "application/json";
            request.Header.SetHeaderValue("Accept", "application/json");

            CrestronConsole.PrintLine("REQ_TYPE: {0}", request.RequestType);
            CrestronConsole.PrintLine("REQ_URL: {0}", request.Url);
            CrestronConsole.PrintLine("REQ_HEADER: {0}", request.Header);
            CrestronConsole.PrintLine("REQ_BODY: {0}", request.ContentString);

            try
            {
                CrestronConsole.PrintLine("REQUEST");
                var response = Client.Dispatch(request);
                CrestronConsole.PrintLine(@"Response: {0}", response.Code);
                CrestronConsole.PrintLine(@"Response({0}): {1}", response.ContentString.Length, response.ContentString);
                // Status codes 200 through 299 count as success. Anything else is printed, but
                // processing continues.
                if (!(response.Code >= 200 && response.Code <= 299))
                {
                    // we have some problem, look at http://en.wikipedia.org/wiki/List_of_HTTP_status_codes
                    CrestronConsole.PrintLine(@"HTTP call returned an error. CODE: {0}", response.Code);
                }
                if (_feedbackFunction != null)
                    _feedbackFunction(response.ContentString);
                // Stop Ongoing Threads and Dispose < connection Const>
                Client.Abort();
                return response;
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("HTTP_SEND_ERR: {0}", e.Message);
            }
            return null;
        }

        /// <summary>
        /// Logs the length and body of a response handed to it. An exception while reading them is
        /// logged rather than thrown.
        /// </summary>
        private void DataIn(HttpClientResponse client, Crestron.SimplSharp.Net.Http.HTTP_CALLBACK_ERROR error)
        {
            try
            {
                CrestronConsole.PrintLine("RX({0}): {1}", client.ContentLength, client.ContentString);
            }
            catch (Exception e)
            {
                CrestronConsole.PrintLine("ERR: {0}", e.Message);
            }
        }
    }
}
