/*
 * Builds a forest of FileTree nodes from a flat list of FileBase entities by matching each
 * entity's ParentId to another entity's Id.
 */
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS.Services
{
    public class RecursionService
    {
        /// <summary>
        /// Pass the root nodes as thisLayerNodes and the full list as allNodes; each node's
        /// children are the allNodes entries whose ParentId equals its Id, expanded the same way.
        /// Example: A with ParentId null and B with ParentId A.Id, called with [A], give one tree A
        /// whose only child B has an empty Children list. ParentId links must not form a cycle, or
        /// the recursion never ends.
        /// </summary>
        public List<FileTree<TEntity>> GetRecursion<TEntity>(List<TEntity> thisLayerNodes, List<TEntity> allNodes)
          where TEntity : FileBase
        {
            var thisLayerTrees = new List<FileTree<TEntity>>();

            foreach (var thisLayerNode in thisLayerNodes)
            {
                var thisLayerTree = new FileTree<TEntity>();
                thisLayerTree.Data = thisLayerNode;

                var childNodes = allNodes.Where(t => t.ParentId == thisLayerNode.Id).ToList();
                var children = GetRecursion(childNodes, allNodes);

                thisLayerTree.Children = children == null
                                                       ? new List<FileTree<TEntity>>()
                                                       : children;
                thisLayerTrees.Add(thisLayerTree);
            }
            return thisLayerTrees;
        }
    }
}
