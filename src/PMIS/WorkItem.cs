/*
 * Entity for one item of a project's work breakdown, holding schedule days, cost, price and
 * optional quantity pricing. It derives from FileBase, whose Id and ParentId arrange items into a
 * tree that RecursionService.GetRecursion can build, with Layer and Sort for depth and order.
 * Submissions and valuation lines reach it through join rows.
 */
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    public class WorkItem : FileBase
    {
        public System.Guid ProjectId { get; set; }

        public int Layer { get; set; }

        public int Sort { get; set; }

        public bool IsAnalyze { get; set; }

        public string ItemName { get; set; } = null!;

        /// <summary>
        /// WorkTotalDay, StartDay and EndDay are three stored integers; nothing here derives one
        /// from the others.
        /// </summary>
        public int WorkTotalDay { get; set; }

        public int StartDay { get; set; }

        public int EndDay { get; set; }

        public double Cost { get; set; }

        public double Price { get; set; }

        public string? RefItemCode { get; set; }

        /// <summary>
        /// Amount, UnitPrice and TotalPrice are nullable and stored separately, so a TotalPrice
        /// value is not checked against Amount times UnitPrice.
        /// </summary>
        public double? Amount { get; set; }

        public string? Unit { get; set; }

        public double? UnitPrice { get; set; }

        public double? TotalPrice { get; set; }

        public virtual Project Project { get; set; } = null!;

        public virtual ICollection<ConstructionOverview> ConstructionOverview { get; set; } = new List<ConstructionOverview>();

        public virtual ICollection<GovernmentProgress> GovernmentProgress { get; set; } = new List<GovernmentProgress>();

        public virtual ICollection<SubmissionWorkItem> SubmissionWorkItem { get; set; } = new List<SubmissionWorkItem>();

        public virtual ICollection<ValuationItem> ValuationItem { get; set; } = new List<ValuationItem>();
    }
}
