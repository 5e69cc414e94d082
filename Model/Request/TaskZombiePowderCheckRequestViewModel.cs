/*
 * Lists the accounts to check, each with its device, account id, nickname and starting friend
 * count.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class TaskZombiePowderCheckRequestViewModel
    {
        /// <summary>
        /// 导入微信、检测数
        /// </summary>
        public List<CheckRequestViewModel> MyWxs { get; set; }
    }
}
