/*
 * Entity for one progress report tied to a FileOnConstruction through FileId, recording planned
 * progress, actual progress and carbon emission on a report date. ReportType is an integer code,
 * and ModifyId and Modifier may be null here.
 */
using System;

namespace ZentaTia.PELLERIX.PMIS
{
    public class PrivateProgress
    {
        public System.Guid PrivateProgressId { get; set; }

        public System.Guid FileId { get; set; }

        public int ReportType { get; set; }

        public System.DateOnly ReportDate { get; set; }

        public double PlannedProgress { get; set; }

        public double ActualProgress { get; set; }

        public double CarbonEmission { get; set; }

        public string? ModifyId { get; set; }

        public string? Modifier { get; set; }

        public DateTime UpdateTime { get; set; }

        public virtual FileOnConstruction File { get; set; } = null!;
    }
}
