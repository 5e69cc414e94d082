namespace Model.Request
{
    /// <summary>
    /// 修改管理席位备注
    /// </summary>
    public class UpdateSitTableMemoRequestViewModel
    {
        /// <summary>
        /// 管理员Id
        /// </summary>
        public int SitTableId { get; set; }

        /// <summary>
        /// 设备别名
        /// </summary>
        public string Memo { get; set; }
    }
}
