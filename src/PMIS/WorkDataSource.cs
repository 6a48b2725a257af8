/*
 * Lookup entity for a named work data source, with an integer Sort for ordering.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class WorkDataSource
    {
        public System.Guid WorkDataSourceId { get; set; }

        public int Sort { get; set; }

        public string Name { get; set; } = null!;
    }
}
