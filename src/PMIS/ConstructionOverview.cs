/*
 * Entity for the quantity of one work item on a log day, holding both the contractor's and the
 * supervision's figures.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ConstructionOverview
{
    public Guid ConstructionOverviewId { get; set; }
    public Guid ConstructionLogId { get; set; }
    public DateOnly ReportDate { get; set; }
    public Guid WorkItemId { get; set; }
    /// <summary>
    /// The two quantities are kept apart, so contractor and supervision amounts can differ.
    /// </summary>
    public double ContractorQuantity { get; set; }
    public double SupervisionQuantity { get; set; }
    /// <summary>
    /// Remark is required here, unlike the optional remarks on sibling entities.
    /// </summary>
    public string Remark { get; set; } = null!;

    public virtual ConstructionLog ConstructionLog { get; set; } = null!;
    public virtual WorkItem WorkItem { get; set; } = null!;
}
