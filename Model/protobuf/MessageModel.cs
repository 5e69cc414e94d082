using System;
using System.Collections.Generic;
using Model.Enum;

namespace Model.protobuf
{
    /// <summary>
    /// 消息实体
    /// </summary>
    public class MessageModel
    {
        /// <summary>
        /// 监控中心登陆用户类的UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 设备Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 自己微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友微信Id
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 发送内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 消息发送方向
        /// </summary>
        public SocketPos Pos { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public ContentType Type { get; set; }

        /// <summary>
        /// MyHeadMaxImg
        /// </summary>
        public string MyHeadMaxImg { get; set; }

        /// <summary>
        /// MyHeadMinImg
        /// </summary>
        public string MyHeadMinImg { get; set; }

        /// <summary>
        /// 好友微信昵称
        /// </summary>
        public string FriendNickName { get; set; }

        /// <summary>
        /// 自己微信昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 好友大头像
        /// </summary>
        public string FriendHeadMaxImg { get; set; }

        /// <summary>
        /// 好友小头像
        /// </summary>
        public string FriendHeadMinImg { get; set; }

        /// <summary>
        /// 微信Id
        /// </summary>
        public string FriendAlias { get; set; }

        /// <summary>
        /// 音频大小
        /// </summary>
        public int AudioSize { get; set; }

        /// <summary>
        /// 信息添加时间
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead { get; set; } = true;

        /// <summary>
        /// 群好友微信Id
        /// </summary>
        public string ChatroomMemberWxId { get; set; }

        /// <summary>
        /// 群好友昵称
        /// </summary>
        public string MemberNickName { get; set; }

        /// <summary>
        /// 群好友大头像
        /// </summary>
        public string MemberHeadMaxImg { get; set; }

        /// <summary>
        /// 群好友小头像
        /// </summary>
        public string MemberHeadMinImg { get; set; }

        /// <summary>
        /// 是否是群消息
        /// </summary>
        public bool IsChatroom { get; set; }

        /// <summary>
        /// 好友备注名
        /// </summary>
        public string FriendConRemark { get; set; }

        /// <summary>
        /// 当前转账金额
        /// </summary>
        public decimal Money { get; set; }


        #region 分享实体字段

        /// <summary>
        /// 分享图片
        /// </summary>
        public string LinkImg { get; set; }

        /// <summary>
        /// 分享标题
        /// </summary>
        public string LinkTitle { get; set; }

        /// <summary>
        /// 分享描述
        /// </summary>
        public string LinkDescription { get; set; }

        /// <summary>
        /// 分享url
        /// </summary>
        public string LinkUrl { get; set; }

        #endregion

        /// <summary>
        /// 文件类型
        /// </summary>
        public int FileType { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize { get; set; }


        /// <summary>
        /// 备注信息
        /// </summary>
        public string SourceTxt { get; set; }

        /// <summary>
        /// 备注信息类型
        /// </summary>
        public int SourceType { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// 个性签名
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }

        /// <summary>
        /// 微信服务器GUID
        /// </summary>
        public string ServiceGuid { get; set; }

        /// <summary>
        /// 消息状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 发送服务请求状态
        /// </summary>
        public int ServiceStatus { get; set; }

        /// <summary>
        /// 位置信息 经度
        /// </summary>
        public string PointX { get; set; }

        /// <summary>
        /// 位置信息 纬度
        /// </summary>
        public string PointY { get; set; }

        /// <summary>
        /// 地图缩放比例
        /// </summary>
        public string Scale { get; set; }

        /// <summary>
        /// 位置标签
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// 出发地
        /// </summary>
        public string PoiName { get; set; }

        /// <summary>
        /// 消息Guid
        /// </summary>
        public string MessageGuid { get; set; }

        /// <summary>
        /// 转账状态 1：发起转账 2：取消转账 3：收款 4收款超时退回
        /// </summary>
        public int MoneyStatus { get; set; }

        /// <summary>
        /// 微信支付方法返回的特征值 1：失败（0）成功（1）走支付宝
        /// </summary>
        public int SuccessStatus { get; set; }

        /// <summary>
        /// 名片昵称
        /// </summary>
        public string CardNickName { get; set; }

        /// <summary>
        /// 分享他人名片头像链接
        /// </summary>
        public string CardHeadImg { get; set; }

        /// <summary>
        /// 名片微信Id
        /// </summary>
        public string CardWxId { get; set; }

        /// <summary>
        /// 名片微信好友关系
        /// </summary>
        public bool CardIsFriend { get; set; }

        /// <summary>
        /// 好友与自己是否是好友
        /// </summary>
        public bool IsFriend { get; set; }

        /// <summary>
        /// 推送消息合并详细实体
        /// </summary>
        public List<MessageMergeDetailModel> Detail { get; set; }
    }

    /// <summary>
    /// 消息合并详细实体
    /// </summary>
    public class MessageMergeDetailModel
    {
        /// <summary>
        /// 消息文本
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 消息类型（1：文字、10004：红包、20000：转账、10002：图片、33：分享、3：链接、34：语音、42：好友名片、43：视频）
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 分享图片
        /// </summary>
        public string LinkImg { get; set; }

        /// <summary>
        /// 分享标题/备注信息
        /// </summary>
        public string LinkTitle { get; set; }

        /// <summary>
        /// 分享url
        /// </summary>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 信息来源微信昵称
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// 信息发生时间
        /// </summary>
        public DateTime SourceTime { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public int FileType { get; set; }

        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public int FileSize { get; set; }

        /// <summary>
        /// 信息来源微信头像
        /// </summary>
        public string SourceImg { get; set; }

        /// <summary>
        /// 信息发生时间
        /// </summary>
        public string SourceShowTime { get; set; }
    }
}
