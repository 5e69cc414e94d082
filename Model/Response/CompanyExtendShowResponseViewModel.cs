using Model.Request;

namespace Model.Response
{
    /// <summary>
    /// A company extend field with the value one contact holds in it.
    /// </summary>
    public class CompanyExtendShowResponseViewModel : CompanyExtendUpdateRequestViewModel
    {
        public string values { get; set; }
    }
}
