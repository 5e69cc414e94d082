namespace Model.Request
{
    /// <summary>
    /// Deletes the user group Id.
    /// </summary>
    public class UserGroupsDelRequestViewModel:RequestViewModelBase
    {
        public int Id { get; set; }
    }
}
