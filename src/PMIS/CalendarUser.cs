/*
 * Join row linking one Calendar entry to one user id string; several rows give an entry several
 * users.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;

namespace ZentaTia.PELLERIX.PMIS;

public class CalendarUser
{
    public Guid CalendarUserId { get; set; }
    public Guid CalendarId { get; set; }
    public string UserId { get; set; } = null!;
    public virtual Calendar Calendar { get; set; } = null!;
}
