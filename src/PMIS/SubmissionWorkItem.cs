/*
 * Join entity with its own Guid key that links one Submission to one WorkItem, giving a
 * many-to-many relation between the two.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class SubmissionWorkItem
    {
        public System.Guid SubmissionWorkItemId { get; set; }

        public System.Guid SubmissionId { get; set; }

        public System.Guid WorkItemId { get; set; }

        public virtual Submission Submission { get; set; } = null!;

        public virtual WorkItem WorkItem { get; set; } = null!;
    }
}
