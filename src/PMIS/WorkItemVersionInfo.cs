/*
 * Entity recording one numbered version of a project's work items, with version date, optional
 * file name, editor fields (the name is kept in Modify) and a stored delete flag. ProjectId has no
 * Project navigation here.
 */
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    public class WorkItemVersionInfo
    {
        public System.Guid WorkItemVersionInfoId { get; set; }

        public System.Guid ProjectId { get; set; }

        public int Version { get; set; }

        public System.DateOnly VersionDate { get; set; }

        public string ModifyId { get; set; } = null!;

        public string Modify { get; set; } = null!;

        public DateTime UpdateTime { get; set; }

        public string? FileName { get; set; }

        public bool IsDelete { get; set; }
    }
}
