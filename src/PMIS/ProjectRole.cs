/*
 * Entity for a role defined inside one project, with a name, optional remark, disable and delete
 * flags and last-editor fields. Its ProjectPermission rows hold the role's per-page rights, and
 * its ProjectRoleUser rows tie user ids to the role.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class ProjectRole
    {
        public System.Guid ProjectRoleId { get; set; }

        public System.Guid ProjectId { get; set; }

        public string ProjectRoleName { get; set; } = null!;

        public bool IsDisable { get; set; }

        /// <summary>
        /// IsDelete is a stored flag, separate from IsDisable, so a role marked deleted can still
        /// have its row in the table.
        /// </summary>
        public bool IsDelete { get; set; }

        public System.DateTime UpdateTime { get; set; }

        public string Modifier { get; set; } = null!;

        public string ModifyId { get; set; } = null!;

        public string? ProjectRoleRemark { get; set; }

        public virtual Project Project { get; set; } = null!;

        public virtual ICollection<ProjectPermission> ProjectPermission { get; set; } = new List<ProjectPermission>();

        public virtual ICollection<ProjectRoleUser> ProjectRoleUser { get; set; } = new List<ProjectRoleUser>();
    }
}
