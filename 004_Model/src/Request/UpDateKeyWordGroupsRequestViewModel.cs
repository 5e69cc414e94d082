using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Replaces the keywords and replies of the group named by KeyWordGroupId.
    /// </summary>
    public class UpDateKeyWordGroupsRequestViewModel:RequestViewModelBase
    {
        public int KeyWordGroupId { get; set; }
        public List<string> KeyWords { get; set; }
        public List<KeyWordContext> KeyWordContextlist { get; set; } 

    }
}
