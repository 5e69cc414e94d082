using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// A moment to post now from several own accounts, with the random delay between them.
    /// </summary>
    public class FriendCircleRequestViewModel : TaskFriendCircleModel
    {
        public List<MyWxRequestViewModel> MyWxs { get; set; }

        public int MinTime { get; set; }

        public int MaxTime { get; set; }

        public List<int> LabelIdList { get; set; }
    }
}
