/*
 * Entity for one valuation and payment of a project on a given date, holding contract, accumulated
 * and valuated amounts, deduction, price adjustment, retention rate, an integer status and
 * last-editor fields. Its per-work-item lines are ValuationItem rows.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class ValuationPayment
    {
        public System.Guid ValuationPaymentId { get; set; }

        public System.Guid ProjectId { get; set; }

        public System.DateOnly ValuationDate { get; set; }

        public int Status { get; set; }

        public double ContractAmount { get; set; }

        public double AccumulatedAmount { get; set; }

        public double ValuatedAmount { get; set; }

        public double Deduction { get; set; }

        public double PriceAdjustment { get; set; }

        /// <summary>
        /// RetentionRate is a plain double, and the model does not fix whether it holds a fraction
        /// or a percentage.
        /// </summary>
        public double RetentionRate { get; set; }

        public string? Remark { get; set; }

        public string ModifyId { get; set; } = null!;

        public string Modifier { get; set; } = null!;

        public DateTime UpdateTime { get; set; }

        public virtual Project Project { get; set; } = null!;

        public virtual ICollection<ValuationItem> ValuationItem { get; set; } = new List<ValuationItem>();
    }
}
