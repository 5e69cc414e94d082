using Model.Enum;

namespace Model.Request
{
    /// <summary>
    /// Sets the memo text of a seat.
    /// </summary>
    public class UpdateSitTableMemoRequestViewModel
    {
        public int SitTableId { get; set; }
        public string Memo { get; set; }
    }
}
