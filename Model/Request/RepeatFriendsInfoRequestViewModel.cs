/*
 * Request holding an Imeis list; the subclass adds one WxId string.
 */
using System.Collections.Generic;

namespace Model.Request
{


    /// <summary>
    /// Imeis starts null: no constructor initializes it.
    /// </summary>
    public class ImeiListRequestViewModel
    {
        /// <summary>
        /// imei集合
        /// </summary>
        public List<string> Imeis { set; get; }
    }

    public class RepeatFriendsInfoRequestViewModel : ImeiListRequestViewModel
    {
        /// <summary>
        /// 微信Id
        /// </summary>
        public string WxId { set; get; }
    }
}
