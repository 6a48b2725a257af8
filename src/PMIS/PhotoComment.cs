/*
 * Entity for one text comment on a PhotoInformation record, linked through PhotoInformationId,
 * recording who last changed it (ModifyId and Modifier) and when.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class PhotoComment
    {
        public System.Guid PhotoCommentId { get; set; }

        public System.Guid PhotoInformationId { get; set; }

        public string Comment { get; set; } = null!;

        public string ModifyId { get; set; } = null!;

        public string Modifier { get; set; } = null!;

        public DateTime UpdateTime { get; set; }

        public virtual PhotoInformation PhotoInformation { get; set; } = null!;
    }
}
