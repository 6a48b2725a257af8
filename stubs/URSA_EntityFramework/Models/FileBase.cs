// Stand-in for the base library URSA_EntityFramework, which no registry serves.
namespace URSA_EntityFramework.Models
{
    /// <summary>
    /// A node of a file or folder tree: ParentId is null at the top level.
    /// </summary>
    public class FileBase
    {
        public Guid Id { get; set; }

        public Guid? ParentId { get; set; }
    }
}
