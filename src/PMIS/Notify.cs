/*
 * Entity for one notification date attached to a Calendar through CalendarId, with an integer type
 * code whose values are not defined here.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class Notify
    {
        public System.Guid NotifyId { get; set; }

        public System.Guid CalendarId { get; set; }

        public int NotifyTypeId { get; set; }

        public System.DateOnly NotifyDate { get; set; }

        public virtual Calendar Calendar { get; set; } = null!;
    }
}
