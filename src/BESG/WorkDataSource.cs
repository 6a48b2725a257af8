namespace ZentaTia.PELLERIX.BESG;

/// <summary>
/// Source of the work item definition, separate from the carbon data source.
/// </summary>
public class WorkDataSource
{
    public Guid WorkDataSourceId { get; set; }
	public int Sort { get; set; }
	public string Name { get; set; }
	public virtual ICollection<ConstructionItem> ConstructionItem { get; set; } = new List<ConstructionItem>();
}
