/*
 * Entity for a project's contact details. It covers the authority name, then the design,
 * construction, construction-work, supervising and contractor parties, most with a name, phone and
 * email. Every field is an optional string, and this class applies no format checks.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ContactInfo
{
    public Guid ContactInfoId { get; set; }
    public Guid ProjectId { get; set; }
    public string? AuthorityName { get; set; }
    public string? DesignContactName { get; set; }
    public string? DesignContactPhone { get; set; }
    public string? DesignContactEmail { get; set; }
    public string? ConstructionContactName { get; set; }
    public string? ConstructionContactPhone { get; set; }
    public string? ConstructionContactEmail { get; set; }
    public string? DesignUnit { get; set; }
    public string? Designer { get; set; }
    public string? ConstructionWorkUnit { get; set; }
    public string? ConstructionWorkManager { get; set; }
    public string? ConstructionWorkContactName { get; set; }
    public string? ConstructionWorkContactPhone { get; set; }
    public string? ConstructionWorkContactEmail { get; set; }
    public string? SupervisingUnit { get; set; }
    public string? SupervisingManager { get; set; }
    public string? SupervisingContactName { get; set; }
    public string? SupervisingContactPhone { get; set; }
    public string? SupervisingContactEmail { get; set; }
    public string? ContractorUnit { get; set; }
    public string? ContractorManager { get; set; }
    public string? ContractorContactName { get; set; }
    public string? ContractorContactPhone { get; set; }
    public string? ContractorContactEmail { get; set; }
    /// <summary>
    /// ProjectId ties the contacts to their project.
    /// </summary>
    public virtual Project Project { get; set; } = null!;
}
