/*
 * Entity for the evaluation settings of a Submission. It holds check flags, a required
 * pre-submission date and an optional other name, and owns the related SubmissionData rows.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class EvaluationCriteria
{
    public Guid EvaluationCriteriaId { get; set; }
    public Guid SubmissionId { get; set; }
    public bool IsSamplingTest { get; set; }
    public bool IsDailyReport { get; set; }
    public DateOnly PreSubmissionDate { get; set; }
    public bool IsSiteInspection { get; set; }
    public string? OtherName { get; set; }

    public virtual Submission Submission { get; set; } = null!;

    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public virtual ICollection<SubmissionData> SubmissionData { get; set; } = [];
}
