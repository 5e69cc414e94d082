/*
 * Describes a sniffing job: the accounts that run it, a Location with coordinates and place name,
 * a LocationType filter (0, 1, or -1 for any), a LocationRange string, and its timing.
 * ImplementType chooses 1 for immediate or 2 for scheduled, and ImplementTime supplies the start
 * and end bounds. No list or nested object is created here, so each stays null until set.
 */
using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// 嗅探model
    /// </summary>
    public class SnifferRequestViewModel
    {
        /// <summary>
        /// 导流微信 （weiid，nickname）
        /// </summary>
        public List<AddPowderRequestViewModel> MyWxs { get; set; }

        /// <summary>
        /// 地理位置时间
        /// </summary>
        public Location Location { get; set; }

        /// <summary>
        ///  0:女生 1:男生 -1:不限
        /// </summary>
        public int LocationType { get; set; }

        /// <summary>
        /// 位置范围
        /// </summary>
        public string LocationRange { get; set; }

        /// <summary>
        ///  执行方式 1 立刻 2 定时
        /// </summary>
        public int ImplementType { get; set; }

        /// <summary>
        /// 执行方式模型
        /// </summary>
        public ImplementTime ImplementTime { get; set; }
    }

    /// <summary>
    /// Start and end are strings, so their format is fixed by whoever writes and parses them, not
    /// by this type.
    /// </summary>
    public class ImplementTime
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string ImplementTimeS { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string ImplementTimeE { get; set; }
    }

    /// <summary>
    /// The coordinates are strings too, and the longitude property is lowercase, which is the name
    /// serializers will read and write.
    /// </summary>
    public class Location
    {
        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public string longitude { get; set; }

        /// <summary>
        /// 地理位置
        /// </summary>
        public string Locationplace { get; set; }
    }
}
