/*
 * Group-chat shapes for display. One holds a chat with its owning account, device, avatars,
 * settings flags and an optional member list; the other holds one member with avatar, remark and
 * owner flag. On both, IsSelect is a view-side selection flag. No constructor creates the member
 * list, unlike the lists in DeviceFriendResponseViewModel, which its constructor creates.
 */
using System.Collections.Generic;

namespace Model.Response
{
    public class ChatroomResponseViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// 设备传入的IMEI
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 微信第三方生成的虚拟微信Id
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 微信第三方生成的微信群Id chatroomId或者xxx@chatroom
        /// </summary>
        public string ChatroomId { get; set; }

        /// <summary>
        /// 微信第三方生成的微信群NickName
        /// </summary>
        public string ChatroomNickname { get; set; }

        /// <summary>
        /// 微信群头像大图地址
        /// </summary>
        public string ChatroomHeadMaxImg { get; set; }

        /// <summary>
        /// 微信群头像小图地址
        /// </summary>
        public string ChatroomHeadMinImg { get; set; }

        /// <summary>
        /// 微信第三方生成的微信NickName
        /// </summary>
        public string MyWxNickname { get; set; }

        /// <summary>
        /// 微信第三方生成的微信NickName
        /// </summary>
        public string MyWxNickName { get; set; }

        /// <summary>
        /// 我的微信的昵称
        /// </summary>
        public string MyNickName { get; set; }


        /// <summary>
        /// 微信群的成员数量
        /// </summary>
        public int MemberNum { get; set; }

        //界面展示的时候用
        public bool IsSelect { get; set; }

        //****************企业版新增 开始****************
        public string Notice { get; set; }

        //群成员通讯录状态 true 存通讯录 false 没存
        public bool IsAddAddressBook { get; set; }

        //群成员是否置顶
        public bool IsTop { get; set; }

        //是否群成员名称
        public bool IsShowMemberName { get; set; }

        //群消息免打扰 true 勿扰 false 通知
        public bool IsNoDisturb { get; set; }

        public string MemberNickName { get; set; }

        public bool IsOwner { get; set; }




        /// <summary>
        /// Nothing creates this list, so it is null until set. Read it with a null check.
        /// </summary>
        public List<ChatroomMemberResponseViewModel> ChatroomMembers { get; set; }

        /// <summary>
        /// DeviceFriendResponseViewModel carries the same flag, so a consumer can tell chats from
        /// friends by one property.
        /// </summary>
        public bool IsChatroom { get; set; }
    }

    public class ChatroomMemberResponseViewModel
    {
        public int Id { get; set; }

        /// <summary>
        /// 微信第三方生成的印象微信Id
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 微信第三方生成的微信NickName
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 好友头像大图地址
        /// </summary>
        public string HeadMaxImg { get; set; }

        /// <summary>
        /// 好友头像小图地址
        /// </summary>
        public string HeadMinImg { get; set; }


        /// <summary>
        /// 微信群Id
        /// </summary>
        public string ChatroomId { get; set; }

        /// <summary>
        /// Marks the owner among the members. Nothing here stops more than one member from having
        /// it set.
        /// </summary>
        public bool IsOwner { get; set; }

        //界面展示的时候用
        public bool IsSelect { get; set; }
        /// <summary>
        /// ConRemark is the remark shown for this member and is kept separate from NickName.
        /// </summary>
        public string ConRemark { get; set; }
    }
}
