/*
 * Join entity with its own Id mapping one BasicWorkItem to one AnalysisWorkItem, with a Quantity
 * for that pairing.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class WorkItemMap
    {
        public System.Guid Id { get; set; }

        public System.Guid BasicWorkItemId { get; set; }

        public System.Guid AnalysisWorkItemId { get; set; }

        public double Quantity { get; set; }

        public virtual AnalysisWorkItem AnalysisWorkItem { get; set; } = null!;

        public virtual BasicWorkItem BasicWorkItem { get; set; } = null!;
    }
}
