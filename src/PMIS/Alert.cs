/*
 * Entity for an alert on a project indicator, with a switch and modifier data; its threshold rows
 * are held in AlertScope.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class Alert
{
    public Guid AlertId { get; set; }
    public Guid ProjectId { get; set; }
    public string Indicator { get; set; } = null!;
    public bool IsEnabled { get; set; }
    /// <summary>
    /// ModifyId may be null, but the Modify name is required.
    /// </summary>
    public string? ModifyId { get; set; }

    public string Modify { get; set; } = null!;
    public DateTime UpdateTime { get; set; }

    public virtual Project Project { get; set; } = null!;
    public virtual ICollection<AlertScope> AlertScope { get; set; } = [];
}
