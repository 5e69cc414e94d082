/*
 * Describes an export request: columns to write, filter and sort lists, and selected records.
 * ExportColumn supplies each column's caption, source property name and width.
 */
using System.Collections.Generic;

namespace Common
{
    public class DataExport
    {
        public List<ExportColumn> ExportColumns { get; set; }
        public List<DataFilter> ExportFilters { get; set; }
        public List<DataSort> ExportSorters { get; set; }
        public string SelectedRecords { get; set; }

        public class ExportColumn
        {
            public string text { get; set; }
            public string dataIndex { get; set; }
            public int width { get; set; }
        }
    }
}
