/*
 * Row holding a user id, a JWT string, a refresh token with its expiry, and an app type number;
 * TokenId is assigned by the caller.
 */
namespace ZentaTia.PELLERIX.PMIS.Auth;

public class Token
{
    public Guid TokenId { get; set; }
    public string UserId { get; set; }
    public string JWTToken { get; set; }
    public int AppTypeId { get; set; }
    public string RefreshToken { get; set; }
    public DateTime RefreshTokenExpiry { get; set; }
    public DateTime UpdateTime { get; set; }
}
