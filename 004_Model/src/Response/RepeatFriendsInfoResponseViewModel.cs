/*
 * Detail row for a friend: the device Imei, the friend's WxId and nickname, the account it belongs
 * to (BelongWxId, BelongNickname) and a MessageCount.
 */
using Model.EntityBase;

namespace Model.Response
{
    public class RepeatFriendsInfoResponseViewModel
    {
        public string Imei { get; set; }

        public string WxId { get; set; }

        public string Nickname { get; set; }

        public string BelongNickname { get; set; }

        public string BelongWxId { get; set; }

        public int MessageCount { get; set; }
    }
}
