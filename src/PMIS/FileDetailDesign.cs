using System.Security.Authentication.ExtendedProtection;
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 檔案-細部設計報告書
    /// </summary>
    public partial class FileDetailDesign : FileBase
    {
        /// <summary>
        /// The detail design report file uses the same fields as the basic design file. ProjectId
        /// is required, while ModifyId and Modify may be null when no modifier is recorded.
        /// </summary>
        public int FileTypeId { get; set; }

        /// <summary>
        /// 工程id
        /// </summary>
        public Guid ProjectId { get; set; }

        /// <summary>
        /// 是否只讀
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Name is optional. FileLength is stored as a double.
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// 版本號
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// 檔案長度
        /// </summary>
        public double FileLength { get; set; }

        /// <summary>
        /// 工程
        /// </summary>
        public virtual Project Project { get; set; }
        /// <summary>
        /// 修改者ID
        /// </summary>
        public string? ModifyId { get; set; }
        /// <summary>
        /// 修改者
        /// </summary>
        public string? Modify { get; set; }
        /// <summary>
        /// 最後更新時間
        /// </summary>
        public DateTime UpdateTime { get; set; }
    }
}
