using System.Text;

namespace MeldeFen
{
    public class MeldefenCommand
    {
        public string Endpoint;
        public string Packet;
        public int Port;

        /// <summary>
        /// Builds a complete raw HTTP/1.1 POST request as one string. Content-Length is the body's
        /// UTF-8 byte count, the encoding the transport sends it in.
        /// </summary>
        public MeldefenCommand(string endpoint, string body, string host, ushort port)
        {
            Endpoint = endpoint;

            Port = port;

            var builder = new StringBuilder();
            builder.Append(string.Format("POST /{0} HTTP/1.1\r\n", endpoint));
            builder.Append(string.Format("Host: {0}:{1}\r\n", host, port));
            builder.Append("Content-Type: application/json\r\n");
            // The blank line after this header ends the headers; the body must follow right after
            // it.
            builder.Append(string.Format("Content-Length: {0}\r\n\r\n", Encoding.UTF8.GetByteCount(body)));
            builder.Append(body);

            Packet = builder.ToString();
        }
    }
}
