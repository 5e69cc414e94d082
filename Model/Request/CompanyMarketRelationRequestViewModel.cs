/*
 * Request holding a single MakId value on top of the shared request base.
 */
using System.Collections.Generic;

namespace Model.Request
{

    /// <summary>
    /// 公司营销组关联公司
    /// </summary>
    public class CompanyMarketRelationRequestViewModel : RequestViewModelBase
    {
        public int MakId { get; set; }
    }
}
