using System.Collections.Generic;
using Model.Enum;

namespace Model.Request
{
    /// <summary>
    /// Gives the listed devices to the seat SitTableId for user UserName.
    /// </summary>
    public class AllotSitTableRequestViewModel
    {
        public int SitTableId { get; set; }
        public string UserName { get; set; }
        public List<int> DeviceIds { get; set; }
    }

}
