using ZentaTia.PELLERIX.PMIS.Auth;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace ZentaTia.PELLERIX.Auth.DBs;

/// <summary>
/// Identity context keyed on ApplicationUser. It also stores Token rows.
/// </summary>
public class ApplicationDbContext : IdentityDbContext<ApplicationUser>
{
    public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options)
        : base(options) 
    {
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Must run first: the base call sets up the Identity tables that the seed data below
        // targets.
        base.OnModelCreating(builder);
        // 填入預設資料
        SeedRoles(builder);
    }

    public DbSet<Token> Token { get; set; }

    private static void SeedRoles(ModelBuilder builder)
    {
        // ID無法固定，因為角色id與UserRole id Foreign key關聯，無法設置自動增長
        // 它是唯一的字串值
        var adminId = Guid.NewGuid().ToString();
        var managerId = Guid.NewGuid().ToString();
        var userId = Guid.NewGuid().ToString();
        var superAdminId = Guid.NewGuid().ToString();

        // Seeds three roles. Only the Admin role is given to the seeded user.
        builder.Entity<IdentityRole>().HasData(
            new IdentityRole() { Name = "Admin", ConcurrencyStamp = "1", NormalizedName = "Admin", Id = adminId },
            new IdentityRole() { Name = "Manager", ConcurrencyStamp = "2", NormalizedName = "Manager", Id = managerId },
            new IdentityRole() { Name = "User", ConcurrencyStamp = "3", NormalizedName = "User", Id = userId }
        );

        var hasher = new PasswordHasher<IdentityUser>();
        
        // The seeded account starts with its email unconfirmed.
        builder.Entity<ApplicationUser>().HasData(new ApplicationUser
        {
            Id = superAdminId,
            UserName = "admin",
            NormalizedUserName = "admin",
            Email = "admin@mail.example",
            NormalizedEmail = "admin@mail.example",
            EmailConfirmed = false,
            PasswordHash = hasher.HashPassword(null!, "<ADMIN_PASSWORD>"),
            SecurityStamp = string.Empty,
        });

        // Links the seeded user to the Admin role. It must use the same id variables as the role
        // and user rows above, or the foreign keys will not match.
        builder.Entity<IdentityUserRole<string>>().HasData(
            new IdentityUserRole<string>()
            {
                RoleId = adminId,
                UserId = superAdminId
            }
        );
    }
}
