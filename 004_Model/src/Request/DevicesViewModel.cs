using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Changes the memo of the device with the given Id.
    /// </summary>
    public class DevicesRequestViewModel:RequestViewModelBase
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 设备备注
        /// </summary>
        public string DeviceMemo { get; set; }
    }
    /// <summary>
    /// Binds the device Id to table SitTableId.
    /// </summary>
    public class DevicesToSitTableRequestViewModel : DevicesRequestViewModel
    {
        /// <summary>
        /// 台桌编号ID
        /// </summary>
        public int SitTableId { get; set; }
    }
    /// <summary>
    /// A paged device list; SortType is -1 for descending and 1 for ascending.
    /// </summary>
    public class DeviceslistRequestViewModel : PageRequestViewModel
    {
        /// <summary>
        /// 排序方式  -1倒序 1正序
        /// </summary>
        public int SortType { get; set; }

    }
    /// <summary>
    /// Unbinds the device from its table.
    /// </summary>
    public class DevicesUntieSitTableRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public int Id { get; set; }
    }

    /// <summary>
    /// 设备生成二维码实体
    /// </summary>
    public class DevicesListRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 设备集合
        /// </summary>
        public List<string> DevicesList { get; set; }
    }
}
