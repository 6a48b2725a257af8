/*
 * Entity for one log entry on a Submission, with a system time, an integer action code and a
 * required modifier name.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class EvaluationRecord
{
    public Guid EvaluationRecordId { get; set; }
    public Guid SubmissionId { get; set; }
    public DateTime SystemLogTime { get; set; }
    /// <summary>
    /// The meaning of this action code is not defined here.
    /// </summary>
    public int ActionId { get; set; }
    public string Modifier { get; set; } = null!;
    public string? Remark { get; set; }

    public virtual Submission Submission { get; set; } = null!;
}
