/*
 * Entity for one line of a valuation payment: the quantity and price valued for one WorkItem,
 * linked to its ValuationPayment.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class ValuationItem
    {
        public System.Guid ValuationItemId { get; set; }

        public System.Guid ValuationPaymentId { get; set; }

        public System.Guid WorkItemId { get; set; }

        public double ValuationQuantity { get; set; }

        public double ValuationPrice { get; set; }

        public virtual ValuationPayment ValuationPayment { get; set; } = null!;

        public virtual WorkItem WorkItem { get; set; } = null!;
    }
}
