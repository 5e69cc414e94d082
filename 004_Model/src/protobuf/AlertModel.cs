/*
 * A plain pair of title and context strings for an alert.
 */
namespace Model.protobuf
{
    public class AlertModel
    {
        public string title { get; set; }
        public string context { get; set; }
    }
}
