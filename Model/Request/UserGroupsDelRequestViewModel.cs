/*
 * Names the user-group category to delete by its integer Id.
 */
namespace Model.Request
{
public class UserGroupsDelRequestViewModel : RequestViewModelBase
{
    /// <summary>
    /// 用户组分类ID
    /// </summary>
    public int Id { get; set; }
}
}
