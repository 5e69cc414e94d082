/*
 * A ban-word record: the account and friend involved, the message text, and the id and text of the
 * matched word. AddBanWordListRequestViewModel sends many such records in one request. Its
 * constructor starts the list empty.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class BanWordListRequestViewModel : RequestViewModelBase
     {
        /// <summary>
        /// 我的微信
        /// </summary>
        public string MyWxId { get; set; }
        /// <summary>
        /// 好友微信
        /// </summary>
        public string FriendWxId { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// 关键词ID
        /// </summary>
        public int BanWordId { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string BanWordContext { get; set; }
    }

    public class AddBanWordListRequestViewModel:RequestViewModelBase
    {

        public AddBanWordListRequestViewModel()
        {
            // If the incoming body leaves the list out, a deserializer that runs this constructor
            // keeps it empty and not null. An explicit null in the body still replaces it.
            this.BanWordLists=new List<BanWordListRequestViewModel>();
        }

        public List<BanWordListRequestViewModel> BanWordLists { get; set; }
    }
}
