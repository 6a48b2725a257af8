namespace ZentaTia.PELLERIX.BESG;

/// <summary>
/// System type grouping Carbon rows.
/// </summary>
public class SystemType
{
    public Guid SystemTypeId { get; set; }
    public int Sort { get; set; }
    public string SystemTypeName { get; set; }

    public virtual ICollection<Carbon> Carbon { get; set; } = new List<Carbon>();
}
