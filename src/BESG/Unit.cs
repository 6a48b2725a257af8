namespace ZentaTia.PELLERIX.BESG;

/// <summary>
/// Unit of measure a carbon figure is expressed per.
/// </summary>
public class Unit
{
    public Guid UnitId { get; set; }
	public int Sort { get; set; }
	public string Name { get; set; }
	public virtual ICollection<ConstructionItem> ConstructionItem { get; set; } = new List<ConstructionItem>();
}
