using System.Security.Authentication.ExtendedProtection;
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 檔案-施工照片礦
    /// </summary>
    public partial class FileConstructionPhoto : FileBase
    {
        /// <summary>
        /// The same shape as the other report file entities, plus a PhotoInformation collection.
        /// The collection starts as an empty list, so code can add photos before any load without a
        /// null check. The modifier property is named Modifier here, not Modify as in the design
        /// file classes.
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
        /// Name may be null. Version is an int with no range enforced here.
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
        /// 施工照片
        /// </summary>
        public virtual ICollection<PhotoInformation> PhotoInformation { get; set; } = new List<PhotoInformation>();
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
    }
}
