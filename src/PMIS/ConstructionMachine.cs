/*
 * Entity for a daily count of one machine type, recorded under a ConstructionLog.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class ConstructionMachine
{
    public Guid ConstructionMachineId { get; set; }
    public Guid ConstructionLogId { get; set; }
    public DateOnly ReportDate { get; set; }
    public Guid MachineTypeId { get; set; }
    public int Count { get; set; }

    public virtual ConstructionLog ConstructionLog { get; set; } = null!;
    public virtual MachineType MachineType { get; set; } = null!;
}
