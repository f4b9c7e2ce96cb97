// Stand-in for the Crestron processor's TCP client (Crestron.SimplSharp.CrestronSockets), over
// System.Net.Sockets.
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Crestron.SimplSharp.CrestronSockets
{
    public enum SocketStatus
    {
        SOCKET_STATUS_NO_CONNECT,
        SOCKET_STATUS_WAITING,
        SOCKET_STATUS_CONNECTED,
        SOCKET_STATUS_CONNECT_FAILED
    }

    public enum SocketErrorCodes
    {
        SOCKET_OK,
        SOCKET_OPERATION_PENDING,
        SOCKET_NOT_CONNECTED,
        SOCKET_CONNECTION_IN_PROGRESS
    }

    public delegate void TCPClientConnectCallback(TCPClient client, object userObject);

    public class TCPClient
    {
        readonly string _host;
        readonly int _port;
        Socket _socket;

        public SocketStatus ClientStatus { get; private set; }
        public byte[] IncomingDataBuffer { get; private set; }

        public TCPClient() : this(null, 0, 0) { }

        public TCPClient(string addressToConnectTo, int port, int bufferSize)
        {
            _host = addressToConnectTo;
            _port = port;
            IncomingDataBuffer = new byte[bufferSize];
            ClientStatus = SocketStatus.SOCKET_STATUS_NO_CONNECT;
        }

        /// <summary>
        /// Connects in the background, then calls the callback with the user object whether the
        /// connect succeeded or not.
        /// </summary>
        public SocketErrorCodes ConnectToServerAsync(TCPClientConnectCallback callback, object userObject)
        {
            if (ClientStatus != SocketStatus.SOCKET_STATUS_NO_CONNECT)
                return SocketErrorCodes.SOCKET_CONNECTION_IN_PROGRESS;
            ClientStatus = SocketStatus.SOCKET_STATUS_WAITING;
            Task.Run(() =>
            {
                try
                {
                    _socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                    _socket.Connect(_host, _port);
                    ClientStatus = SocketStatus.SOCKET_STATUS_CONNECTED;
                }
                catch (SocketException)
                {
                    ClientStatus = SocketStatus.SOCKET_STATUS_CONNECT_FAILED;
                }
                callback(this, userObject);
            });
            return SocketErrorCodes.SOCKET_OPERATION_PENDING;
        }

        public SocketErrorCodes SendData(byte[] data, int length)
        {
            if (ClientStatus != SocketStatus.SOCKET_STATUS_CONNECTED) return SocketErrorCodes.SOCKET_NOT_CONNECTED;
            _socket.Send(data, 0, length, SocketFlags.None);
            return SocketErrorCodes.SOCKET_OK;
        }

        /// <summary>
        /// Blocks for one chunk into IncomingDataBuffer and returns its length (0 when not connected).
        /// </summary>
        public int ReceiveData()
        {
            if (ClientStatus != SocketStatus.SOCKET_STATUS_CONNECTED) return 0;
            return _socket.Receive(IncomingDataBuffer);
        }

        public SocketErrorCodes DisconnectFromServer()
        {
            if (_socket != null) _socket.Close();
            ClientStatus = SocketStatus.SOCKET_STATUS_NO_CONNECT;
            return SocketErrorCodes.SOCKET_OK;
        }
    }
}
