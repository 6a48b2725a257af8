/*
 * Entity for a basic work item holding total price and carbon values. It stores MaterialTypeId,
 * UnitId and WorkDataSourceId as plain ids with no navigation, and links to other rows only
 * through WorkItemMap.
 */
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class BasicWorkItem
{
    public Guid BasicWorkItemId { get; set; }
    public string? RefItemCode { get; set; }
    public string ItemName { get; set; } = null!;
    public string? Unit { get; set; }
    /// <summary>
    /// Totals are nullable, so an unset total stays distinct from zero.
    /// </summary>
    public double? TotalPrice { get; set; }
    public double? TotalCarbon { get; set; }
    public Guid? MaterialTypeId { get; set; }
    public string? WorkNameEN { get; set; }
    public Guid? UnitId { get; set; }
    public string? Specification { get; set; }
    public string? ExternalCode { get; set; }
    public string? Remark { get; set; }
    public string? ItemCategory { get; set; }
    public string? Alias { get; set; }
    public string? CommonName { get; set; }
    public Guid? WorkDataSourceId { get; set; }

    public virtual ICollection<WorkItemMap> WorkItemMap { get; set; } = [];
}
