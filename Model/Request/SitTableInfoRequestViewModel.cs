namespace Model.Request
{
    /// <summary>
    /// 获取席位信息
    /// </summary>
    public class SitTableInfoRequestViewModel 
    {
        /// <summary>
        /// 管理员Id
        /// </summary>
        public int SitTableId { get; set; }
    }
}
