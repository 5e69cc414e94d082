namespace Model.Request
{
    /// <summary>
    /// 获取席位表列表
    /// </summary>
    public class SitTableListRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 登陆User
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 排序规则
        /// </summary>
        public int OrderByType { get; set; }
    }
}
