using Model.Enum;

namespace Model.Request
{
    /// <summary>
    /// Fetches one seat by its id.
    /// </summary>
    public class SitTableInfoRequestViewModel
    {
        public int SitTableId { get; set; }
    }
}
