/*
 * Builds the Entity Framework Core model for ASP.NET Core Identity with ApplicationUser as the
 * user type and adds a Token table. It also seeds three roles, one administrator account and that
 * account's role link through HasData, so these rows go into migrations and their keys must stay
 * the same on every build.
 */
using ZentaTia.PELLERIX.PMIS.Auth;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace ZentaTia.PELLERIX.Auth.DBs;

public class ApplicationDbContext : IdentityDbContext<ApplicationUser>
{
    public ApplicationDbContext(DbContextOptions<ApplicationDbContext> options)
        : base(options) 
    {
    }

    /// <summary>
    /// base.OnModelCreating maps the Identity tables and keys first, and SeedRoles then adds rows
    /// to them.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);
        // 填入預設資料
        SeedRoles(builder);
    }

    public DbSet<Token> Token { get; set; }

    private static void SeedRoles(ModelBuilder builder)
    {
        // ID須固定，因為角色id與UserRole id Foreign key關聯，每次建立模型都須相同
        // 它是唯一的字串值
        var adminId = "efe4e3bd-ae44-47cf-93b4-a64f3c7c6c68";
        var managerId = "3e625794-3347-4f69-b782-7e0ad70874f3";
        var userId = "c45da3b6-71a7-4f76-84e0-f11d6ceca733";
        var superAdminId = "4c41cd24-cf7f-4735-bd75-9836779d8dfb";

        // Each ConcurrencyStamp is a fixed literal, so HasData sees identical role rows on every
        // model build.
        builder.Entity<IdentityRole>().HasData(
            new IdentityRole() { Name = "Admin", ConcurrencyStamp = "1", NormalizedName = "ADMIN", Id = adminId },
            new IdentityRole() { Name = "Manager", ConcurrencyStamp = "2", NormalizedName = "MANAGER", Id = managerId },
            new IdentityRole() { Name = "User", ConcurrencyStamp = "3", NormalizedName = "USER", Id = userId }
        );

        var hasher = new PasswordHasher<IdentityUser>();
        
        // The account's Id is superAdminId, and its password hash is computed from the literal
        // whenever the model is built; the email is left unconfirmed.
        builder.Entity<ApplicationUser>().HasData(new ApplicationUser
        {
            Id = superAdminId,
            UserName = "admin",
            NormalizedUserName = "ADMIN",
            Email = "admin@mail.example",
            NormalizedEmail = "ADMIN@MAIL.EXAMPLE",
            EmailConfirmed = false,
            PasswordHash = hasher.HashPassword(null!, "<ADMIN_PASSWORD>"),
            SecurityStamp = string.Empty,
            ConcurrencyStamp = "4",
        });

        // Gives the seeded account the Admin role; both ids must match rows seeded above, or the
        // foreign keys fail.
        builder.Entity<IdentityUserRole<string>>().HasData(
            new IdentityUserRole<string>()
            {
                RoleId = adminId,
                UserId = superAdminId
            }
        );
    }
}
