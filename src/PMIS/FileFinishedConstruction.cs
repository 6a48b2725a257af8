using System.Security.Authentication.ExtendedProtection;
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 檔案-完工後營運計畫書
    /// </summary>
    public partial class FileFinishedConstruction : FileBase
    {
        /// <summary>
        /// The post-completion operation plan file. It mirrors the other report file entities and
        /// is linked to exactly one Project through the non-nullable ProjectId. Its modifier fields
        /// may be null.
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
        /// Name may be null. Version carries no uniqueness constraint in this class.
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
