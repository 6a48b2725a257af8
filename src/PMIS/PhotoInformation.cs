/*
 * Entity holding the metadata of a construction photo file: shooting date, watermark flag,
 * optional description and last editor. FileId links it to one FileConstructionPhoto, and its
 * comments are PhotoComment rows.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class PhotoInformation
    {
        public System.Guid PhotoInformationId { get; set; }

        public System.Guid FileId { get; set; }

        public System.DateOnly ShootingDate { get; set; }

        public bool IsWatermark { get; set; }

        public string? Description { get; set; }

        public string ModifyId { get; set; } = null!;

        public string Modifier { get; set; } = null!;

        public DateTime UpdateTime { get; set; }

        public virtual FileConstructionPhoto File { get; set; } = null!;

        public virtual ICollection<PhotoComment> PhotoComment { get; set; } = new List<PhotoComment>();
    }
}
