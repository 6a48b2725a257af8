/*
 * Entity for a material submission within a project, checked against one QualityStandard, with
 * material name and type, amount, unit, an integer status code and last-editor fields.
 * Construction material, contractor application and evaluation criteria, record and result rows
 * hang off it, and SubmissionWorkItem links it to WorkItem rows.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class Submission
    {
        public System.Guid SubmissionId { get; set; }

        /// <summary>
        /// ProjectId is stored apart from the QualityStandard's own ProjectId, so nothing in the
        /// model itself ties the two values together.
        /// </summary>
        public System.Guid ProjectId { get; set; }

        public System.Guid QualityStandardId { get; set; }

        public int Status { get; set; }

        public string? MaterialName { get; set; }

        public string? MaterialTypeName { get; set; }

        public double Amount { get; set; }

        public string? Unit { get; set; }

        public string ModifyId { get; set; } = null!;

        public string Modifier { get; set; } = null!;

        public DateTime UpdateTime { get; set; }

        public virtual Project Project { get; set; } = null!;

        public virtual QualityStandard QualityStandard { get; set; } = null!;

        public virtual ICollection<ConstructionMaterial> ConstructionMaterial { get; set; } = new List<ConstructionMaterial>();

        public virtual ICollection<ContractorApplication> ContractorApplication { get; set; } = new List<ContractorApplication>();

        public virtual ICollection<EvaluationCriteria> EvaluationCriteria { get; set; } = new List<EvaluationCriteria>();

        public virtual ICollection<EvaluationRecord> EvaluationRecord { get; set; } = new List<EvaluationRecord>();

        public virtual ICollection<EvaluationResult> EvaluationResult { get; set; } = new List<EvaluationResult>();

        /// <summary>
        /// SubmissionWorkItem is a join entity, so a submission can list many work items and a work
        /// item can belong to many submissions.
        /// </summary>
        public virtual ICollection<SubmissionWorkItem> SubmissionWorkItem { get; set; } = new List<SubmissionWorkItem>();
    }
}
