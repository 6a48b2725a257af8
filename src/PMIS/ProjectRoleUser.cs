/*
 * Entity assigning a user, by string UserId, to one ProjectRole, with a flag that disables just
 * that assignment.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class ProjectRoleUser
    {
        public System.Guid ProjectRoleUserId { get; set; }

        public System.Guid ProjectRoleId { get; set; }

        public string UserId { get; set; } = null!;

        public bool IsDisable { get; set; }

        public virtual ProjectRole ProjectRole { get; set; } = null!;
    }
}
