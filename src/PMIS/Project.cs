/*
 * Root entity of the model: a construction project with its number, name, address, type code,
 * disable flag and start time. Most other project-scoped entities point back to it through a
 * ProjectId foreign key, and each such relation appears here as a virtual collection navigation.
 * The collections start as empty lists, so code can add children to a new Project without a null
 * check before it is saved.
 */
namespace ZentaTia.PELLERIX.PMIS
{
    public class Project
    {
        public System.Guid ProjectId { get; set; }

        public string ProjectNo { get; set; } = null!;

        public string ProjectName { get; set; } = null!;

        public string ProjectAddress { get; set; } = null!;

        /// <summary>
        /// ProjectType is an integer code whose values are not defined in this model.
        /// </summary>
        public int ProjectType { get; set; }

        /// <summary>
        /// IsDisable is a stored flag, so a disabled project keeps its row and all its child rows.
        /// </summary>
        public bool IsDisable { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime UpdateTime { get; set; }

        public virtual ICollection<Alert> Alert { get; set; } = new List<Alert>();

        public virtual ICollection<Calendar> Calendar { get; set; } = new List<Calendar>();

        public virtual ICollection<ConstructionLog> ConstructionLog { get; set; } = new List<ConstructionLog>();

        public virtual ICollection<ConstructionWork> ConstructionWork { get; set; } = new List<ConstructionWork>();

        public virtual ICollection<ContactInfo> ContactInfo { get; set; } = new List<ContactInfo>();

        /// <summary>
        /// Each File collection is a separate entity type with its own ProjectId link, so a
        /// project's documents are spread over these seven sets rather than held in one.
        /// </summary>
        public virtual ICollection<FileBasicDesign> FileBasicDesign { get; set; } = new List<FileBasicDesign>();

        public virtual ICollection<FileConstructionPhoto> FileConstructionPhoto { get; set; } = new List<FileConstructionPhoto>();

        public virtual ICollection<FileDetailDesign> FileDetailDesign { get; set; } = new List<FileDetailDesign>();

        public virtual ICollection<FileFinishedConstruction> FileFinishedConstruction { get; set; } = new List<FileFinishedConstruction>();

        public virtual ICollection<FileFullCycle> FileFullCycle { get; set; } = new List<FileFullCycle>();

        public virtual ICollection<FileOnConstruction> FileOnConstruction { get; set; } = new List<FileOnConstruction>();

        public virtual ICollection<FilePreConstruction> FilePreConstruction { get; set; } = new List<FilePreConstruction>();

        /// <summary>
        /// Roles carry a ProjectId, so rights granted through ProjectRole and ProjectPermission
        /// apply per project, not across all projects.
        /// </summary>
        public virtual ICollection<ProjectRole> ProjectRole { get; set; } = new List<ProjectRole>();

        public virtual ICollection<QualityStandard> QualityStandard { get; set; } = new List<QualityStandard>();

        public virtual ICollection<Submission> Submission { get; set; } = new List<Submission>();

        public virtual ICollection<SupervisionReport> SupervisionReport { get; set; } = new List<SupervisionReport>();

        /// <summary>
        /// Tender budget lines form their own tree through a nullable ParentId, but TenderBudget
        /// does not derive from FileBase, so RecursionService.GetRecursion cannot build that tree.
        /// </summary>
        public virtual ICollection<TenderBudget> TenderBudget { get; set; } = new List<TenderBudget>();

        public virtual ICollection<ValuationPayment> ValuationPayment { get; set; } = new List<ValuationPayment>();

        /// <summary>
        /// WorkItem derives from FileBase, so this flat collection can be turned into a tree with
        /// RecursionService.GetRecursion by matching ParentId to Id.
        /// </summary>
        public virtual ICollection<WorkItem> WorkItem { get; set; } = new List<WorkItem>();
    }
}
