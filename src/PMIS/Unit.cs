/*
 * Lookup entity for a unit name, with an integer Sort for ordering.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class Unit
    {
        public System.Guid UnitId { get; set; }

        public int Sort { get; set; }

        public string Name { get; set; } = null!;
    }
}
