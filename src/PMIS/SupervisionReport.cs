/*
 * Entity for one supervision report of a project, identified by a document number and report date,
 * holding planned and actual progress, optional free-text items for supervision, inspection, OSH
 * supervision and other matters, a pre-check flag and last-editor fields.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class SupervisionReport
    {
        public System.Guid SupervisionReportId { get; set; }

        public System.Guid ProjectId { get; set; }

        public string DocumentNumber { get; set; } = null!;

        public System.DateOnly ReportDate { get; set; }

        public double PlannedProgress { get; set; }

        public double ActualProgress { get; set; }

        public string? SupervisionItem { get; set; }

        public string? InspectionItem { get; set; }

        public bool IsPreCheckCompleted { get; set; }

        public string? OSHSupervisionItem { get; set; }

        public string? OtherItem { get; set; }

        /// <summary>
        /// IsValuated is only a stored flag; no foreign key ties the report to a ValuationPayment.
        /// </summary>
        public bool IsValuated { get; set; }

        public string ModifyId { get; set; } = null!;

        public string Modifier { get; set; } = null!;

        public DateTime UpdateTime { get; set; }

        public virtual Project Project { get; set; } = null!;
    }
}
