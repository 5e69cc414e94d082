/*
 * Defines the request shapes the back office receives for groups, devices, contacts, labels,
 * invoices, keywords, quick messages, messages, bills and logs. Each class is a plain set of
 * properties. The only logic is in constructors that start some lists and filters empty. Most
 * classes derive from RequestViewModelBase, and paged ones derive from PageRequestViewModel, which
 * adds Page and Pagesize. Export shapes and a few others stand alone and carry neither. Filters
 * nest: fan-center and bulk-label requests hold a LabelFilterRequestViewModel and
 * ExtendRequestViewModel entries that share the same 1 to 4 filter codes. Choices travel as int
 * codes, so an omitted field arrives as 0, which some codes treat as a real option and others as
 * none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Model.Request
{
    /// <summary>
    /// Carries the editable settings of one group keyed by MakId. AllocationRule takes 1 or 2 and
    /// IsReferenceStatistics takes 1 to 3. PicId_AndKey holds PicAndKey entries, each pairing a
    /// variable id with a coefficient and a comparison code. These are plain ints, so a field left
    /// out arrives as 0, which matches none of the listed codes.
    /// </summary>
    public class CompanyMarketGroupsUpdateRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 分组Id
        /// </summary>
        public int MakId { get; set; }

        /// <summary>
        /// 变量解析：品牌产品重量 品牌住址 产品重量 产品颜色 优化提成 推广提成 已获提成 市场保密 市场入职时间 市场级别 市场状态 
        /// 市场电话 市场地域 市场用户名 产品退件数 产品功能 产品成色 产品价格 产品型号 产品年限 品牌保修 品牌保修期限 品牌地址 
        /// 品牌应答 品牌微信 品牌客服 品牌店铺 品牌手机
        /// </summary>
        public List<PicAndKey> PicId_AndKey { get; set; }  
        
        /// <summary>
        /// 分组名称
        /// </summary>
        public string MakName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        
        /// <summary>
        /// 权重：1平分，2顺序
        /// </summary>
        public int AllocationRule { get; set; }
        
        /// <summary>
        /// 流量分配最大显示数量
        /// </summary>
        public int MaxShowCount { get; set; }

        /// <summary>
        /// 参考指标： 1新增到店 2指标客资 3指标新增邀约
        /// </summary>
        public int IsReferenceStatistics { get; set; }

    }
    /// <summary>
    /// Deletes groups in bulk. MakId is an int elsewhere, but here the ids travel as strings, so
    /// each entry must be converted before it can match a group's MakId. The list is not created
    /// here and is null when omitted.
    /// </summary>
    public class DelCompanyMarketGroupsRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 分组Id
        /// </summary>
        public List<string> MakIdList { get; set; }
    }

    /// <summary>
    /// One condition in a group's PicId_AndKey list. PicId is a string here even though
    /// UpdatePicMainAddRequestViewModel carries PicId as an int. Expect uses 1 for none, 2 for &gt;
    /// and 3 for =. For example, Expect 2 with Variable 1.5 pairs the &gt; comparison with the
    /// coefficient 1.5, while Expect 0 matches no code.
    /// </summary>
    public class PicAndKey
    {
        /// <summary>
        /// 变量静态Id
        /// </summary>
        public string PicId { get; set; }

        /// <summary>
        /// 变量系数
        /// </summary>
        public float Variable { get; set; }

        /// <summary>
        ///不选择:1 >:2  =:3
        /// </summary>
        public int Expect { get; set; }
    }

    /// <summary>
    /// Stands alone without RequestViewModelBase, so it carries none of the base members. The phone
    /// is picked by Imei, and Content is free text with no length or format check in this shape.
    /// </summary>
    public class CreateChatroomFalseRequestViewModel
    {
        /// <summary>
        /// Imei号
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }
    
    /// <summary>
    /// Adds one remark string to DeviceFriendsFilterRequestViewModel.
    /// DeviceFriendsChangeConRemarkRequestViewModel has the same members, so the two differ only by
    /// which class a caller binds.
    /// </summary>
    public class DeviceFriendsConRemarkRequestViewModel : DeviceFriendsFilterRequestViewModel
    {
        /// <summary>
        /// 好友备注
        /// </summary>
        public string ConRemark { get; set; }
    }
    /// <summary>
    /// Shares its members with DeviceFriendsConRemarkRequestViewModel, but the two are separate
    /// classes, so a field added to one does not appear in the other.
    /// </summary>
    public class DeviceFriendsChangeConRemarkRequestViewModel : DeviceFriendsFilterRequestViewModel
    {
        /// <summary>
        /// 好友备注
        /// </summary>
        public string ConRemark { get; set; }
    }
    /// <summary>
    /// Describes one contact or group as reported for account MyWxId on phone Imei. Sex and
    /// SourceType are plain ints that arrive as 0 when omitted. NameMap is not created here, so it
    /// stays null unless the sender fills it.
    /// </summary>
    public class DeviceFriendsRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 手机IMEI
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// WX号
        /// </summary>
        public string MyWxId { get; set; }
        /// <summary>
        /// 好友微信号
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 预留1
        /// </summary>
        public string Reserved1 { get; set; }
        /// <summary>
        /// 预留2
        /// </summary>
        public string Reserved2 { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string ConRemark { get; set; }
        /// <summary>
        /// 拼音短
        /// </summary>
        public string PinyinShort { get; set; }
        /// <summary>
        /// 拼音
        /// </summary>
        public string Pinyin { get; set; }
        /// <summary>
        /// 别名
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// 源名称
        /// </summary>
        public string SourceTxt { get; set; }
        /// <summary>
        /// 源类型
        /// </summary>
        public int SourceType { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }
        /// <summary>
        /// 公告
        /// </summary>
        public string Notice { get; set; }
        /// <summary>
        /// 是否地址薄
        /// </summary>
        public bool IsAddAddressBook { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// 微信昵称群内备注
        /// </summary>
        public Dictionary<string, string> NameMap { get; set; }

        /// <summary>
        /// 群主
        /// </summary>
        public string RoomOwner { get; set; }

        /// <summary>
        /// 好友个性签名
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// 消息id
        /// </summary>
        public string MessageID { get; set; }
    }

    /// <summary>
    /// Registers a phone under store CompanyId. AppVersionCode starts at 0 when omitted, which is
    /// none of the codes 24, 21 or 25, so an unset version is told apart from both the new and the
    /// old builds.
    /// </summary>
    public class DevicesAddRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        public int CompanyId { get; set; }
        /// <summary>
        /// IMEI
        /// </summary>
        public string DeviceIMEI { get; set; }
        /// <summary>
        /// 机器型号
        /// </summary>
        public string DeviceModel { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string DeviceMemo { get; set; }
        /// <summary>
        /// App版本  24新版本 21 25老版本
        /// </summary>
        public int AppVersionCode { get; set; } = 0;
    }

    /// <summary>
    /// Device search. Query is one free-text value and UserName narrows by account; both may be
    /// null, since nothing here requires them.
    /// </summary>
    public class DevicesGetRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 查询关键字 可以是 IMEI备注 所属帐号昵称 所属帐号WxId
        /// </summary>
        public string Query { get; set; }
        /// <summary>
        /// 帐号
        /// </summary>
        public string UserName { get; set; }
    }

    /// <summary>
    /// Names a device by its int Id and carries the memo to store.
    /// DevicesToSitTableRequestViewModel extends this class, so a member added here also appears in
    /// seat-binding requests.
    /// </summary>
    public class DevicesRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 手机备注
        /// </summary>
        public string DeviceMemo { get; set; }
    }

    /// <summary>
    /// Inherits Id and DeviceMemo and adds SitTableId, so one request names both the device and its
    /// seat. An omitted SitTableId arrives as 0.
    /// </summary>
    public class DevicesToSitTableRequestViewModel : DevicesRequestViewModel
    {
        /// <summary>
        /// 坐席标志
        /// </summary>
        public int SitTableId { get; set; }
    }

    /// <summary>
    /// Paged device listing. SortType picks one of four orders, and its int default 0 matches none
    /// of them, so a request that omits it carries no listed order.
    /// </summary>
    public class DeviceslistRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 1.默认排序
        /// 2.所属坐席
        /// 3.所属帐号
        /// 4.手机备注
        /// </summary>
        public int SortType { get; set; }
    }
    /// <summary>
    /// Names the device to unbind by the same int Id that DevicesRequestViewModel uses, with no
    /// seat id.
    /// </summary>
    public class DevicesUntieSitTableRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int Id { get; set; }
    }

    /// <summary>
    /// The list's entries are IMEI strings. The list is not created here, so an omitted list
    /// arrives as null rather than empty.
    /// </summary>
    public class DevicesListRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Imei号
        /// </summary>
        public List<string> DevicesList { get; set; }
    }

    /// <summary>
    /// Reports a zombie check for one phone and account. TaskId ties it to a record and
    /// ZombieFriends holds one entry per checked contact. Count is a separate int the shape does
    /// not tie to ZombieFriends.Count, so the two can differ. Status takes 1 or 2, and an omitted
    /// Status arrives as 0.
    /// </summary>
    public class DeviceZombiePowderRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 记录Id
        /// </summary>
        public int TaskId { get; set; }

        /// <summary>
        /// 手机状态: 1 开启 2 关闭
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 备注名
        /// </summary>
        public string DeviceMemo { get; set; }

        /// <summary>
        /// WxId
        /// </summary>
        public string MyWxid { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 僵粉列表
        /// </summary>
        public List<ZombieFriend> ZombieFriends { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    /// Has the same phone and account fields as DeviceZombiePowderRequestViewModel. It describes a
    /// single contact inline through FriendId, FriendNickName, HeadImg and Context instead of a
    /// list, so one request covers one contact while Count stays a separate int.
    /// </summary>
    public class DeviceAddPowderRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 记录Id
        /// </summary>
        public int TaskId { get; set; }

        /// <summary>
        /// 手机状态: 1 开启 2 关闭
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 备注名
        /// </summary>
        public string DeviceMemo { get; set; }

        /// <summary>
        /// WxId
        /// </summary>
        public string MyWxid { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string MyNickName { get; set; }

        /// <summary>
        /// 粉丝Id
        /// </summary>
        public string FriendId { get; set; }

        /// <summary>
        /// 粉丝昵称
        /// </summary>
        public string FriendNickName { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadImg { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>
    /// One checked contact in a zombie report. IsZombie is a bool that defaults to false, so a
    /// missing flag reads as not zombie. Reason is free text.
    /// </summary>
    public class ZombieFriend
    {
        /// <summary>
        /// 僵粉WxId
        /// </summary>
        public string FriendId { get; set; }

        /// <summary>
        /// 僵粉昵称
        /// </summary>
        public string FriendNickName { get; set; }

        /// <summary>
        /// 是否僵粉
        /// </summary>
        public bool IsZombie { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadImg { get; set; }

        /// <summary>
        /// 原因
        /// </summary>
        public string Reason { get; set; }
    }

    /// <summary>
    /// Reports a send result for one message keyed by ServiceGuid between MyWxId and FriendWxId.
    /// Status lists only -1 and 1, while ServiceStatus adds 0 for unsent and -2 for stopped. Both
    /// default to 0, so an omitted ServiceStatus reads as unsent, whereas an omitted Status matches
    /// neither listed value.
    /// </summary>
    public class FailMessageRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public string ServiceGuid { get; set; }

        /// <summary>
        /// MyWxId
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// FriendWxId
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 发送状态: -1 失败  1 成功
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 0未发送 -1失败 1成功 -2终止
        /// </summary>
        public int ServiceStatus { get; set; }
    }

    /// <summary>
    /// Paged fan-center filter that combines several accounts, one label condition and any number
    /// of extended-field conditions.
    /// </summary>
    public class FansCenterRequestViewModel:PageRequestViewModel
    {
        /// <summary>
        /// Creates MyWxIds and labelFilter, so a filter built in code starts with an empty account
        /// list and a label filter with no labels. ExtendFilter is not created here and stays null
        /// until set.
        /// </summary>
        public FansCenterRequestViewModel()
        {
            MyWxIds = new List<string>();
            labelFilter = new LabelFilterRequestViewModel();
        }

        /// <summary>
        /// Accounts whose contacts are searched; empty rather than null after construction.
        /// </summary>
        public List<string> MyWxIds { get; set; }

        /// <summary>
        /// Label condition; its FilterType codes are the same 1 to 4 used by
        /// ExtendRequestViewModel.
        /// </summary>
        public LabelFilterRequestViewModel labelFilter { get; set; }
        /// <summary>
        /// 扩展字段
        /// </summary>
        public List<ExtendRequestViewModel> ExtendFilter { get; set; }
    }

    /// <summary>
    /// One condition on a named extended field. ExtendValue is always a string, so a number or time
    /// of ExtendType 2 or 3 arrives as text. For example, FilterType 3 with ExtendValue "18" pairs
    /// the contains code with the text 18, not the number.
    /// </summary>
    public class ExtendRequestViewModel
    {
        /// <summary>
        /// 扩展字段名称
        /// </summary>
        public string ExtendName { get; set; }
        /// <summary>
        /// 扩展字段值
        /// </summary>
        public string ExtendValue { get; set; }
        /// <summary>
        /// 筛选类型 1 等于 2 不等于 3 包含 4 不包含
        /// </summary>
        public int FilterType { get; set; }
        /// <summary>
        /// 类型 1 文本 2 数字 3 整型 时间
        /// </summary>
        public int ExtendType { get; set; }
    }

    /// <summary>
    /// Pairs an own account with one contact id; MyFriends and MessageNoReadRequestViewModel carry
    /// the same pairing under other member names.
    /// </summary>
    public class FansCenterFilterRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// MyWxId
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// WxId
        /// </summary>
        public string WxId { get; set; }
    }

    /// <summary>
    /// Feed filter for one account. Type 0 means all kinds, so an omitted Type includes everything,
    /// while LookUpType defaults to 0, which is neither listed scope. BeginTime and EndTime are
    /// nullable, so either bound can be left open on its own.
    /// </summary>
    public class FriendCircleFilterRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 微信号
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 查看范围 1我的朋友 2好友的朋友
        /// </summary>
        public int LookUpType { get; set; }

        /// <summary>
        /// 类型 0 所有 1文字 2图片 3视频 4文章
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
    }

    /// <summary>
    /// Names contact FriendWxId on account MyWxId and phone Imei. SayHi and ChatroomId are optional
    /// strings carried alongside these keys.
    /// </summary>
    public class FriendDetailRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 手机标识
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信号
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友微信号
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 打招呼内容
        /// </summary>
        public string SayHi { get; set; }

        /// <summary>
        /// 群聊Id 
        /// </summary>
        public string ChatroomId { get; set; }
    }

    /// <summary>
    /// Pairs an account with a first letter. FirstLetter is a full string, so nothing here limits
    /// it to one character.
    /// </summary>
    public class FriendFirstLetterRequestViewModel: RequestViewModelBase
    {
        public string MyWxId { get; set; }

        public string FirstLetter { get; set; }
    }
    /// <summary>
    /// Paged listing of contacts with label LabelId across MyWxIds. Unlike the fan-center shapes,
    /// MyWxIds is not created here and is null when omitted.
    /// </summary>
    public class FriendLabelRequestViewModel : PageRequestViewModel
    {
        public List<string> MyWxIds { get; set; }

        public int LabelId { get; set; }
    }

    /// <summary>
    /// Applies several labels to several contacts in one request.
    /// </summary>
    public class FriendMarkBulkRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Both lists start empty so callers can Add to them without a null check.
        /// </summary>
        public FriendMarkBulkRequestViewModel()
        {
            FriendWxIds = new List<string>();
            LabelIds = new List<int>();
        }

        public List<string> FriendWxIds { get; set; }

        public List<int> LabelIds { get; set; }
    }
    /// <summary>
    /// One rule in a grouped bulk-label request. Sort numbers the rule, Num is how many users the
    /// condition should pick, and LabelIds are the label ids tied to it. LabelIds is not created
    /// here, so a detail built in code must set the list before adding to it.
    /// </summary>
    public class FriendMarkGroupBulkDetailRequestViewModel
    {
        /// <summary>
        /// 规则编号
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 该条件需要筛选用户数量
        /// </summary>
        public int Num { get; set; }

        public List<int> LabelIds { get; set; }

    }
    /// <summary>
    /// Combines the fan-center filters with a list of rule details, so one request both selects
    /// contacts and states a count per rule. For example, two details with Num 100 and Num 50 name
    /// 150 users in total across the two conditions.
    /// </summary>
    public class FriendMarkGroupBulkRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Unlike the FansCenterRequestViewModel constructor, this one also creates ExtendFilter
        /// and Details, so all four collections start empty and non-null.
        /// </summary>
        public FriendMarkGroupBulkRequestViewModel()
        {
            MyWxIds = new List<string>();
            labelFilter = new LabelFilterRequestViewModel();
            ExtendFilter = new List<ExtendRequestViewModel>();
            Details = new List<FriendMarkGroupBulkDetailRequestViewModel>();
        }

        public List<string> MyWxIds { get; set; }

        public LabelFilterRequestViewModel labelFilter { get; set; }

        /// <summary>
        /// 扩展字段
        /// </summary>
        public List<ExtendRequestViewModel> ExtendFilter { get; set; }

        /// <summary>
        /// A detail's position in this list is separate from its own Sort number.
        /// </summary>
        public List<FriendMarkGroupBulkDetailRequestViewModel> Details { get; set; }
    }

    /// <summary>
    /// Targets one account MyWxId. IsContainChatroom starts true, so group chats are included
    /// unless the request sets it to false.
    /// </summary>
    public class FriendWhereRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// SQL片段
        /// </summary>
        public string WhereStr { get; set; }

        /// <summary>
        /// WxId
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 是否包含群聊
        /// </summary>
        public bool IsContainChatroom { get; set; } = true;
    }
    /// <summary>
    /// Starts or pauses plan TaskAPId for a set of contacts on one phone. Status takes 1 to start
    /// or 2 to pause, and an omitted Status arrives as 0.
    /// </summary>
    public class GroupFriendRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// FriendWxIds starts empty, while Imei stays null and TaskAPId stays 0 until set.
        /// </summary>
        public GroupFriendRequestViewModel()
        {
            FriendWxIds = new List<string>();
        }
        /// <summary>
        /// 当前计划表Id
        /// </summary>
        public int TaskAPId { get; set; }
        public List<string> FriendWxIds { get; set; }
        public string Imei { get; set; }
        /// <summary>
        /// 1开启 2暂停
        /// </summary>
        public int Status { get; set; }
    }

    /// <summary>
    /// Not derived from RequestViewModelBase, so it carries only these two ids.
    /// </summary>
    public class MyFriends
    {
        public string MyWxId { get; set; }

        public string FriendWxId { get; set; }
    }

    /// <summary>
    /// Same address fields as InvoiceAddressRequestViewModel plus the Id of the row to change. The
    /// classes are separate, so a new field must be added to both.
    /// </summary>
    public class InvoiceAddressUpdateRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 地址Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 是否默认地址 1 默认地址
        /// </summary>
        public int IsDefault { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Consignee { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        public string PostalCode { get; set; }
    }

    /// <summary>
    /// Names one stored address by its int Id.
    /// </summary>
    public class InvoiceAddressInfoRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 地址Id
        /// </summary>
        public int Id { get; set; }
    }

    /// <summary>
    /// Paged invoice-request search. StartTime and EndTime are strings rather than dates. State 0
    /// means all, so an omitted State covers every state. InvoiceStyle also arrives as 0 when
    /// omitted, which is the company-title code, and no code here means both title types.
    /// </summary>
    public class InvoiceRequestRequestViewModel:PageRequestViewModel
    {
        /// <summary>
        /// 查询类型(0-是按时间查询；空查询所有)
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 查询类型(0-是按时间查询；空查询所有)
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 查询类型(0-全部1待审核2已审核3未通过)
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 发票抬头类型(0 公司抬头 1 个人抬头)
        /// </summary>
        public int InvoiceStyle { get; set; }
    }

    /// <summary>
    /// Invoice title details for a new record. InvoiceType arrives as 0 when omitted, which is the
    /// ordinary kind. The bank and registration fields are free strings.
    /// </summary>
    public class InvoiceRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoicesAreRaised { get; set; }
        /// <summary>
        /// 发票类型(1 专用 0 普通）
        /// </summary>
        public int InvoiceType { get; set; }
        /// <summary>
        /// 税务登记号
        /// </summary>
        public string TaxRegistration { get; set; }
        /// <summary>
        /// 开户银行名称
        /// </summary>
        public string OpenBankName { get; set; }
        /// <summary>
        /// 开户账户
        /// </summary>
        public string OpenBankNo { get; set; }
        /// <summary>
        /// 注册地址
        /// </summary>
        public string RegistrationAddress { get; set; }
        /// <summary>
        /// 注册电话
        /// </summary>
        public string RegistrationPhone { get; set; }
    }
    /// <summary>
    /// Same fields as InvoiceRequestViewModel plus InvoiceId of the record to change; a new field
    /// must be added to both classes.
    /// </summary>
    public class InvoiceUpdateRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 发票Id
        /// </summary>
        public int InvoiceId { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoicesAreRaised { get; set; }
        /// <summary>
        /// 发票类型(1 专用 0 普通）
        /// </summary>
        public int InvoiceType { get; set; }
        /// <summary>
        /// 税务登记号
        /// </summary>
        public string TaxRegistration { get; set; }
        /// <summary>
        /// 开户银行名称
        /// </summary>
        public string OpenBankName { get; set; }
        /// <summary>
        /// 开户账户
        /// </summary>
        public string OpenBankNo { get; set; }
        /// <summary>
        /// 注册地址
        /// </summary>
        public string RegistrationAddress { get; set; }
        /// <summary>
        /// 注册电话
        /// </summary>
        public string RegistrationPhone { get; set; }
    }

    /// <summary>
    /// Each OrderIds entry is an int, so several orders are sent as separate list items.
    /// </summary>
    public class ZOrderforInvoiceRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 
        /// 订单Id 可传多个(idStr.split('，')
        /// </summary>
        public List<int> OrderIds { get; set; }
    }

    /// <summary>
    /// Names one invoice request by its int id.
    /// </summary>
    public class ZOrderforInvoiceInfoRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 发票申请Id
        /// </summary>
        public int InvoiceRequestId { get; set; }
    }

    /// <summary>
    /// Carries one Title and Content for every phone listed in Imeis. The list is null unless the
    /// request supplies it.
    /// </summary>
    public class JPushRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Imei号
        /// </summary>
        public List<string> Imeis { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
    }
    /// <summary>
    /// Adds IsOnline to ChangeOpenRequestViewModel. As a bool it defaults to false, so an omitted
    /// value means offline.
    /// </summary>
    public class KeyWordChangeOpenRequestViewModel : ChangeOpenRequestViewModel
    {
        /// <summary>
        /// 上线下线 true:上线 flase下线
        /// </summary>
        public bool IsOnline { get; set; }
    }

    /// <summary>
    /// Carries a question text and a phone's Imei, with no paging and no account id.
    /// </summary>
    public class KeyWordQuestionRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 问题
        /// </summary>
        public string Question { get; set; }
        /// <summary>
        /// 手机Imei
        /// </summary>
        public string Imei { get; set; }
    }
    /// <summary>
    /// Paged keyword search. KeyWord may be null, since nothing here requires it.
    /// </summary>
    public class KeyWordRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public string KeyWord { get; set; }
    }

    /// <summary>
    /// Creates a keyword group in which every string in KeyWords shares the same KeyWordContext
    /// list. Neither list is created here, so both are null unless supplied.
    /// </summary>
    public class KeyWordGroupsRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 关键词
        /// </summary>
        public List<string> KeyWords { get; set; }
        /// <summary>
        /// 琐碎信息
        /// </summary>
        public List<KeyWordContext> KeyWordContextlist { get; set; }
    }
    /// <summary>
    /// Explain is read according to Type, so changing one without the other changes how a stored
    /// item is interpreted. Type 0 is what arrives when it is omitted.
    /// </summary>
    public class KeyWordContext
    {
        /// <summary>
        /// 0 默认 1 保险单 2商品
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 聊天内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 琐碎信息分组中的一些信息 
        /// 如保险单是转发名称 商品是视频url  
        /// </summary>
        public string Explain { get; set; }
    }

    /// <summary>
    /// Same members as KeyWordGroupsRequestViewModel plus KeyWordGroupId naming the group to
    /// update.
    /// </summary>
    public class UpDateKeyWordGroupsRequestViewModel : RequestViewModelBase
    {
        public int KeyWordGroupId { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public List<string> KeyWords { get; set; }
        /// <summary>
        /// 琐碎信息
        /// </summary>
        public List<KeyWordContext> KeyWordContextlist { get; set; }
    }

    /// <summary>
    /// Label condition shared by the fan-center, export and grouped bulk-label requests. FilterType
    /// uses the same 1 to 4 codes as ExtendRequestViewModel.
    /// </summary>
    public class LabelFilterRequestViewModel
    {
        /// <summary>
        /// LabelIds starts empty, while FilterType starts at 0, which is none of the four codes, so
        /// a fresh filter names no comparison.
        /// </summary>
        public LabelFilterRequestViewModel()
        {
            LabelIds = new List<int>();
        }

        /// <summary>
        /// 筛选类型 1 等于 2 不等于 3 包含 4 不包含
        /// </summary>
        public int FilterType { get; set; }

        public List<int> LabelIds { get; set; }
    }

    /// <summary>
    /// Paged log search. The time bounds are strings, and UserName and Action are separate
    /// free-text filters that may each be null.
    /// </summary>
    public class LogRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public string dEndTime { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string Action { get; set; }
    }

    /// <summary>
    /// Carries the int MessageId together with both its old and its new text.
    /// </summary>
    public class MessageContentRequestViewModel: RequestViewModelBase
    {
        public int MessageId { get; set; }
        public string OldContent { get; set; }
        public string NewContent { get; set; }
    }
    /// <summary>
    /// Names one conversation by own account and contact.
    /// </summary>
    public class MessageNoReadRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 我方WX
        /// </summary>
        public string MyWxId { get; set; }
        /// <summary>
        /// 好友WX
        /// </summary>
        public string FriendWxId { get; set; }
    }
    /// <summary>
    /// 会话详情
    /// </summary>
    public class MessagePageRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 微信号
        /// </summary>
        public string MywxId { get; set; }

        /// <summary>
        /// 好友编号
        /// </summary>
        public string FriendwxId { get; set; }
    }
    /// <summary>
    /// 聊天记录
    /// </summary>
    public class MessagesPageRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 消息Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 微信号
        /// </summary>
        public string MywxId { get; set; }

        /// <summary>
        /// 好友编号
        /// </summary>
        public string FriendwxId { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }
        /// <summary>
        /// End of the range that dStartTime begins. Both are strings, so the type does not check
        /// their format.
        /// </summary>
        public string dEndTime { get; set; }
        /// <summary>
        /// 查询内容
        /// </summary>
        public string sQuery { get; set; }
    }
    /// <summary>
    /// 聊天记录Upload
    /// </summary>
    public class MessagesUploadPageRequestViewModel: MessagesPageRequestViewModel
    {
        /// <summary>
        /// Type is an int with no codes listed here. The other added members are display names sent
        /// alongside the inherited ids, time range and sQuery.
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 我方昵称
        /// </summary>
        public string MywxNickName { get; set; }
        /// <summary>
        /// 好友昵称
        /// </summary>
        public string FriendWxNickName { get; set; }

        /// <summary>
        /// 群昵称
        /// </summary>
        public string ChatroomNickName { get; set; }
    }

    /// <summary>
    /// 位置消息
    /// </summary>
    public class LocationMessageRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 时间
        /// </summary>
        public string time { get; set; }

        /// <summary>
        /// 我方微信
        /// </summary>
        public string MywxId { get; set; }

        /// <summary>
        /// 好友微信
        /// </summary>
        public string FriendwxId { get; set; }
    }

    /// <summary>
    /// Describes a merged item to create on phone DeviceIMEI for account MyWxId. Title and Desc
    /// label it, Pos is an int type code, and DataList holds one MergeDetailRequestViewModel per
    /// inner item.
    /// </summary>
    public class MobileMergeRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// DataList starts empty, so details can be added without a null check.
        /// </summary>
        public MobileMergeRequestViewModel()
        {
            DataList = new List<MergeDetailRequestViewModel>();
        }
        /// <summary>
        /// Imei
        /// </summary>
        public string DeviceIMEI { get; set; }

        /// <summary>
        /// 我方WxId
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 好友WxId
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// 群成员WxId
        /// </summary>
        public string ChatroomMemberWxId { get; set; }

        /// <summary>
        /// 创建会话类型
        /// </summary>
        public int Pos { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Desc { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        public List<MergeDetailRequestViewModel> DataList { get; set; }
    }

    /// <summary>
    /// One inner item of a merge. It derives from RequestViewModelBase, so each nested entry also
    /// carries the base members. SourceTime is a string, and TotalLen is an int with no unit given
    /// here.
    /// </summary>
    public class MergeDetailRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 备注
        /// </summary>
        public string DataDesc { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int DataId { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public int DataType { get; set; }

        /// <summary>
        /// 详情
        /// </summary>
        public string DetailFavPath { get; set; }

        /// <summary>
        /// 源名称
        /// </summary>
        public string SourceName { get; set; }

        /// <summary>
        /// 源时间
        /// </summary>
        public string SourceTime { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 总长度
        /// </summary>
        public int TotalLen { get; set; }

        /// <summary>
        /// Url链接
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// talker
        /// </summary>
        public string Talker { get; set; }
    }

    /// <summary>
    /// Pairs a device IMEI with the account on it. PraiseRequestViewModel holds a list of these to
    /// cover several phones in one request.
    /// </summary>
    public class MyWxRequestViewModel : RequestViewModelBase
    {
        //设备号 
        public string DeviceIMEI { get; set; }
        //微信号 
        public string MyWxId { get; set; }
    }

    /// <summary>
    /// Identifies one received message by MessageGuid on phone Imei, between MyWxId and FriendWxId,
    /// together with its int Type and LinkUrl.
    /// </summary>
    public class OpenRedPocketRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 设备号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 消息ID
        /// </summary>
        public string MessageGuid { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 好友ID
        /// </summary>
        public string FriendWxId { get; set; }

        /// <summary>
        /// link
        /// </summary>
        public string LinkUrl { get; set; }

        /// <summary>
        /// 我方Id
        /// </summary>
        public string MyWxId { get; set; }
    }

    /// <summary>
    /// 好友分页
    /// </summary>
    public class PageFriendRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// WxId
        /// </summary>
        public string MyWxid { get; set; }

        /// <summary>
        /// 好友Id
        /// </summary>
        public int Id { get; set; }
    }

    /// <summary>
    /// Base for every paged request here. Page and Pagesize have no defaults, so either one arrives
    /// as 0 when omitted. Classes that derive from this one gain both members and the base members.
    /// </summary>
    public class PageRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// 页数
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 记录数
        /// </summary>
        public int Pagesize { get; set; }
    }

    /// <summary>
    /// Paged request for one account's feed comments and likes.
    /// </summary>
    public class PageSnsCommentAndLikeRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 我的WxId
        /// </summary>
        public string MyWxId { get; set; }
    }

    /// <summary>
    /// A log entry made of three strings with no time member. Nothing here checks Action,
    /// ActionName or ActionValue against a list.
    /// </summary>
    public class PCLogRequestViewModel: RequestViewModelBase
    {
        public string Action { get; set; }
        public string ActionName { get; set; }
        public string ActionValue { get; set; }
    }

    /// <summary>
    /// Names several images by string id, whereas UpdatePicMainAddRequestViewModel carries PicId as
    /// an int.
    /// </summary>
    public class PicMainRequestViewModel: RequestViewModelBase
    {
        public List<string> PicIdList { get; set; }
    }
    /// <summary>
    /// Adds one image by its Url and display name.
    /// </summary>
    public class PicMainAddRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 图片Url
        /// </summary>
        public string PicUrl { get; set; }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string PicName { get; set; }
    }
    /// <summary>
    /// Renames one image chosen by its int PicId.
    /// </summary>
    public class UpdatePicMainAddRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 图片Id
        /// </summary>
        public int PicId { get; set; }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string PicName { get; set; }
    }
    /// <summary>
    /// Adds Id and its parent QuickMsgId to QuickMsgBaseRequestViewModel; either arrives as 0 when
    /// omitted.
    /// </summary>
    public class PublicQuickMsgChildRequestViewModel : QuickMsgBaseRequestViewModel
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 快捷消息Id
        /// </summary>
        public int QuickMsgId { get; set; }
    }

    /// <summary>
    /// Carries a quick message id and a list of node ids; the list is null unless supplied.
    /// </summary>
    public class PublicQuickMsgChildSortRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 快捷消息Id
        /// </summary>
        public int QuickMsgId { get; set; }
        /// <summary>
        /// 前置节点Id
        /// </summary>
        public List<int> Ids { get; set; }
    }

    /// <summary>
    /// Names a quick-message group by Id and carries its name; a new request starts with Id 0.
    /// </summary>
    public class PublicQuickMsgGroupRequestViewModel: RequestViewModelBase
    {
        public PublicQuickMsgGroupRequestViewModel()
        {
            Id = 0;
        }

        public int Id { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public string QuickMsgGroupName { get; set; }
    }

    /// <summary>
    /// Names a quick message by Id and carries its name and the int id of its group.
    /// </summary>
    public class PublicQuickMsgRequestViewModel: RequestViewModelBase
    {
        public int Id { get; set; }

        /// <summary>
        /// 快捷消息名称
        /// </summary>
        public string QuickMsgName { get; set; }

        /// <summary>
        /// 分组Id
        /// </summary>
        public int QuickMsgGroupId { get; set; }
    }

    /// <summary>
    /// Identifies a phone and a message. MReceiveTime is nullable, so a request can leave the last
    /// receive time unset instead of sending a default date.
    /// </summary>
    public class PushRequestViewModel: RequestViewModelBase
    {
        /// <summary>
        /// Imei号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 消息Id
        /// </summary>
        public string MsgId { get; set; }

        /// <summary>
        /// 最后接收时间
        /// </summary>
        public DateTime? MReceiveTime { get; set; }
    }

    /// <summary>
    /// Free-text feedback with a contact name and phone, all plain strings with no check in this
    /// shape.
    /// </summary>
    public class QuestionBackRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string ContactPhone { get; set; }
    }

    /// <summary>
    /// Time range shared by red-packet requests. It stands alone without RequestViewModelBase, and
    /// RedReconciliationRequestViewModel extends it, so a member added here appears there too.
    /// </summary>
    public class RedPocketRequestViewModel
    {
        /// <summary>
        /// 时间段
        /// </summary>
        public string dStartTime { get; set; }
        /// <summary>
        /// End of the range, kept as a string like dStartTime.
        /// </summary>
        public string dEndTime { get; set; }
    }

    /// <summary>
    /// Adds an int Type and one account to the inherited time range, and still carries no base
    /// members.
    /// </summary>
    public class RedReconciliationRequestViewModel: RedPocketRequestViewModel
    {
        /// <summary>
        /// 类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string MyWxId { get; set; }
    }
    /// <summary>
    /// Paged bill-flow search. ClassifyType 0 is a real category, so an omitted ClassifyType
    /// arrives as 0 and cannot be told apart from asking for that category. FeeAttr 0 matches
    /// neither 1 nor 2.
    /// </summary>
    public class BillFlowStatisticsRequestViewModel:PageRequestViewModel
    {
        /// <summary>
        /// 分类类型 0 我转账 1 我被转账 2 甲方付款 3 乙方付款 4 甲方收款 5 乙方收款 6 提现申请 7 审核支出 8 审核撤票 9 财务收支 10 余额充值
        /// </summary>
        public int ClassifyType { get; set; }
        /// <summary>
        /// 1 支出 2 收入
        /// </summary>
        public int FeeAttr { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string MyWxid { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string dEndTime { get; set; }
    }

    /// <summary>
    /// Export form of BillFlowStatisticsRequestViewModel with the same members but without Page,
    /// Pagesize and the base class. The code lists are duplicated, so a change to them must be made
    /// in both classes.
    /// </summary>
    public class ExportBillFlowStatisticsRequestViewModel
    {
        /// <summary>
        /// 分类类型 0 我转账 1 我被转账 2 甲方付款 3 乙方付款 4 甲方收款 5 乙方收款 6 提现申请 7 审核支出 8 审核撤票 9 财务收支 10 余额充值
        /// </summary>
        public int ClassifyType { get; set; }
        /// <summary>
        /// 1 支出 2 收入
        /// </summary>
        public int FeeAttr { get; set; }
        /// <summary>
        /// 微信号
        /// </summary>
        public string MyWxid { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string dStartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string dEndTime { get; set; }
    }

    /// <summary>
    /// Removal request for duplicate contacts grouped by phone. Each ImeiList entry names one phone
    /// and the DelWxId pairs to drop from it. The list is null unless supplied.
    /// </summary>
    public class RepeatFriendsRequestViewModel
    {
        /// <summary>
        /// 设备列表
        /// </summary>
        public List<ImeiList> ImeiList { get; set; }
    }

    /// <summary>
    /// A contact WxId together with the own account BelongWxId it sits under. Both the duplicate
    /// and the zombie removal lists use this shape.
    /// </summary>
    public class DelWxId
    {
        /// <summary>
        /// 微信号
        /// </summary>
        public string WxId { get; set; }
        /// <summary>
        /// 所属账号
        /// </summary>
        public string BelongWxId { get; set; }
    }

    /// <summary>
    /// Despite its name, each instance is one phone: a single Imei with its DelList.
    /// </summary>
    public class ImeiList
    {
        /// <summary>
        /// 手机IMEI
        /// </summary>
        public string Imei { get; set; }
        /// <summary>
        /// 删除列表
        /// </summary>
        public List<DelWxId> DelList { get; set; }
    }
    /// <summary>
    /// Reuses DelWxId, so each entry carries the contact and its owning account, as in the
    /// duplicate shape. The list is null unless supplied.
    /// </summary>
    public class DelZombiePowdersRequestViewModel
    {
        /// <summary>
        /// 删除僵粉列表
        /// </summary>
        public List<DelWxId> DelZombiePowdersList { get; set; }
    }
}
