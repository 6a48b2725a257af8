/*
 * Checks the carbon-data context: a ConstructionItem saved with all five of its lookups created in
 * the same graph, and the repositories for categories, units, carbon entries and system types.
 * Each repository test first stores the parent rows that the entity's foreign keys need. It then
 * hands Surface a factory for the entity and an assertion on the navigations that must come back
 * loaded. For parent entities it also passes a lambda that adds one child row through Db, so the
 * assertion's Assert.Single holds.
 */
using Microsoft.EntityFrameworkCore;
using ZentaTia.PELLERIX.BESG;
using ZentaTia.PELLERIX.BESG.Repository;

namespace BackEnd.Tests
{
    public class BesgContextTests : StandIn<IGBMSBESGContext>
    {
        [Fact]
        public void StoresConstructionItemWithItsFiveLookups()
        {
            // Every lookup is a new object in the graph, so one Add inserts the item and all five
            // parents, and the item's foreign keys are taken from them.
            var item = Add(new ConstructionItem
            {
                RefItemCode = "A01", WorkName = "concrete", CarbonName = "cement",
                Category = new Category { Name = "material" }, Group = new Group(), Unit = new Unit { Name = "m3" },
                CarbonDataSource = new CarbonDataSource { CarbonDataSourceId = Guid.NewGuid() },
                WorkDataSource = new WorkDataSource { WorkDataSourceId = Guid.NewGuid(), Name = "PCCES" },
            });

            // Each navigation is named in its own Include; a lookup left out would read back null
            // and fail the tuple check below.
            var stored = NewContext().ConstructionItem.Include(i => i.Category).Include(i => i.Group).Include(i => i.Unit)
                .Include(i => i.CarbonDataSource).Include(i => i.WorkDataSource).Single();
            Assert.NotEqual(Guid.Empty, stored.ConstructionItemId);
            // Group and CarbonDataSource were given no Name yet read back as "-", while Category,
            // Unit and WorkDataSource keep the names set above.
            Assert.Equal(("material", "-", "m3", "-", "PCCES"),
                (stored.Category.Name, stored.Group.Name, stored.Unit.Name, stored.CarbonDataSource.Name, stored.WorkDataSource.Name));
        }
    }

    public class BesgRepositoryTests : StandIn<IGBMSBESGContext>
    {
        /// <summary>
        /// Points the item at an already stored Category and Unit by id, while Group and both data
        /// sources are new objects, two of them with fresh Guids, so every call inserts its own
        /// three lookup rows.
        /// </summary>
        private ConstructionItem ItemOf(Guid categoryId, Guid unitId) => new ConstructionItem
        {
            RefItemCode = "A01", WorkName = "concrete", CarbonName = "cement", CategoryId = categoryId, UnitId = unitId, Group = new Group(),
            CarbonDataSource = new CarbonDataSource { CarbonDataSourceId = Guid.NewGuid() }, WorkDataSource = new WorkDataSource { WorkDataSourceId = Guid.NewGuid(), Name = "PCCES" },
        };

        [Fact]
        public async Task Category()
        {
            var unit = Add(new Unit { Name = "m3" });
            // The unit is stored up front because the seeded item needs a UnitId as well as the
            // category under test.
            await Surface(db => new CategoryRepository(db), () => new Category(), c => Assert.Single(c.ConstructionItem), c => Db.Add(ItemOf(c.CategoryId, unit.UnitId)));
        }

        [Fact]
        public async Task Unit()
        {
            var category = Add(new Category());
            // The reverse of the category case: the category is stored first and the seeded item
            // takes the unit under test.
            await Surface(db => new UnitRepository(db), () => new Unit { Name = "m3" }, u => Assert.Single(u.ConstructionItem), u => Db.Add(ItemOf(category.CategoryId, u.UnitId)));
        }

        [Fact]
        public async Task Carbon()
        {
            var category = Add(new Category { Name = "material" });
            var unit = Add(new Unit { Name = "m3" });
            var systemType = Add(new SystemType { SystemTypeName = "HVAC" });
            // Carbon needs three stored parents; the assertion compares their names as one tuple,
            // so any navigation left unloaded fails it.
            await Surface(db => new CarbonRepository(db),
                () => new Carbon { CategoryId = category.CategoryId, UnitId = unit.UnitId, SystemTypeId = systemType.SystemTypeId, CarbonName = "cement", Note = "" },
                c => Assert.Equal(("material", "m3", "HVAC"), (c.Category.Name, c.Unit.Name, c.SystemType.SystemTypeName)));
        }

        [Fact]
        public async Task SystemType()
        {
            var category = Add(new Category());
            var unit = Add(new Unit { Name = "m3" });
            // The seeded Carbon reuses the stored category and unit and points at the system type
            // under test, so that type's Carbon collection holds exactly one row.
            await Surface(db => new SystemTypeRepository(db), () => new SystemType { SystemTypeName = "HVAC" }, t => Assert.Single(t.Carbon),
                t => Db.Add(new Carbon { CategoryId = category.CategoryId, UnitId = unit.UnitId, SystemTypeId = t.SystemTypeId, CarbonName = "cement", Note = "" }));
        }
    }
}
