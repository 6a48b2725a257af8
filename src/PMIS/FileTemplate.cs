/*
 * Report template record with a Guid key, an optional parent reference, two integer type codes, a
 * read-only flag, a name, a version and a file length; it has no navigation properties.
 */
using System.Security.Authentication.ExtendedProtection;

namespace ZentaTia.PELLERIX.PMIS
{
    /// <summary>
    /// 報告書範本
    /// </summary>
    public partial class FileTemplate
    {
        /// <summary>
        /// 主鍵
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Nullable, so a template row may carry no parent reference.
        /// </summary>
        public Guid? ParentId { get; set; }
        public int Type { get; set; }
        public int FileTypeId { get; set; }
        public bool ReadOnly { get; set; }
        public string? Name { get; set; }
        public int Version { get; set; }
        /// <summary>
        /// 檔案長度
        /// </summary>
        public double FileLength { get; set; }
    }
}
