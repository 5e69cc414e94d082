/*
 * Campaign detail shapes. One is a single media item linked to an account. Two info responses each
 * pair a CompanyMarketGroupsInfo header with a list, either of images and videos or of device QR
 * codes. The header holds the name, remark, exposure total, allocation rule and maximum shown
 * count, and both responses share it.
 */
using System;
using System.Collections.Generic;

namespace Model.Response
{
    /// <summary>
    /// PicId is a string here, but CompanyMarketGroupsPic.PicId is an int, so matching the two
    /// needs a conversion.
    /// </summary>
    public class CompanyMarketRelationResponseViewModel
    {
        /// <summary>
        /// 媒介类型
        /// </summary>
        public int UploadType { get; set; }
        /// <summary>
        /// 媒介ID
        /// </summary>
        public string PicId { get; set; }
        /// <summary>
        /// 媒介路径
        /// </summary>
        public string PicUrl { get; set; }
        /// <summary>
        /// 备注名
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 昵称名
        /// </summary>
        public string Nickname { get; set; }
        /// <summary>
        /// 头像路径
        /// </summary>
        public string HeadImg { get; set; }
    }
    public class CompanyMarketRelationResponseInfoViewModel
    {
        /// <summary>
        /// 企业媒介图片或视频列表(Variable)变量暂时为0没有使用
        /// </summary>
        public List<CompanyMarketGroupsPic> PicList { get; set; }
        /// <summary>
        /// 企业媒介分组基本信息
        /// </summary>
        public CompanyMarketGroupsInfo Infos { get; set; }
    }

    /// <summary>
    /// Header for one campaign. MaxShowCount is only a stored limit, and nothing in these shapes
    /// checks a list's length against it.
    /// </summary>
    public class CompanyMarketGroupsInfo
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int Id { get; set; }

        public int CompanyId { get; set; }
        /// <summary>
        /// 组名称
        /// </summary>
        public string MakName { get; set; }

        /// <summary>
        /// 展示图片或视频的次数
        /// </summary>
        public int ShowCount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 分配规则 1轮流分配 2最高权重优先 3最低权重优先
        /// </summary>
        public int AllocationRule { get; set; }

        /// <summary>
        /// 最多展示图片数
        /// </summary>
        public int MaxShowCount { get; set; }




    }
    /// <summary>
    /// One image or video in a campaign, with its own exposure total. Nothing checks the sum of
    /// these ShowCount values against the header's total.
    /// </summary>
    public class CompanyMarketGroupsPic
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public int PicId { get; set; }

        /// <summary>
        /// 图片或视频地址
        /// </summary>
        public string PicUrl { get; set; }

        /// <summary>
        /// 图片或视频名称
        /// </summary>
        public string PicName { get; set; }

        /// <summary>
        /// 展示图片的次数
        /// </summary>
        public int ShowCount { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 暂未使用，可忽略
        /// </summary>
        public int Variable { get; set; }
    }



    /// <summary>
    /// Counterpart of CompanyMarketRelationResponseInfoViewModel for device QR codes. It reuses
    /// DeviceQrCodeListResponseViewModel rows, each with its Expect value.
    /// </summary>
    public class CompanyMarketRelation_DResponseInfoViewModel
    {
        /// <summary>
        /// 企业媒介图片或视频二维码列表(Variable)变量暂时为0没有使用
        /// </summary>
        public List<DeviceQrCodeListResponseViewModel> PicList { get; set; }
        /// <summary>
        /// 企业媒介分组基本信息
        /// </summary>
        public CompanyMarketGroupsInfo Infos { get; set; }
    }
}
