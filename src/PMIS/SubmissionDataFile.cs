/*
 * Entity holding one file name stored under a SubmissionData record, which it links to through
 * SubmissionDataId.
 */
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    public class SubmissionDataFile
    {
        public System.Guid SubmissionDataFileId { get; set; }

        public System.Guid SubmissionDataId { get; set; }

        public string FileName { get; set; } = null!;

        public virtual SubmissionData SubmissionData { get; set; } = null!;
    }
}
