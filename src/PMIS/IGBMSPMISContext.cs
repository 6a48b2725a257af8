/*
 * Exposes a group of entity types to Entity Framework Core as one unit of work. The context gets
 * its configuration through the constructor. Each DbSet property below lets callers query, add and
 * remove rows of one entity type, and the context tracks those changes until SaveChanges is called
 * on it.
 */
using Microsoft.EntityFrameworkCore;

namespace ZentaTia.PELLERIX.PMIS
{
    public partial class IGBMSPMISContext : DbContext
    {
        /// <summary>
        /// The options go straight to the DbContext base, so the database provider, connection and
        /// other settings come entirely from the caller. The generic form ties the options to this
        /// context type, which is what registering the context with AddDbContext produces. The body
        /// is empty, so construction does nothing more.
        /// </summary>
        public IGBMSPMISContext(DbContextOptions<IGBMSPMISContext> options) : base(options)
        {

        }
        #region DbSet<>
        /// <summary>
        /// Entity Framework Core finds each public DbSet property that has a setter and assigns it
        /// when the context is created, so these need no initialisation here. Marking them virtual
        /// lets a derived class or a mocking library override them in tests.
        /// </summary>
        public virtual DbSet<Alert> Alert { get; set; }
        public virtual DbSet<AlertScope> AlertScope { get; set; }
        public virtual DbSet<AnalysisWorkItem> AnalysisWorkItem { get; set; }
        public virtual DbSet<Area> Area { get; set; }
        public virtual DbSet<BasicWorkItem> BasicWorkItem { get; set; }
        public virtual DbSet<Calendar> Calendar { get; set; }
        public virtual DbSet<CalendarUser> CalendarUser { get; set; }
        public virtual DbSet<Category> Category { get; set; }
        public virtual DbSet<City> City { get; set; }
        public virtual DbSet<ConstructionLabor> ConstructionLabor { get; set; }
        public virtual DbSet<ConstructionLog> ConstructionLog { get; set; }
        public virtual DbSet<ConstructionMachine> ConstructionMachine { get; set; }
        public virtual DbSet<ConstructionMaterial> ConstructionMaterial { get; set; }
        public virtual DbSet<ConstructionOverview> ConstructionOverview { get; set; }
        public virtual DbSet<ConstructionWork> ConstructionWork { get; set; }
        public virtual DbSet<ContactInfo> ContactInfo { get; set; }
        public virtual DbSet<ContractorApplication> ContractorApplication { get; set; }
        public virtual DbSet<EvaluationCriteria> EvaluationCriteria { get; set; }
        public virtual DbSet<EvaluationRecord> EvaluationRecord { get; set; }
        public virtual DbSet<EvaluationResult> EvaluationResult { get; set; }
        public virtual DbSet<FileBasicDesign> FileBasicDesign { get; set; }
        public virtual DbSet<FileConstructionPhoto> FileConstructionPhoto { get; set; }
        public virtual DbSet<FileDetailDesign> FileDetailDesign { get; set; }
        public virtual DbSet<FileFinishedConstruction> FileFinishedConstruction { get; set; }
        public virtual DbSet<FileFullCycle> FileFullCycle { get; set; }
        public virtual DbSet<FileOnConstruction> FileOnConstruction { get; set; }
        public virtual DbSet<FilePreConstruction> FilePreConstruction { get; set; }
        public virtual DbSet<FileTemplate> FileTemplate { get; set; }
        public virtual DbSet<GovernmentProgress> GovernmentProgress { get; set; }
        public virtual DbSet<HumanResourceType> HumanResourceType { get; set; }
        public virtual DbSet<MachineType> MachineType { get; set; }
        public virtual DbSet<MaterialCode> MaterialCode { get; set; }
        public virtual DbSet<Notify> Notify { get; set; }
        public virtual DbSet<Page> Page { get; set; }
        public virtual DbSet<PhotoComment> PhotoComment { get; set; }
        public virtual DbSet<PhotoInformation> PhotoInformation { get; set; }
        public virtual DbSet<PrivateProgress> PrivateProgress { get; set; }
        /// <summary>
        /// By EF Core convention, each set's property name is also used as its table name unless
        /// the model configures a different name.
        /// </summary>
        public virtual DbSet<Project> Project { get; set; }
        public virtual DbSet<ProjectPermission> ProjectPermission { get; set; }
        public virtual DbSet<ProjectRole> ProjectRole { get; set; }
        public virtual DbSet<ProjectRoleUser> ProjectRoleUser { get; set; }
        public virtual DbSet<QualityStandard> QualityStandard { get; set; }
        public virtual DbSet<Submission> Submission { get; set; }
        public virtual DbSet<SubmissionData> SubmissionData { get; set; }
        public virtual DbSet<SubmissionDataFile> SubmissionDataFile { get; set; }
        public virtual DbSet<SubmissionWorkItem> SubmissionWorkItem { get; set; }
        public virtual DbSet<SupervisionReport> SupervisionReport { get; set; }
        public virtual DbSet<TenderBudget> TenderBudget { get; set; }
        public virtual DbSet<Unit> Unit { get; set; }
        public virtual DbSet<ValuationItem> ValuationItem { get; set; }
        public virtual DbSet<ValuationPayment> ValuationPayment { get; set; }
        public virtual DbSet<WorkDataSource> WorkDataSource { get; set; }
        public virtual DbSet<WorkItem> WorkItem { get; set; }
        public virtual DbSet<WorkItemMap> WorkItemMap { get; set; }
        /// <summary>
        /// The sets are kept in alphabetical order. Adding an entity to the model means declaring
        /// another DbSet property like these, which puts that type into the model the context
        /// builds.
        /// </summary>
        public virtual DbSet<WorkItemVersionInfo> WorkItemVersionInfo { get; set; }
        #endregion

    }
}
