namespace Model.Request
{
    /// <summary>
    /// Creates or edits a user group by Id.
    /// </summary>
    public class UserGroupsRegisterRequestViewModel:RequestViewModelBase
    {
         public int Id { get; set; }

        public string UserGroupName { get; set; }

        public string UserGroupMemo { get; set; }
    }
}
