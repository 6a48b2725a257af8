/*
 * Entity for an application page and its six action flags (browse, create, edit, delete, import
 * and export), keyed by an integer PageId that ProjectPermission rows refer to.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class Page
    {
        public int PageId { get; set; }

        public string? PageName { get; set; }

        public string? PageGroupName { get; set; }

        public bool IsBrowse { get; set; }

        public bool IsCreate { get; set; }

        public bool IsEdit { get; set; }

        public bool IsDelete { get; set; }

        public bool IsImport { get; set; }

        public bool IsExport { get; set; }

        public virtual ICollection<ProjectPermission> ProjectPermission { get; set; } = new List<ProjectPermission>();
    }
}
