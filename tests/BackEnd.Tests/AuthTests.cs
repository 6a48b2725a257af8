/*
 * Checks that the authentication and Identity contexts store and seed what callers expect, and
 * that the group repositories save and load their navigations. Each class gets its context from
 * StandIn<TContext>. Rows are written with Add or through Db and read back through the context
 * that NewContext returns. Surface receives a repository factory, an entity factory, an assertion
 * on the loaded entity and, where that assertion needs children, a lambda that adds them through
 * Db.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using ZentaTia.PELLERIX.Auth.DBs;
using ZentaTia.PELLERIX.PMIS.Auth;
using ZentaTia.PELLERIX.Auth.Repository;

namespace BackEnd.Tests
{
    public class AuthContextTests : StandIn<IGBMSPMISAuthContext>
    {
        [Fact]
        public void StoresAccountAndToken()
        {
            var account = new Account { AccountId = Guid.NewGuid(), UserId = "u1", AccountNo = "A1", Name = "Lin", Phone = "02", UserName = "lin", RoleName = "Admin" };
            Add(account);
            Add(new Token { TokenId = Guid.NewGuid(), UserId = "u1", JWTToken = "jwt", RefreshToken = "refresh" });

            // The token is looked up by UserId alone, so Single also fails if more than one token
            // row carries "u1".
            var context = NewContext();
            Assert.Equal("lin", context.Account.Single(a => a.AccountId == account.AccountId).UserName);
            Assert.Equal("jwt", context.Token.Single(t => t.UserId == "u1").JWTToken);
        }
    }

    public class IdentityContextTests : StandIn<ApplicationDbContext>
    {
        [Fact]
        public async Task SeedsRolesAndAdmin()
        {
            // Names are sorted before comparing, so seed order doesn't matter, but exactly these
            // three roles must exist.
            Assert.Equal(new[] { "Admin", "Manager", "User" }, Db.Roles.Select(r => r.Name).OrderBy(n => n).ToArray());
            var admin = Db.Users.Single(u => u.UserName == "admin");
            // Single both finds the admin's role link and fails if the seed gave the admin more
            // than one role.
            var roleId = Db.UserRoles.Single(ur => ur.UserId == admin.Id).RoleId;
            Assert.Equal("Admin", Db.Roles.Single(r => r.Id == roleId).Name);
            Assert.Empty(Db.Token);

            // Identity looks the seed up by its normalized name and email.
            var users = new UserManager<ApplicationUser>(new UserStore<ApplicationUser>(Db), null!, null!, null!, null!, new UpperInvariantLookupNormalizer(), null!, null!, null!);
            Assert.True(await users.IsInRoleAsync((await users.FindByNameAsync("admin"))!, "Admin"));
            Assert.NotNull(await users.FindByEmailAsync("admin@mail.example"));
        }

        [Fact]
        public void SeedKeepsItsRowsAcrossModelBuilds()
        {
            // Each call builds a new context with service provider caching off, so each builds its
            // own model. The design-time model is read because it keeps the seed data that the
            // differ compares, and the SQLite connection is never opened.
            IRelationalModel Build()
            {
                using var db = new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseSqlite("Data Source=:memory:").EnableServiceProviderCaching(false).Options);
                return db.GetService<IDesignTimeModel>().Model.GetRelationalModel();
            }

            // Two builds of one model differ in data operations only when seed values change
            // between builds, as a fresh Guid or the current time would.
            var migration = Db.GetService<IMigrationsModelDiffer>().GetDifferences(Build(), Build());
            Assert.DoesNotContain(migration, o => o is InsertDataOperation or DeleteDataOperation);
        }
    }

    public class AuthRepositoryTests : StandIn<IGBMSPMISAuthContext>
    {
        [Fact]
        public async Task Group()
        {
            // The seeding lambda adds one GroupAccount under the saved group, which the assertion
            // then expects as the only entry in GroupAccount.
            await Surface(db => new GroupRepository(db), () => new Group { GroupNo = "G1", GroupName = "site" }, g => Assert.Single(g.GroupAccount),
                g => Db.Add(new GroupAccount { GroupId = g.GroupId, UserId = "u1" }));
        }

        [Fact]
        public async Task GroupAccount()
        {
            // The group is stored first so the GroupAccount's GroupId points at an existing row
            // and its Group navigation can load.
            var group = Add(new Group { GroupNo = "G1", GroupName = "site" });
            await Surface(db => new GroupAccountRepository(db), () => new GroupAccount { GroupId = group.GroupId, UserId = "u1" }, a => Assert.Equal("site", a.Group.GroupName));
        }
    }
}
