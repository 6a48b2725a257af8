/*
 * Entity for material entered on a log day, tied both to a ConstructionLog and to the Submission
 * it draws from.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ConstructionMaterial
{
    public Guid ConstructionMaterialId { get; set; }
    public Guid ConstructionLogId { get; set; }
    public DateOnly ReportDate { get; set; }

    /// <summary>
    /// Required key to the Submission of this material.
    /// </summary>
    public Guid SubmissionId { get; set; }

    public bool IsMaterialReturned { get; set; }
    /// <summary>
    /// Quantity is a double, so fractional amounts are allowed.
    /// </summary>
    public double EntryQuantity { get; set; }

    public string? Remark { get; set; }

    public virtual ConstructionLog ConstructionLog { get; set; } = null!;

    public virtual Submission Submission { get; set; } = null!;
}
