/*
 * Entity for one line of a project's tender budget, arranged as a tree by the nullable ParentId,
 * with Layer and Sort for depth and order. Each line stores amount, unit price, total price,
 * optional carbon and an integer ItemType.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class TenderBudget
    {
        public System.Guid TenderBudgetId { get; set; }

        public System.Guid ProjectId { get; set; }

        public System.Guid? ParentId { get; set; }

        public int Layer { get; set; }

        public int Sort { get; set; }

        public string? ItemName { get; set; }

        public string? UnitName { get; set; }

        public bool IsAnalyze { get; set; }

        public double Amount { get; set; }

        public double UnitPrice { get; set; }

        public string? UnitPriceFormat { get; set; }

        /// <summary>
        /// TotalPrice is stored, not computed from Amount and UnitPrice, so it is not updated when
        /// either of them changes.
        /// </summary>
        public double TotalPrice { get; set; }

        public double? Carbon { get; set; }

        public string? RefItemCode { get; set; }

        public int ItemType { get; set; }

        public bool TotalItems { get; set; }

        public string? ModifyId { get; set; }

        public string? Modifier { get; set; }

        public System.DateTime UpdateTime { get; set; }

        public System.Guid? DataSourceName { get; set; }

        public virtual Project Project { get; set; } = null!;
    }
}
