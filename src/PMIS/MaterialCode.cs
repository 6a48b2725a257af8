/*
 * Flat lookup record for a material, keyed by a Guid and described by a prefix, code, name,
 * optional remark and last update time.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class MaterialCode
    {
        public System.Guid MaterialCodeId { get; set; }

        public string Prefix { get; set; } = null!;

        public string Code { get; set; } = null!;

        public string Name { get; set; } = null!;

        public string? Remark { get; set; }

        public DateTime UpdateTime { get; set; }
    }
}
