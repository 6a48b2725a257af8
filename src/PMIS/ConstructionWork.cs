/*
 * Entity for the contract and site details of a construction work under a Project. It holds bid,
 * schedule, location and description fields, most of them optional.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ConstructionWork
{
    public Guid ConstructionWorkId { get; set; }
    public Guid ProjectId { get; set; }
    public int? WinningYear { get; set; }
    public string ContractNo { get; set; } = null!;
    public string ConstructionWorkCode { get; set; } = null!;
    public string? ContractAliasNo { get; set; }
    public string ConstructionWorkName { get; set; } = null!;
    public string? ConstructionWorkEnglishName { get; set; }
    public string? CaseName { get; set; }
    public string? Supervision { get; set; }
    public string? ProcurementCategory { get; set; }
    public string? DayReportType { get; set; }
    public string? WorkUnit { get; set; }
    /// <summary>
    /// The winning bid amount is a nullable long, so large whole amounts fit.
    /// </summary>
    public long? WinningBidAmount { get; set; }
    public double? TotalCarbonEmission { get; set; }
    public string? Explain { get; set; }
    /// <summary>
    /// Every schedule field is optional; the completion date is stored as given and is not derived
    /// from the start date or the day counts.
    /// </summary>
    public DateOnly? BidAwardDate { get; set; }
    public DateOnly? ConstructionStartDate { get; set; }
    public int? ConstructionDays { get; set; }
    public DateOnly? EstimatedCompletionDate { get; set; }
    public int? ExtensionDays { get; set; }
    /// <summary>
    /// AreaId is optional, and Area is null when it is unset.
    /// </summary>
    public int? AreaId { get; set; }
    public string? Address { get; set; }
    /// <summary>
    /// Optional coordinate pair stored as doubles.
    /// </summary>
    public double? TWD97_X { get; set; }
    public double? TWD97_Y { get; set; }
    public string? Overview { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// Required flag with no default set here.
    /// </summary>
    public bool IsEdit { get; set; }

    public virtual Area Area { get; set; } = null!;

    public virtual Project Project { get; set; } = null!;
}
