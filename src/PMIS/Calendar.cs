/*
 * Entity for a calendar entry under a Project, owned by a user id. It has type codes, date and
 * time fields, display text, and child rows for linked users and notifications.
 */
using ZentaTia.PELLERIX.Auth.DBs;
using System;
using System.Collections.Generic;

namespace ZentaTia.PELLERIX.PMIS;

public class Calendar
{
    public Guid CalendarId { get; set; }
    public Guid ProjectId { get; set; }
    /// <summary>
    /// The user id is a string, matching the string Id of the Identity user.
    /// </summary>
    public string UserId { get; set; } = null!;
    public int CalendarTypeId { get; set; }
    public int TimeTypeId { get; set; }
    public int TaskTypeId { get; set; }
    /// <summary>
    /// Only the start date is required; the start time, end date and end time may be null.
    /// </summary>
    public DateOnly StartDate { get; set; }
    public TimeOnly? StartTime { get; set; }
    public DateOnly? EndDate { get; set; }
    public TimeOnly? EndTime { get; set; }
    public string Color { get; set; } = null!;
    public string Title { get; set; } = null!;
    public string? Location { get; set; }
    public string? Remark { get; set; }
    /// <summary>
    /// Deletion is held as a flag on the row.
    /// </summary>
    public bool IsDelete { get; set; }
    public DateTime CreateTime { get; set; }
    public DateTime UpdateTime { get; set; }
    public virtual Project Project { get; set; } = null!;
    /// <summary>
    /// Both collections start empty rather than null.
    /// </summary>
    public virtual ICollection<CalendarUser> CalendarUser { get; set; } = [];
    public virtual ICollection<Notify> Notify { get; set; } = [];
}
