/*
 * Entity for a city keyed by int, with its Area rows.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class City
{
    public int CityId { get; set; }
    public string CityName { get; set; } = null!;
    public virtual ICollection<Area> Area { get; set; } = [];
}
