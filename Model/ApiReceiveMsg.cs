/*
 * The reply of one web API call: the server's envelope {Success, Context, ErrContext}. Context is
 * the parsed JSON payload, or the typed list of a protobuf reply.
 */
namespace Model
{
    public class ApiReceiveMsg
    {
        public ApiServerMsg ServerMsg { get; set; }
    }

    public class ApiServerMsg
    {
        public bool Success { get; set; }

        public object Context { get; set; }

        public string ErrContext { get; set; }
    }
}
