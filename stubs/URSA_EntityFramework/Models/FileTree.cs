// Stand-in for the base library URSA_EntityFramework, which no registry serves.
namespace URSA_EntityFramework.Models
{
    /// <summary>
    /// One node of a tree that RecursionService builds: the record and the nodes under it.
    /// </summary>
    public class FileTree<TEntity>
    {
        public TEntity Data { get; set; }

        public List<FileTree<TEntity>> Children { get; set; } = new List<FileTree<TEntity>>();
    }
}
