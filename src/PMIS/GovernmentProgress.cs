using System;

namespace ZentaTia.PELLERIX.PMIS
{
    public partial class GovernmentProgress
    {
        /// <summary>
        /// One row per work item and report date, holding planned and actual progress plus carbon
        /// emission as doubles. IsCustom marks values that were edited by hand. WorkItem is
        /// declared non-null with null!, so it is expected to be loaded.
        /// </summary>
        public Guid GovernmentProgressId { get; set; }

        /// <summary>
        /// 工項id
        /// </summary>
        public Guid WorkItemId { get; set; }

        /// <summary>
        /// 報告日期  
        /// </summary>
        public DateOnly ReportDate { get; set; }

        /// <summary>
        /// 計畫進度
        /// </summary>
        public double PlannedProgress { get; set; }

        /// <summary>
        /// 施工進度
        /// </summary>
        public double ActualProgress { get; set; }

        /// <summary>
        /// 碳排放量
        /// </summary>
        public double CarbonEmission { get; set; }

        /// <summary>
        /// 是否為手動編輯
        /// </summary>
        public bool IsCustom { get; set; }
        /// <summary>
        /// 修改者ID
        /// </summary>
        public string? ModifyId { get; set; }
        /// <summary>
        /// 修改者
        /// </summary>
        public string? Modifier { get; set; }
        /// <summary>
        /// 最後更新時間
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 工項
        /// </summary>
        public virtual WorkItem WorkItem { get; set; } = null!;
    }
}
