/*
 * Entity for a daily headcount of one human resource type, recorded under a ConstructionLog.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ConstructionLabor
{
    public Guid ConstructionLaborId { get; set; }
    public Guid ConstructionLogId { get; set; }
    /// <summary>
    /// Holds a report date of its own next to the parent log's date.
    /// </summary>
    public DateOnly ReportDate { get; set; }
    public Guid HumanResourceTypeId { get; set; }
    public int Count { get; set; }

    public virtual ConstructionLog ConstructionLog { get; set; } = null!;
    public virtual HumanResourceType HumanResourceType { get; set; } = null!;
}
