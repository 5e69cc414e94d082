/*
 * Names one custom field by Id within a CompanyId. CompanyExtendFlagRequestViewModel derives from
 * it.
 */
namespace Model.Request
{
    /// <summary>
    /// 删除自定义请求体
    /// </summary>
    public class CompanyExtendDelRequestViewModel : RequestViewModelBase
    {
        public int Id { get; set; }

        public int CompanyId { get; set; }
    }
}
