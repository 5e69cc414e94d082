/*
 * Pairs a content string with an integer type code.
 */
using ProtoBuf;

namespace Model.protobuf
{
    public class ImageTextModel
    {
        public string Content { get; set; }
        public int Type { get; set; }
    }
}
