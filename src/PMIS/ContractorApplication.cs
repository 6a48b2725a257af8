/*
 * Entity for a contractor application filed under a Submission, tracking when it was submitted,
 * any rejection and any resubmission.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ContractorApplication
{
    public Guid ContractorApplicationId { get; set; }
    public Guid SubmissionId { get; set; }
    public string ContractorName { get; set; } = null!;
    public string Applicant { get; set; } = null!;
    /// <summary>
    /// The actual submission date is required, while every later date is optional.
    /// </summary>
    public DateOnly ActualSubmissionDate { get; set; }
    public DateOnly? PreSiteInspectionDate { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// The rejection date and reason, then the resubmission date and remark, stay null unless those
    /// steps happen.
    /// </summary>
    public DateOnly? RejectionDate { get; set; }
    public string? RejectionReason { get; set; }
    public DateOnly? ReSubmissionDate { get; set; }
    public string? ReSubmissionRemark { get; set; }
    /// <summary>
    /// Only a file name is stored, not file content.
    /// </summary>
    public string? FileName { get; set; }

    public virtual Submission Submission { get; set; } = null!;
}
