/*
 * One work item with a single carbon figure. It is tied by five required Guid foreign keys to
 * CarbonDataSource, Category, Group, Unit and WorkDataSource, whose collections list the items
 * that use them.
 */
namespace ZentaTia.PELLERIX.BESG;

public class ConstructionItem
{
    public Guid ConstructionItemId { get; set; }
    public string RefItemCode { get; set; }
    public Guid CategoryId { get; set; }
    public Guid GroupId { get; set; }
    public string WorkName { get; set; }
    public Guid UnitId { get; set; }
    public string CarbonName { get; set; }
    public double Carbon { get; set; }
    public Guid CarbonDataSourceId { get; set; }
    public Guid WorkDataSourceId { get; set; }
    public virtual CarbonDataSource CarbonDataSource { get; set; }
    public virtual Category Category { get; set; }
    public virtual Group Group { get; set; }
    public virtual Unit Unit { get; set; }
    public virtual WorkDataSource WorkDataSource { get; set; }
}
