/*
 * Plain entity for a carbon total row, mapped in the BESG context by EF Core conventions;
 * CategoryId, SystemTypeId and UnitId pair with the same-named navigations as foreign keys.
 */
namespace ZentaTia.PELLERIX.BESG;

/// <summary>
/// Carbon record of a work item, grouped by SystemType.
/// </summary>
public class Carbon
{
    public Guid CarbonId { get; set; }
    public Guid SystemTypeId { get; set; }
    public Guid CategoryId { get; set; }
    public string CarbonName { get; set; }
    public Guid UnitId { get; set; }
    public double TotalCarbon { get; set; }
    public DateTime UpdateTime { get; set; }
    public string Note { get; set; }

    public virtual Category Category { get; set; }
    public virtual SystemType SystemType { get; set; }
    public virtual Unit Unit { get; set; }
}
