/*
 * Holds paging and filter settings for API queries: page number, page size, optional creation and
 * update date filters, a database name and a nullable trash-sync flag.
 */
using System;

namespace PowerScan.Api
{
    public class PaginationFilter
    {

        public int pageNumber { get; set; }
        public int pageSize { get; set; }
        public DateTime? createAtFilter { get; set; }
        public DateTime? updateAtFilter { get; set; }
        public String dbName { get; set; }
        public Boolean? trashSync { get; set; }
        public PaginationFilter()
        {
            this.pageNumber = 1;
            this.pageSize = 100000;
            this.createAtFilter = null;
            this.updateAtFilter = null;
            this.dbName = null;
        }
        /// <summary>
        /// Clamps the inputs, so (0, 250000) becomes page 1 with size 100000; the date filters,
        /// dbName and trashSync keep their null defaults.
        /// </summary>
        public PaginationFilter(int pageNumber, int pageSize)
        {
            this.pageNumber = pageNumber < 1 ? 1 : pageNumber;
            this.pageSize = pageSize > 100000 ? 100000 : pageSize;
        }
    }
}
