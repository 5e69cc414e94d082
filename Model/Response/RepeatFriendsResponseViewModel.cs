/*
 * One friend row with WxId, nickname and avatar, plus a FromWx string and a Num count.
 */
namespace Model.Response
{
    public class RepeatFriendsResponseViewModel
    {
        public string WxId { get; set; }

        public string Nickname { get; set; }

        public string HeadMaxImg { get; set; }

        public string FromWx { get; set; }

        public int Num { get; set; }
    }
}
