/*
 * Entity for one quality inspection item of a project: item name, inspection standard text, and
 * optional timing, method, frequency, non-conformance handling, management record and remark.
 * Submissions refer to the standard they are checked against through QualityStandardId.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class QualityStandard
    {
        public System.Guid QualityStandardId { get; set; }

        public System.Guid ProjectId { get; set; }

        /// <summary>
        /// Category is an integer code whose values are not defined in this model.
        /// </summary>
        public int Category { get; set; }

        public string ItemName { get; set; } = null!;

        public string InspectionStandard { get; set; } = null!;

        public string? InspectionTiming { get; set; }

        public string? InspectionMethod { get; set; }

        public string? InspectionFrequency { get; set; }

        public string? NonConformanceHandling { get; set; }

        public string? ManagementRecord { get; set; }

        public string? Remark { get; set; }

        public System.DateTime UpdateTime { get; set; }

        public string ModifyId { get; set; } = null!;

        /// <summary>
        /// The editor's name is stored in Modify here, where most entities in this model use
        /// Modifier.
        /// </summary>
        public string Modify { get; set; } = null!;

        public virtual Project Project { get; set; } = null!;

        public virtual ICollection<Submission> Submission { get; set; } = new List<Submission>();
    }
}
