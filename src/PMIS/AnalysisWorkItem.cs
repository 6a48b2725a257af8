/*
 * Entity for an analysis work item with price, carbon and descriptive fields. Each optional Guid
 * column has a matching optional navigation, and WorkItemMap links the item to mapping rows.
 */
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class AnalysisWorkItem
{
    public Guid AnalysisWorkItemId { get; set; }
    public string? RefItemCode { get; set; }
    public string ItemName { get; set; } = null!;
    public string? Unit { get; set; }
    /// <summary>
    /// Price and carbon are nullable, so a missing value stays distinct from zero.
    /// </summary>
    public double? UnitPrice { get; set; }
    public double? Carbon { get; set; }
    public Guid? CategoryId { get; set; }
    public Guid? MaterialTypeId { get; set; }
    public string? ItemNameEN { get; set; }
    public Guid? UnitId { get; set; }
    public string? CarbonName { get; set; }
    public string? Specification { get; set; }
    public string? ExternalCode { get; set; }
    public string? Remark { get; set; }
    public string? ItemCategory { get; set; }
    public string? Alias { get; set; }
    public string? CommonName { get; set; }
    public Guid? CarbonDataSourceId { get; set; }
    public Guid? WorkDataSourceId { get; set; }

    /// <summary>
    /// Starts as an empty collection, so code can add mappings without a null check.
    /// </summary>
    public virtual ICollection<WorkItemMap> WorkItemMap { get; set; } = [];

    /// <summary>
    /// These navigations are null whenever the matching foreign key id is null.
    /// </summary>
    public virtual CarbonDataSource? CarbonDataSource { get; set; }
    public virtual WorkDataSource? WorkDataSource { get; set; }
    public virtual Category? Category { get; set; }
    /// <summary>
    /// The Unit row of UnitId; the string column Unit keeps its own name.
    /// </summary>
    public virtual Unit? UnitNavigation { get; set; }
    public virtual MaterialType? MaterialType { get; set; }
}
