/*
 * Lookup referenced by ConstructionItem through CategoryId; the database generates its key when it
 * is not set.
 */
namespace ZentaTia.PELLERIX.BESG;

public class Category
{
    public Guid CategoryId { get; set; }
	public int Sort { get; set; }
	public string Name { get; set; }
	public virtual ICollection<ConstructionItem> ConstructionItem { get; set; } = new List<ConstructionItem>();
}
