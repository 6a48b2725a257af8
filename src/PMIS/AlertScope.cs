/*
 * Entity for one threshold row of an Alert, pairing a numeric value with its unit string through
 * AlertId.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class AlertScope
{
    public Guid AlertScopeId { get; set; }
    public Guid AlertId { get; set; }
    public string AlertTitle { get; set; } = null!;
    public double ScopeValue { get; set; }
    public string ScopeUnit { get; set; } = null!;
    /// <summary>
    /// The meaning of this integer code is not defined here.
    /// </summary>
    public int CalucateType { get; set; }

    public virtual Alert Alert { get; set; } = null!;
}
