/*
 * Entity grouping the files held under one EvaluationCriteria, typed by an integer ItemType, with
 * each file name kept as a SubmissionDataFile row.
 */
using URSA_EntityFramework.Models;

namespace ZentaTia.PELLERIX.PMIS
{
    public class SubmissionData
    {
        public System.Guid SubmissionDataId { get; set; }

        public System.Guid EvaluationCriteriaId { get; set; }

        public int ItemType { get; set; }

        public virtual EvaluationCriteria EvaluationCriteria { get; set; } = null!;

        public virtual ICollection<SubmissionDataFile> SubmissionDataFile { get; set; } = new List<SubmissionDataFile>();
    }
}
