using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// The contact filter of FansCenterRequestViewModel, narrowed by first letters, a group number
    /// or a group chat.
    /// </summary>
    public class DeviceFriendsGroupRequestViewModel : FansCenterRequestViewModel
    {
        public List<string> FirstLetters { get; set; }

        public int GroupNum { get; set; }

        public string ChatroomId { get; set; }
    }
}
