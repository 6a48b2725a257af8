using System;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 檢送核准內容資料表
    /// </summary>
    public partial class EvaluationResult
    {   
        /// <summary>
        /// Primary key of the row. Each row belongs to exactly one Submission through the
        /// non-nullable SubmissionId, so it cannot exist without its report. The start-date fields
        /// below are nullable and may stay empty until the supervision unit or the competent
        /// authority has acted.
        /// </summary>
        public Guid EvaluationResultId { get; set; }

        /// <summary>
        /// 審核結果報告書id
        /// </summary>
        public Guid SubmissionId { get; set; }

        /// <summary>
        /// 指示事項是否【符合/不符合】（true/false）
        /// </summary>
        public bool IsCompliant { get; set; }

        /// <summary>
        /// 回復指示事項日期(審核結果報告書中的日期)
        /// </summary>
        public DateOnly ResponseDate { get; set; }

        /// <summary>
        /// 檔名
        /// </summary>
        public string? FileName { get; set; }

        /// <summary>
        /// 監造單位核定開工日
        /// </summary>
        public DateOnly? SupervisionApprovalDate { get; set; }

        /// <summary>
        /// 監造單位核定開工備註
        /// </summary>
        public string? SupervisionApprovalRemark { get; set; }

        /// <summary>
        /// 主管機關備查開工日
        /// </summary>
        public DateOnly? CompetentAuthorityFilingDate { get; set; }

        /// <summary>
        /// 主管機關備查開工備註
        /// </summary>
        public string? CompetentAuthorityFilingRemark { get; set; }
    
        /// <summary>
        /// 審核結果報告書
        /// </summary>
        public virtual Submission Submission { get; set; }
    
    }
}
