using System.Collections.Generic;
using Model.Enum;

namespace Model.Request
{
    /// <summary>
    /// Creates a keyword group from several keywords and the replies tied to them.
    /// </summary>
    public class KeyWordGroupsRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// Neither list is created in this class, so a sender that omits one leaves it null.
        /// </summary>
        public List<string> KeyWords { get; set; }
        public List<KeyWordContext> KeyWordContextlist { get; set; } 

    }

    /// <summary>
    /// One reply entry: Type selects the kind of content held in Context.
    /// </summary>
    public class KeyWordContext
    {
        public int Type { get; set; }
        public string Context { get; set; }
        public string Explain { get; set; }
    }

}
