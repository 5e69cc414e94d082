namespace Model.Request
{
    /// <summary>
    /// 个人中心违禁词
    /// </summary>
    public class BanWordRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Context { get; set; }
    }
    /// <summary>
    /// 个人中心违禁词
    /// </summary>
    public class BanWordIdRequestViewModel : RequestViewModelBase
    {
        ///<summary>
        /// ID
        ///</summary>
        public int Id{get;set;}

    }
}
