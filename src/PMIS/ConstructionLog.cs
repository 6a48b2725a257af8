/*
 * Entity for one daily construction log of a project. It holds progress figures, weather and
 * day-type codes, safety check flags and free-text notes. Labor, machine, material and
 * work-quantity rows hang off it by ConstructionLogId.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class ConstructionLog
{
    public Guid ConstructionLogId { get; set; }
    public Guid ProjectId { get; set; }
    public string DocumentNumber { get; set; } = null!;
    public DateOnly ReportDate { get; set; }
    /// <summary>
    /// Planned and actual progress are separate doubles, so the two can be compared for the same
    /// report date.
    /// </summary>
    public double PlannedProgress { get; set; }
    public double ActualProgress { get; set; }
    /// <summary>
    /// These weather and day codes are integers whose meanings are not defined here.
    /// </summary>
    public int MorningWeather { get; set; }
    public int AfternoonWeather { get; set; }
    public int ConstructionDayType { get; set; }
    public bool IsProfessionalEngineer { get; set; }
    public bool IsPreworkTraining { get; set; }
    public bool IsLaborInsurance { get; set; }
    /// <summary>
    /// The count is nullable, separate from the IsLaborInsurance flag.
    /// </summary>
    public int? InsuranceCount { get; set; }
    public bool IsInspectPPE { get; set; }
    public bool IsSpecialInspection { get; set; }
    public bool IsSafetyInspection { get; set; }
    public string? OtherItem { get; set; }
    public string? SamplingTestRecord { get; set; }
    public string? ContractorNotice { get; set; }
    public string? ImportantRecord { get; set; }
    public bool IsSupervised { get; set; }
    /// <summary>
    /// The modifier id and name are both optional, while UpdateTime is always set.
    /// </summary>
    public string? ModifyId { get; set; }
    public string? Modifier { get; set; }
    public DateTime UpdateTime { get; set; }

    public virtual Project Project { get; set; } = null!;
    /// <summary>
    /// Each child collection starts empty, so a new log can take children without a null check.
    /// </summary>
    public virtual ICollection<ConstructionLabor> ConstructionLabor { get; set; } = [];
    public virtual ICollection<ConstructionMachine> ConstructionMachine { get; set; } = [];
    public virtual ICollection<ConstructionMaterial> ConstructionMaterial { get; set; } = [];
    public virtual ICollection<ConstructionOverview> ConstructionOverview { get; set; } = [];
}
