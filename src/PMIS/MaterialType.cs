/*
 * Entity keyed by a Guid, with a Sort that defaults to zero and a Name; its AnalysisWorkItem and
 * BasicWorkItem collections start as empty lists, so a new instance has no null collection.
 */
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS
{
    //材料大类
    public class MaterialType
    {
        public Guid MaterialTypeId { get; set; }
        public int Sort { get; set; } = 0;
        public string Name { get; set; }
        public virtual ICollection<AnalysisWorkItem> AnalysisWorkItem { get; set; } = new List<AnalysisWorkItem>();

        public virtual ICollection<BasicWorkItem> BasicWorkItem { get; set; } = new List<BasicWorkItem>();
    }
}
