using System.Security.Authentication.ExtendedProtection;
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 檔案-基本設計報告書
    /// </summary>
    public partial class FileBasicDesign : FileBase
    {
        /// <summary>
        /// Only FileTypeId, ProjectId, ReadOnly, Name, Version and FileLength are declared here;
        /// the rest comes from FileBase. ProjectId is non-nullable, so every basic design file must
        /// point to an existing Project. Version is a plain int with no uniqueness rule shown here.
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
        /// Name may be null. FileLength is a double, so sizes are not limited to integer byte
        /// counts.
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
