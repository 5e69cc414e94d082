/*
 * Opens a TCP connection to the message server and writes frames to it. Init reads host and port
 * from the app settings, keeps the client in the shared static field and connects. Send writes one
 * SocketMsg to a given client as a UTF-8 JSON line. Both methods log failures instead of throwing.
 */
using Common;
using Cowboy.Sockets;
using Model.protobuf;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Text;

namespace CustomClient.Utils
{
    /// <summary>
    /// The connection to the message server at SocketHost:SocketPort of the settings.
    /// </summary>
    public static class SocketClient
    {
        public static TcpSocketClient _client;

        public static void Init()
        {
            try
            {
                // SocketHost must be an IP literal, because IPAddress.Parse does not resolve host
                // names; a bad value throws into the catch and leaves _client at its earlier
                // value.
                _client = new TcpSocketClient(new IPEndPoint(IPAddress.Parse(ConfigHelper.GetAppConfig("SocketHost")), int.Parse(ConfigHelper.GetAppConfig("SocketPort"))));
                _client.Connect();
            }
            catch (Exception ex)
            {
                MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, "连接消息服务器失败"));
            }
        }
    }

    public static class SocketUtils
    {
        /// <summary>
        /// 发送一帧：SocketMsg 的 JSON，以换行结束
        /// </summary>
        public static void Send(TcpSocketClient client, SocketMsg msg)
        {
            try
            {
                client.Send(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg) + "\n"));
            }
            catch (Exception ex)
            {
                MyLog.LogE(ErrorUtils.GetExceptionMsg(ex, "消息发送失败"));
            }
        }
    }
}
