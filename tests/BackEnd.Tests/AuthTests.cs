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

            var context = NewContext();
            Assert.Equal("lin", context.Account.Single(a => a.AccountId == account.AccountId).UserName);
            Assert.Equal("jwt", context.Token.Single(t => t.UserId == "u1").JWTToken);
        }
    }

    public class IdentityContextTests : StandIn<ApplicationDbContext>
    {
        [Fact]
        public void SeedsRolesAndAdmin()
        {
            Assert.Equal(new[] { "Admin", "Manager", "User" }, Db.Roles.Select(r => r.Name).OrderBy(n => n).ToArray());
            var admin = Db.Users.Single(u => u.UserName == "admin");
            var roleId = Db.UserRoles.Single(ur => ur.UserId == admin.Id).RoleId;
            Assert.Equal("Admin", Db.Roles.Single(r => r.Id == roleId).Name);
            Assert.Empty(Db.Token);
        }
    }

    public class AuthRepositoryTests : StandIn<IGBMSPMISAuthContext>
    {
        [Fact]
        public async Task Group()
        {
            await Surface(db => new GroupRepository(db), () => new Group { GroupNo = "G1", GroupName = "site" }, g => Assert.Single(g.GroupAccount),
                g => Db.Add(new GroupAccount { GroupId = g.GroupId, UserId = "u1" }));
        }

        [Fact]
        public async Task GroupAccount()
        {
            var group = Add(new Group { GroupNo = "G1", GroupName = "site" });
            await Surface(db => new GroupAccountRepository(db), () => new GroupAccount { GroupId = group.GroupId, UserId = "u1" }, a => Assert.Equal("site", a.Group.GroupName));
        }
    }
}
