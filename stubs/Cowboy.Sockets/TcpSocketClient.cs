/*
 * Replacement for the Cowboy.Sockets TCP client (the library is not served): connects to a server,
 * sends frames and keeps State up to date. A background read notices when the server closes the
 * connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Cowboy.Sockets
{
    public enum TcpSocketConnectionState
    {
        None = 0,
        Connecting = 1,
        Connected = 2,
        Closed = 5
    }

    public class TcpSocketClient
    {
        private readonly IPEndPoint remoteEndPoint;
        private TcpClient tcp;

        public TcpSocketClient(IPEndPoint remoteEndPoint)
        {
            this.remoteEndPoint = remoteEndPoint;
        }

        public TcpSocketConnectionState State { get; private set; } = TcpSocketConnectionState.None;

        public void Connect()
        {
            State = TcpSocketConnectionState.Connecting;
            try
            {
                tcp = new TcpClient();
                tcp.Connect(remoteEndPoint);
                State = TcpSocketConnectionState.Connected;
                new Thread(Read) { IsBackground = true }.Start();
            }
            catch (SocketException)
            {
                Close();
                throw;
            }
        }

        public void Send(byte[] data)
        {
            if (State != TcpSocketConnectionState.Connected) throw new InvalidOperationException("This client has not connected to server.");
            try
            {
                tcp.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception)
            {
                Close();
                throw;
            }
        }

        public void Close()
        {
            State = TcpSocketConnectionState.Closed;
            tcp?.Close();
        }

        private void Read()
        {
            var buffer = new byte[4096];
            try
            {
                while (tcp.GetStream().Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (Exception)
            {
            }
            Close();
        }
    }
}
