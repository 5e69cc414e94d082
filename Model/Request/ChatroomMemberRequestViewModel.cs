/*
 * One body shared by many group chat calls on a device and account. It holds member ids, notice
 * text, flags for the address book, member name display and no-disturb, two nicknames, an invite
 * link and a MessageGuid. Each call reads only the members it needs. The rest keep their defaults:
 * false for the flags and null for the strings, except Members, which starts empty.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class ChatroomMemberRequestViewModel : RequestViewModelBase
    {
        public ChatroomMemberRequestViewModel()
        {
            // Members starts empty, so calls that send no members still get a list and not null.
            this.Members=new List<string>();
        }
        /// <summary>
        /// 手机编号
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// 当前微信
        /// </summary>
        public string MyWxId { get; set; }

        /// <summary>
        /// 群ID
        /// </summary>
        public string ChatroomId { get; set; }

        /// <summary>
        /// 群成员ID集合
        /// </summary>
        public List<string> Members { get; set; }

        /// <summary>
        ///群公告
        /// </summary>
        public string Notice { get; set; }

        /// <summary>
        /// 是否保存到通讯录
        /// </summary>
        public bool IsAddressBook { get; set; }

        /// <summary>
        /// 我在本群昵称
        /// </summary>
        public string ChatroomNickName { get; set; }

        /// <summary>
        /// 修改群名称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 显示群成员昵称
        /// </summary>
        public bool IsShowMemberName { get; set; }

        /// <summary>
        ///消息免打扰
        /// </summary>
        public bool IsNoDisturb { get; set; }

        /// <summary>
        /// 邀请链接
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// 消息编号GUID （推群的时候使用此属性表示回调的主键）
        /// </summary>
        public string MessageGuid { get; set; }
    }
}
