namespace Model.Request
{
    /// <summary>
    /// Same fields as UserGroupsRegisterRequestViewModel.
    /// </summary>
    public class UserGroupsRequestViewModel:RequestViewModelBase
    {
        public int Id { get; set; }

        public string UserGroupName { get; set; }

        public string UserGroupMemo { get; set; }
    }

}
