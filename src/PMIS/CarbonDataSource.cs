/*
 * Entity keyed by a Guid, with a Sort that defaults to zero and a Name; its AnalysisWorkItem
 * collection starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS
{
    //碳排放数据来源
    public class CarbonDataSource
    {
        public Guid CarbonDataSourceId { get; set; }
        public int Sort { get; set; } = 0;
        public string Name { get; set; }
        public virtual ICollection<AnalysisWorkItem> AnalysisWorkItem { get; set; } = new List<AnalysisWorkItem>();
    }
}
