/*
 * One seat row for listing. It holds the seat number, company id and memo, the bound devices as
 * one string plus their count, a BindingSittableCount, the user, a Year string, the active period
 * from StartTime to EndTime, an IsActive int and the add time.
 */
using System;

namespace Model.Response
{
    public class SitTableResponseViewModel
    {
        public int Id { get; set; }

        public string SitTableNum { get; set; }

        public int CompanyId { get; set; }

        public string Memo { get; set; }

        public string BindingDevices { get; set; }

        public int BindingDevicesCount { get; set; }

        public int BindingSittableCount { get; set; }

        public string UserName { get; set; }

        public string Year { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int IsActive { get; set; }

        public DateTime AddTime { get; set; }
    }
}
