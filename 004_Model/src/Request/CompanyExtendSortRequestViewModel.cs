/*
 * New sort positions for custom fields. Each CompanyExtendSort pairs a field Id with its Sort
 * value, for example Id 5 at Sort 1 and Id 3 at Sort 2.
 */
using System.Collections.Generic;

namespace Model.Request
{
    public class CompanyExtendSortRequestViewModel : RequestViewModelBase
    {
        public List<CompanyExtendSort> CompanyExtendSortList { get; set; }
    }

    public class CompanyExtendSort
    {
        public int Id { get; set; }

        public int Sort { get; set; }
    }
}
