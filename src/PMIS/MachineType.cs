/*
 * Lookup entity naming a kind of construction machine, with the ConstructionMachine rows that
 * refer to it.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class MachineType
    {
        public System.Guid MachineTypeId { get; set; }

        public string Name { get; set; } = null!;

        public virtual ICollection<ConstructionMachine> ConstructionMachine { get; set; } = new List<ConstructionMachine>();
    }
}
