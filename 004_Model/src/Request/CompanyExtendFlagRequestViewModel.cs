/*
 * Adds a Flag value to the Id and CompanyId inherited from CompanyExtendDelRequestViewModel.
 */
namespace Model.Request
{
    /// <summary>
    /// 自定义添加请求体
    /// </summary>
    public class CompanyExtendFlagRequestViewModel : CompanyExtendDelRequestViewModel
    {
        public int Flag { get; set; }
    }
}
