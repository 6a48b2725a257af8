/*
 * Lookup referenced by ConstructionItem rows through CarbonDataSourceId; the caller must assign
 * its key before insert.
 */
namespace ZentaTia.PELLERIX.BESG;

public class CarbonDataSource
{
    public Guid CarbonDataSourceId { get; set; }
	public int Sort { get; set; }
	public string Name { get; set; }
	public virtual ICollection<ConstructionItem> ConstructionItem { get; set; } = new List<ConstructionItem>();
}
