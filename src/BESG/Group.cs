/*
 * Lookup referenced by ConstructionItem through GroupId; it is separate from the Group entity of
 * the PMIS auth context.
 */
namespace ZentaTia.PELLERIX.BESG;

public class Group
{
    public Guid GroupId { get; set; }
    public int Sort { get; set; }
	public string Name { get; set; }
	public virtual ICollection<ConstructionItem> ConstructionItem { get; set; } = new List<ConstructionItem>();
}
