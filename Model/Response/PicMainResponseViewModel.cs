/*
 * One media image as an integer id, its address and its name, the same trio that
 * CompanyMarketGroupsPic uses.
 */
using ProtoBuf;

namespace Model.Response
{
    public class PicMainResponseViewModel
    {
        /// <summary>
        /// 图片ID
        /// </summary>
        public int PicId { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string PicUrl { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string PicName { get; set; }
    }
}
