using Common;
using CustomClient.Model;
using Model;
using Model.protobuf;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace CustomClient.Common
{
    /// <summary>
    /// Calls the web API. Every answer is the envelope {Success, Context, ErrContext}; a call that
    /// gets no answer is logged and its ServerMsg is null.
    /// </summary>
    public class ApiClient
    {
        public static ApiClient Instance { get; } = new ApiClient();

        public ApiReceiveMsg Get(string url)
        {
            return Receive(url, () => JsonConvert.DeserializeObject<ApiServerMsg>(Send(url, "GET", null)));
        }

        public ApiReceiveMsg Post(string url, object body)
        {
            return Receive(url, () => JsonConvert.DeserializeObject<ApiServerMsg>(Send(url, "POST", JsonConvert.SerializeObject(body))));
        }

        /// <summary>
        /// A GET whose answer is a protobuf ApiServerMsgModel; Context is its typed list.
        /// </summary>
        public ApiReceiveMsg ProtobufGet(string url)
        {
            return Receive(url, () =>
            {
                using (var response = Request(url, "GET", null).GetResponse())
                {
                    var model = ProtoBuf.Serializer.Deserialize<ApiServerMsgModel>(response.GetResponseStream());
                    return new ApiServerMsg { Success = model.Success, Context = model.Context };
                }
            });
        }

        /// <summary>
        /// A GET to the extend-field service, which answers plain text.
        /// </summary>
        public string GetNodeJs(string url)
        {
            return Send(url, "GET", null);
        }

        private static ApiReceiveMsg Receive(string url, Func<ApiServerMsg> call)
        {
            try
            {
                return new ApiReceiveMsg { ServerMsg = call() };
            }
            catch (Exception ex)
            {
                MyLog.LogE(url + " " + ex.Message);
                return new ApiReceiveMsg();
            }
        }

        private static string Send(string url, string method, string json)
        {
            using (var response = Request(url, method, json).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static HttpWebRequest Request(string url, string method, string json)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = 20000;
            if (LoginInfo.Token != null) request.Headers["Token"] = LoginInfo.Token;
            if (json != null)
            {
                var data = Encoding.UTF8.GetBytes(json);
                request.ContentType = "application/json";
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return request;
        }
    }
}
