using System.Collections.Generic;

namespace Model.Request
{
    /// <summary>
    /// Ids in MakIdList are strings even though MakId is an int elsewhere.
    /// </summary>
    public class DelCompanyMarketGroupsRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// 营销组Id集合
        /// </summary>
        public List<string> MakIdList { get; set; }

    }

    /// <summary>
    /// 公司营销组关联公司
    /// </summary>
    public class CompanyMarketRelationRequestViewModel : RequestViewModelBase
    {
        /// <summary>
        /// Id of the marketing group.
        /// </summary>
        public int MakId { get; set; }
    }
}
