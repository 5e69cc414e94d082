/*
 * Wraps a single Content string that carries sniffing data.
 */
namespace Model.Request
{
    /// <summary>
    /// 嗅探数据假数据
    /// </summary>
    public class SnifferData
    {
        public string Content { get; set; }
    }
}
