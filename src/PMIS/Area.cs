/*
 * Entity for a district inside a City, keyed by int, holding its postal code and the construction
 * works located in it.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class Area
{
    public int AreaId { get; set; }
    public int CityId { get; set; }
    public string AreaName { get; set; } = null!;
    public string PostalCode { get; set; } = null!;
    public virtual City City { get; set; } = null!;
    /// <summary>
    /// Filled through ConstructionWork.AreaId, which is optional.
    /// </summary>
    public virtual ICollection<ConstructionWork> ConstructionWork { get; set; } = [];
}
