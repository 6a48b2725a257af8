/*
 * Maps account, group, group membership and token tables into an EF Core context built from
 * injected options. No key is declared, so each entity's own Id property becomes its primary key
 * by convention. Only the GroupAccount-to-Group link is configured as a relationship.
 */
using ZentaTia.PELLERIX.PMIS.Auth;

using Microsoft.EntityFrameworkCore;

namespace ZentaTia.PELLERIX.PMIS.Auth;

/// <summary>
/// 網站管理基礎.
/// </summary>
public class IGBMSPMISAuthContext : DbContext
{
    /// <summary>
    /// 建立 Context
    /// </summary>
    /// <param name="options">選項</param>
    public IGBMSPMISAuthContext(DbContextOptions<IGBMSPMISAuthContext> options)
		: base(options)
    {
    }

	/// <summary>
	/// 帳號
	/// </summary>
	public virtual DbSet<Account> Account { get; set; }

	/// <summary>
	/// 群組
	/// </summary>
	public virtual DbSet<Group> Group { get; set; }

	/// <summary>
	/// 群組帳號
	/// </summary>
	public virtual DbSet<GroupAccount> GroupAccount { get; set; }

	public virtual DbSet<Token> Token { get; set; }

	protected override void OnModelCreating(ModelBuilder modelBuilder)
	{
		modelBuilder.Entity<Account>(entity =>
		{
			// The caller must supply AccountId and TokenId, whereas GroupId and GroupAccountId
			// fall back to newid() in the database.
			entity.Property(e => e.AccountId)
				.ValueGeneratedNever()
				.HasComment("帳號識別Id");
			entity.Property(e => e.AccountNo)
				.IsRequired()
				.HasMaxLength(50)
				.HasComment("編號");
			entity.Property(e => e.IsDisable)
				.HasComment("是否停用");
			entity.Property(e => e.IsFirstLogin)
				.HasComment("是否第一次登入");
			entity.Property(e => e.Name)
				.IsRequired()
				.HasMaxLength(50)
				.HasComment("姓名");
			entity.Property(e => e.Phone)
				.IsRequired()
				.HasMaxLength(50)
				.HasComment("連絡電話");
			entity.Property(e => e.RoleName)
				.IsRequired()
				.HasMaxLength(50)
				.HasComment("角色");
			// The datetime column type rounds times to about 3 ms and cannot hold dates before
			// 1753, so saving DateTime.MinValue fails.
			entity.Property(e => e.UpdateTime)
				.HasColumnType("datetime")
				.HasComment("最後更新時間");
			entity.Property(e => e.UserId)
				.IsRequired()
				.HasMaxLength(128)
				.HasComment("帳號Id");
			entity.Property(e => e.UserName)
				.IsRequired()
				.HasMaxLength(50)
				.HasComment("帳號");
		});

		modelBuilder.Entity<Group>(entity =>
		{
			entity.Property(e => e.GroupId)
				.HasDefaultValueSql("(newid())")
				.HasComment("群組識別Id");
			// GroupName allows only 10 characters, against 50 for GroupNo.
			entity.Property(e => e.GroupName)
				.IsRequired()
				.HasMaxLength(10)
				.HasComment("群組名稱");
			entity.Property(e => e.GroupNo)
				.IsRequired()
				.HasMaxLength(50)
				.HasComment("編號");
			entity.Property(e => e.UpdateTime)
				.HasColumnType("datetime")
				.HasComment("最後更新時間");
		});

		modelBuilder.Entity<GroupAccount>(entity =>
		{
			entity.Property(e => e.GroupAccountId)
				.HasDefaultValueSql("(newid())")
				.HasComment("群組帳號Id");
			entity.Property(e => e.AddTime)
				.HasColumnType("datetime")
				.HasComment("加入時間");
			entity.Property(e => e.GroupId)
				.HasComment("群組Id");
			entity.Property(e => e.UserId)
				.IsRequired()
				.HasMaxLength(450)
				.HasComment("帳號Id");

			// The foreign key has no cascade, so a group still referenced by membership rows
			// cannot be deleted until those GroupAccount rows are removed.
			entity.HasOne(d => d.Group)
				.WithMany(p => p.GroupAccount)
				.HasForeignKey(d => d.GroupId)
				.OnDelete(DeleteBehavior.ClientSetNull)
				.HasConstraintName("FK__GroupAcco__Group__6E01572D");
		});

		modelBuilder.Entity<Token>(entity =>
		{
			entity.Property(e => e.TokenId)
				.ValueGeneratedNever()
				.HasComment("Token");

			// These strings are required but have no maximum length, so they map to unbounded
			// columns.
			entity.Property(e => e.JWTToken)
				.IsRequired();

			entity.Property(e => e.RefreshToken)
				.IsRequired();

			entity.Property(e => e.UserId)
				.IsRequired();
		});
	}
}
