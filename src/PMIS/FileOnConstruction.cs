using System.Security.Authentication.ExtendedProtection;
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 檔案-施工中營運計畫書
    /// </summary>
    public partial class FileOnConstruction : FileBase
    {
        /// <summary>
        /// The during-construction operation plan file. Besides the shared file fields, it owns a
        /// PrivateProgress collection, which starts as an empty list so adding items needs no null
        /// check. ProjectId is required.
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
        /// Name may be null. UpdateTime is non-nullable, so it always holds some value.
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
        /// 私訂進度管理資料
        /// </summary>
        public virtual ICollection<PrivateProgress> PrivateProgress { get; set; } = new List<PrivateProgress>();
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
