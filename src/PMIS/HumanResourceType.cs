/*
 * Entity for a human resource type, with a Guid key and an optional name.
 */
using System;
using System.Security.Authentication.ExtendedProtection;

namespace ZentaTia.PELLERIX.PMIS
{
    public partial class HumanResourceType
    {
        public Guid HumanResourceTypeId { get; set; }
        public string? Name { get; set; }

        /// <summary>
        /// Starts as an empty list, so linked labor rows can be added without a null check.
        /// </summary>
        public virtual ICollection<ConstructionLabor> ConstructionLabor { get; set; } = new List<ConstructionLabor>();
    }
}
