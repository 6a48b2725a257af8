/*
 * Extends the Identity user with an employee name that defaults to empty rather than null.
 */
using Microsoft.AspNetCore.Identity;

namespace ZentaTia.PELLERIX.Auth.DBs;

public class ApplicationUser : IdentityUser
{
    // 提供員工姓名
    public string EmployeeName { get; set; } = string.Empty;
}
