/*
 * Statistics shapes for a marketing QR-code campaign. Each response pairs one
 * CompanyMarketGroupsStatistics header with a list of per-item rows. The header carries campaign
 * totals, yesterday's exposures and friend growth. The rows are either CompanyMarketStatistics,
 * one per image or video, or CompanyMarketStatistics_DeviceQrCode, one per device QR code. All
 * totals and yesterday figures are stored values set by the producer, and nothing here derives one
 * from another.
 */
using System;
using System.Collections.Generic;

namespace Model.Response
{
    public class CompanyMarketStatisticsResponseViewModel
    {
        /// <summary>
        /// 触发规则计数总数
        /// </summary>
        public CompanyMarketGroupsStatistics CompanyMarketGroups { get; set; }

        /// <summary>
        /// One row per image or video. The header's PicCount gives a count, but nothing ties it to
        /// this list's length.
        /// </summary>
        public List<CompanyMarketStatistics> CompanyMarkets { get; set; }
    }


    public class CompanyMarketStatistics_DeviceQrCodeResponseViewModel
    {
        /// <summary>
        /// 触发规则计数总数
        /// </summary>
        public CompanyMarketGroupsStatistics CompanyMarketGroups { get; set; }

        /// <summary>
        /// One row per device QR code, each with its own fan counts and exposures.
        /// </summary>
        public List<CompanyMarketStatistics_DeviceQrCode> CompanyMarkets { get; set; }
    }

    public class CompanyMarketGroupsStatistics
    {
        public int Id { get; set; }

        public string MakName { get; set; }

        /// <summary>
        /// ShowCount and YesterDayShowCount are independent stored numbers. Nothing here checks
        /// that the total is at least yesterday's figure.
        /// </summary>
        public int ShowCount { get; set; }

        public DateTime AddTime { get; set; }

        public DateTime ModifyTime { get; set; }
        /// <summary>
        /// 媒介图片或视频的数量
        /// </summary>
        public int PicCount { get; set; }

        /// <summary>
        /// 昨日的曝光次数
        /// </summary>
        public int YesterDayShowCount { get; set; }

        /// <summary>
        /// 媒介类型 1一机一码 2绑定员工
        /// </summary>
        public int UploadType { get; set; }
        /// <summary>
        /// QR code image as a Base64 string, the same form that
        /// CompanyMarketGroupsResponseViewModel uses.
        /// </summary>
        public string QrCodeBase64 { get; set; }

        /// <summary>
        /// 好友增量
        /// </summary>
        public int FansAdd { get; set; }



    }
    public class CompanyMarketStatistics
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 图或视频的名称
        /// </summary>
        public string PicName { get; set; }

        /// <summary>
        /// 图或视频的地址
        /// </summary>
        public string PicUrl { get; set; }

        /// <summary>
        /// 总曝光次数
        /// </summary>
        public int ShowCount { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 昨日的曝光次数
        /// </summary>
        public int YesterDayShowCount { get; set; }
    }
    /// <summary>
    /// Row for one device's QR code. It names the device by IMEI and memo and holds its QR image as
    /// Base64 in QrCode. It also carries the account nickname, total fans, friend growth overall
    /// and for yesterday, and exposures overall and for yesterday.
    /// </summary>
    public class CompanyMarketStatistics_DeviceQrCode
    {
        /// <summary>
        /// 主键Id自增
        /// </summary>
        public int Id { get; set; }

        //----------------------设备----------------------
        /// <summary>
        /// 设备IMEI
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 备注名
        /// </summary>
        public string DeviceMemo { get; set; }
        //----------------------设备账号----------------------

        //----------------------视频图片----------------------
        /// <summary>
        /// 微信二维码图片Base64
        /// </summary>
        public string QrCode { get; set; }

        /// <summary>
        /// 微信昵称
        /// </summary>

        public string Nickname { get; set; }
        /// <summary>
        /// 粉丝数量
        /// </summary>
        public int Fans { get; set; }
        /// <summary>
        /// 好友增量
        /// </summary>
        public int FansAdd { get; set; }


        /// <summary>
        /// 昨日好友增量
        /// </summary>
        public int YesterDayFansAdd { get; set; }


        /// <summary>
        /// 总曝光次数
        /// </summary>
        public int ShowCount { get; set; }
        /// <summary>
        /// 昨日的曝光次数
        /// </summary>
        public int YesterDayShowCount { get; set; }
    }
}
