/*
 * Join entity giving one ProjectRole a set of action flags on one Page; the six booleans carry the
 * same names as Page's flags and are stored once for each role and page pair.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class ProjectPermission
    {
        public System.Guid ProjectPermissionId { get; set; }

        public System.Guid ProjectRoleId { get; set; }

        public int PageId { get; set; }

        public bool IsBrowse { get; set; }

        public bool IsCreate { get; set; }

        public bool IsEdit { get; set; }

        public bool IsDelete { get; set; }

        public bool IsImport { get; set; }

        public bool IsExport { get; set; }

        public virtual Page Page { get; set; } = null!;

        public virtual ProjectRole ProjectRole { get; set; } = null!;
    }
}
