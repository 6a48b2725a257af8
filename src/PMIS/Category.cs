/*
 * Lookup entity for a category with a name and an integer sort order.
 */
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class Category
{
    public Guid CategoryId { get; set; }
    public int Sort { get; set; }
    public string Name { get; set; } = null!;
}
