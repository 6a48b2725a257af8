/*
 * Maps the BESG carbon tables into an EF Core context built from injected options. OnModelCreating
 * gives six entities fixed key names, column sizes, defaults and database column comments.
 * ConstructionItem is the hub, with five foreign keys into those lookups. Carbon and SystemType
 * are exposed as sets but are mapped only by convention.
 */
using Microsoft.EntityFrameworkCore;

namespace ZentaTia.PELLERIX.BESG;

/// <summary>
/// SBECD基礎.
/// </summary>
public class IGBMSBESGContext : DbContext
{
	/// <summary>
	/// 建立 Context
	/// </summary>
	/// <param name="options">選項</param>
	public IGBMSBESGContext(DbContextOptions<IGBMSBESGContext> options)
		: base(options)
	{
	}

	public virtual DbSet<CarbonDataSource> CarbonDataSource { get; set; }

	public virtual DbSet<Category> Category { get; set; }

	public virtual DbSet<Group> Group { get; set; }

	public virtual DbSet<ConstructionItem> ConstructionItem { get; set; }

	public virtual DbSet<Unit> Unit { get; set; }

	public virtual DbSet<WorkDataSource> WorkDataSource { get; set; }

	/// <summary>
	/// Carbon and SystemType have no block in OnModelCreating. Their keys (CarbonId, SystemTypeId)
	/// and relationships therefore come from EF Core naming conventions.
	/// </summary>
	public virtual DbSet<Carbon> Carbon { get; set; }

	public virtual DbSet<SystemType> SystemType { get; set; }

	protected override void OnModelCreating(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<CarbonDataSource>(entity =>
		{
			// HasName fixes the primary key constraint name instead of letting EF derive one;
			// every entity below repeats this pattern.
			entity.HasKey(e => e.CarbonDataSourceId).HasName("PK__CarbonDa__D0C1165F55EC3702");

			// ValueGeneratedNever means EF neither generates this key nor leaves it to the
			// database. The caller must set a distinct Guid before adding the row; WorkDataSource
			// follows the same rule.
			entity.Property(e => e.CarbonDataSourceId).ValueGeneratedNever()
                .HasComment("碳排資料來源識別項");
			// When Name is still null on insert, HasDefaultValue makes EF omit the column so the
			// database writes a dash. Category and Group share this default; Unit and
			// WorkDataSource do not, so a null Name fails there.
			entity.Property(e => e.Name).IsRequired()
                .HasMaxLength(100)
				.HasComment("碳排資料來源")
				.HasDefaultValue("-");
			entity.Property(e => e.Sort)
                .HasComment("類別");
		});

		modelBuilder.Entity<Category>(entity =>
		{
			entity.HasKey(e => e.CategoryId).HasName("PK__Category__19093A2B762CDC8B");

			// With newid() as the default SQL, EF leaves an unset key out of the insert and reads
			// back the value the database generated.
			entity.Property(e => e.CategoryId).HasDefaultValueSql("(newid())")
                .HasComment("工項分類識別項");
			entity.Property(e => e.Name).IsRequired()
				.HasMaxLength(100)
                .HasComment("名稱")
				.HasDefaultValue("-");
			// Category's Sort column comment lists five numbered kinds, 1 to 5; the other Sort
			// columns carry no such list.
			entity.Property(e => e.Sort)
                .HasComment("1.工作項目、2.材料、3.機具、4.人力、5.雜項");
		});

		modelBuilder.Entity<Group>(entity =>
		{
			entity.HasKey(e => e.GroupId).HasName("PK__Group__149AF36A0DAABD76");

			entity.Property(e => e.GroupId).HasDefaultValueSql("(newid())")
                .HasComment("工項通稱識別項");
			entity.Property(e => e.Name).IsRequired()
				.HasMaxLength(100)
				.HasComment("名稱")
				.HasDefaultValue("-");
			entity.Property(e => e.Sort)
                .HasComment("類別");
		});

		modelBuilder.Entity<ConstructionItem>(entity =>
		{
			entity.HasKey(e => e.ConstructionItemId).HasName("PK_ConstructionItemId");
			entity.Property(e => e.ConstructionItemId).HasDefaultValueSql("(newid())")
                .HasComment("碳足跡識別項");
			entity.Property(e => e.Carbon)
                .HasComment("碳排放量");
			entity.Property(e => e.CarbonDataSourceId)
                .HasComment("碳排資料來源識別項");
			// EF does not check these lengths itself. Strings longer than 255, or 100 for
			// RefItemCode, are rejected by the database when changes are saved.
			entity.Property(e => e.CarbonName).IsRequired().HasMaxLength(255)
                .HasComment("碳排工項名稱");
			entity.Property(e => e.CategoryId)
                .HasComment("工項分類識別項");
			entity.Property(e => e.GroupId)
                .HasComment("工項通稱識別項");
			entity.Property(e => e.RefItemCode).IsRequired()
                .HasMaxLength(100)
                .HasComment("工項代碼");
			entity.Property(e => e.UnitId)
                .HasComment("工項單位識別項");
			entity.Property(e => e.WorkDataSourceId)
                .HasComment("工項資料來源識別項");
			entity.Property(e => e.WorkName).IsRequired().HasMaxLength(255)
                .HasComment("工項名稱");

			// ClientSetNull creates the foreign key without cascade, so the database refuses to
			// delete a lookup row that a ConstructionItem still references. All five relationships
			// here use the same rule.
			entity.HasOne(d => d.CarbonDataSource).WithMany(p => p.ConstructionItem)
				.HasForeignKey(d => d.CarbonDataSourceId)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("FK_ConstructionItem_CarbonDataSource");

			entity.HasOne(d => d.Category).WithMany(p => p.ConstructionItem)
				.HasForeignKey(d => d.CategoryId)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("FK_ConstructionItem_Category");

			entity.HasOne(d => d.Group).WithMany(p => p.ConstructionItem)
				.HasForeignKey(d => d.GroupId)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("FK_ConstructionItem_Group");

			entity.HasOne(d => d.Unit).WithMany(p => p.ConstructionItem)
				.HasForeignKey(d => d.UnitId)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("FK_ConstructionItem_Unit");

			entity.HasOne(d => d.WorkDataSource).WithMany(p => p.ConstructionItem)
				.HasForeignKey(d => d.WorkDataSourceId)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("FK_ConstructionItem_WorkDataSource");
		});

		modelBuilder.Entity<Unit>(entity =>
		{
			entity.HasKey(e => e.UnitId).HasName("PK__Unit__44F5EC9575F30FDF");

			entity.Property(e => e.UnitId).HasDefaultValueSql("(newid())")
                .HasComment("工項單位識別項");
			entity.Property(e => e.Name).IsRequired()
				.HasMaxLength(100)
                .HasComment("名稱");
			entity.Property(e => e.Sort)
                .HasComment("類別");
		});

		modelBuilder.Entity<WorkDataSource>(entity =>
		{
			entity.HasKey(e => e.WorkDataSourceId).HasName("PK__WorkData__50E9B515849F62B2");

			entity.Property(e => e.WorkDataSourceId).ValueGeneratedNever()
                .HasComment("工項資料來源識別項");
			entity.Property(e => e.Name).IsRequired()
                .HasMaxLength(100)
                .HasComment("工項資料來源");
			entity.Property(e => e.Sort)
                .HasComment("類別");
		});
	}
}
