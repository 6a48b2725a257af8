/*
 * Checks the project-management context and its repositories. It covers five things: that the
 * schema has a table for every entity type, that stored rows get keys and defaults, and that each
 * repository saves its entity and loads the navigations its assertion names. It also covers the
 * base repository's handling of failed batches, absent keys, updates and refused deletes, and the
 * tree that RecursionService builds. The repository tests rely on private builders that each store
 * a new Project along with the rows a child's foreign keys need, so rows from different builders
 * belong to different projects. RecursionServiceTests builds its entities in memory and touches no
 * database.
 */
using Microsoft.EntityFrameworkCore;
using URSA_EntityFramework.Repository;
using ZentaTia.PELLERIX.PMIS;
using ZentaTia.PELLERIX.PMIS.Repository;
using ZentaTia.PELLERIX.PMIS.Services;

namespace BackEnd.Tests
{
    public class PmisContextTests : StandIn<IGBMSPMISContext>
    {
        [Fact]
        public void CreatesEveryTableAndFillsDefaults()
        {
            // sqlite_master lists the tables SQLite holds; the column is aliased Value because
            // SqlQueryRaw<string> reads a single scalar column by that name.
            var tables = Db.Database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToList();
            // Comparing against each entity type's mapped table name catches any entity type the
            // created schema left without a table.
            Assert.All(Db.Model.GetEntityTypes(), e => Assert.Contains(e.GetTableName(), tables));

            // The project is given no ProjectName, so the check at the end sees what an omitted
            // name is stored as.
            var project = Add(new Project { ProjectAddress = "Taipei" });
            var alert = Add(new Alert { ProjectId = project.ProjectId, Indicator = "rain" });

            var stored = NewContext().Alert.Single();
            // The key read back equals the one on the added object, so the generated AlertId
            // reached the object that Add returned.
            Assert.Equal(alert.AlertId, stored.AlertId);
            Assert.NotEqual(Guid.Empty, stored.AlertId);
            // UpdateTime was never set, yet it must fall within the last minute of local time.
            Assert.InRange(stored.UpdateTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
            // Modify was never set and reads back as an empty string rather than null.
            Assert.Equal("", stored.Modify);
            Assert.Equal("", NewContext().Project.Single().ProjectName);
        }
    }

    public class PmisRepositoryTests : StandIn<IGBMSPMISContext>
    {
        /// <summary>
        /// Computed once from the local date; every dated row in these tests uses it.
        /// </summary>
        private static readonly DateOnly Today = DateOnly.FromDateTime(DateTime.Today);
        /// <summary>
        /// Page keys are set by the test, not generated, so this counter gives each Page in one
        /// test a distinct key. xUnit creates a new instance for each test, so the counter starts
        /// from zero each time.
        /// </summary>
        private int _pageId;

        /// <summary>
        /// Every call stores a separate Project, so two builders called in one test never share a
        /// project.
        /// </summary>
        private Project NewProject() => Add(new Project { ProjectAddress = "Taipei" });
        /// <summary>
        /// The first call in a test stores Page 1, the next Page 2, and so on.
        /// </summary>
        private Page NewPage() => Add(new Page { PageId = ++_pageId });
        /// <summary>
        /// A role on its own new project with one permission on a new page; ProjectRoleUser and
        /// ProjectPermission tests count on that single permission.
        /// </summary>
        private ProjectRole NewRole() => Add(new ProjectRole { ProjectId = NewProject().ProjectId, ProjectPermission = { new ProjectPermission { PageId = NewPage().PageId } } });
        /// <summary>
        /// The calendar carries exactly one CalendarUser, which the Notify test later expects to
        /// find through n.Calendar.
        /// </summary>
        private Calendar NewCalendar() => Add(new Calendar { ProjectId = NewProject().ProjectId, Color = "red", Title = "pour", CalendarUser = { new CalendarUser() } });
        private WorkItem NewWorkItem() => Add(new WorkItem { ProjectId = NewProject().ProjectId });
        private ConstructionLog NewLog() => Add(new ConstructionLog { ProjectId = NewProject().ProjectId, ReportDate = Today });
        /// <summary>
        /// The QualityStandard is created inside the Submission's graph on the same project, so one
        /// Add stores both and links them.
        /// </summary>
        private Submission NewSubmission()
        {
            var project = NewProject();
            return Add(new Submission { ProjectId = project.ProjectId, QualityStandard = new QualityStandard { ProjectId = project.ProjectId } });
        }

        [Fact]
        public async Task Project()
        {
            // The page is stored before Surface runs so the seeding lambda can point a permission
            // at an existing PageId.
            var page = NewPage();
            await Surface(db => new ProjectRepository(db), () => new Project { ProjectAddress = "Taipei" },
                p =>
                {
                    // The inner Single checks that the role came back with its permission loaded,
                    // not just the role itself.
                    Assert.Single(Assert.Single(p.ProjectRole).ProjectPermission);
                    // Each of the six file collections must hold exactly the one row the seeding
                    // lambda adds for it.
                    Assert.All(new IEnumerable<object>[] { p.FileFullCycle, p.FileBasicDesign, p.FileDetailDesign, p.FilePreConstruction, p.FileOnConstruction, p.FileFinishedConstruction }, c => Assert.Single(c));
                },
                p =>
                {
                    Db.Add(new ProjectRole { ProjectId = p.ProjectId, ProjectPermission = { new ProjectPermission { PageId = page.PageId } } });
                    Db.AddRange(new FileFullCycle { ProjectId = p.ProjectId }, new FileBasicDesign { ProjectId = p.ProjectId }, new FileDetailDesign { ProjectId = p.ProjectId },
                        new FilePreConstruction { ProjectId = p.ProjectId }, new FileOnConstruction { ProjectId = p.ProjectId }, new FileFinishedConstruction { ProjectId = p.ProjectId });
                });
        }

        [Fact]
        public async Task ProjectRole()
        {
            var project = NewProject();
            var page = NewPage();
            // The assertion needs the role's Project, its single permission's Page and one
            // ProjectRoleUser, all of which the seeding lambda or the stored project provide.
            await Surface(db => new ProjectRoleRepository(db), () => new ProjectRole { ProjectId = project.ProjectId },
                r => { Assert.NotNull(r.Project); Assert.NotNull(Assert.Single(r.ProjectPermission).Page); Assert.Single(r.ProjectRoleUser); },
                r => Db.AddRange(new ProjectPermission { ProjectRoleId = r.ProjectRoleId, PageId = page.PageId }, new ProjectRoleUser { ProjectRoleId = r.ProjectRoleId }));
        }

        [Fact]
        public async Task ProjectRoleUser()
        {
            var role = NewRole();
            // These navigations are two levels deep: the user's role must arrive with both its
            // Project and the one permission that NewRole gave it.
            await Surface(db => new ProjectRoleUserRepository(db), () => new ProjectRoleUser { ProjectRoleId = role.ProjectRoleId },
                u => { Assert.NotNull(u.ProjectRole.Project); Assert.Single(u.ProjectRole.ProjectPermission); });
        }

        [Fact]
        public async Task ProjectPermission()
        {
            var role = NewRole();
            var page = NewPage();
            // The role and the page come from separate builders, so the permission links rows that
            // belong to different projects.
            await Surface(db => new ProjectPermissionRepository(db), () => new ProjectPermission { ProjectRoleId = role.ProjectRoleId, PageId = page.PageId },
                p => { Assert.NotNull(p.Page); Assert.NotNull(p.ProjectRole); });
        }

        [Fact]
        public async Task Page()
        {
            var role = NewRole();
            // The entity factory keeps incrementing _pageId, so its key never clashes with the
            // page that NewRole already stored.
            await Surface(db => new PageRepository(db), () => new Page { PageId = ++_pageId }, p => Assert.Single(p.ProjectPermission),
                p => Db.Add(new ProjectPermission { ProjectRoleId = role.ProjectRoleId, PageId = p.PageId }));
        }

        [Fact]
        public async Task ContactInfo()
        {
            var project = NewProject();
            await Surface(db => new ContactInfoRepository(db), () => new ContactInfo { ProjectId = project.ProjectId }, c => Assert.NotNull(c.Project));
        }

        [Fact]
        public async Task Alert()
        {
            var project = NewProject();
            // The alert's Indicator is set here, as in every Alert these tests create.
            await Surface(db => new AlertRepository(db), () => new Alert { ProjectId = project.ProjectId, Indicator = "rain" },
                a => { Assert.NotNull(a.Project); Assert.Single(a.AlertScope); },
                a => Db.Add(new AlertScope { AlertId = a.AlertId, AlertTitle = "heavy", ScopeUnit = "mm" }));
        }

        [Fact]
        public async Task AlertScope()
        {
            // The assertion reaches two levels up, from scope to alert to project, so the alert
            // must be stored with a real ProjectId.
            var alert = Add(new Alert { ProjectId = NewProject().ProjectId, Indicator = "rain" });
            await Surface(db => new AlertScopeRepository(db), () => new AlertScope { AlertId = alert.AlertId, AlertTitle = "heavy", ScopeUnit = "mm" },
                s => Assert.NotNull(s.Alert.Project));
        }

        [Fact]
        public async Task Calendar()
        {
            var project = NewProject();
            // The named argument getAllLoads: false appears in this test only.
            await Surface(db => new CalendarRepository(db), () => new Calendar { ProjectId = project.ProjectId, Color = "red", Title = "pour" },
                c => { Assert.NotNull(c.Project); Assert.Single(c.Notify); Assert.Single(c.CalendarUser); },
                c => Db.AddRange(new Notify { CalendarId = c.CalendarId }, new CalendarUser { CalendarId = c.CalendarId }), getAllLoads: false);

            // A caller that holds it as its base repository gets the same loaded read.
            var calendar = NewCalendar();
            // Read is virtual on DBSRepository, so the call through this base-typed variable
            // reaches any override in CalendarRepository. The calendar from NewCalendar has one
            // CalendarUser, which the assertion expects to find loaded.
            DBSRepository<Guid, Calendar, IGBMSPMISContext> repository = new CalendarRepository(NewContext());
            Assert.Single((await repository.Read(c => c.CalendarId == calendar.CalendarId)).CalendarUser);
        }

        [Fact]
        public async Task CalendarUser()
        {
            var calendar = NewCalendar();
            await Surface(db => new CalendarUserRepository(db), () => new CalendarUser { CalendarId = calendar.CalendarId }, u => Assert.NotNull(u.Calendar));
        }

        [Fact]
        public async Task Notify()
        {
            var calendar = NewCalendar();
            // The notify's calendar must come back together with that calendar's one CalendarUser,
            // so two levels are loaded.
            await Surface(db => new NotifyRepository(db), () => new Notify { CalendarId = calendar.CalendarId }, n => Assert.Single(n.Calendar.CalendarUser));
        }

        [Fact]
        public async Task City()
        {
            // Area rows carry both a name and a postal code alongside their CityId.
            await Surface(db => new CityRepository(db), () => new City { CityName = "Taipei" }, c => Assert.Single(c.Area),
                c => Db.Add(new Area { CityId = c.CityId, AreaName = "Da'an", PostalCode = "106" }));
        }

        [Fact]
        public async Task Area()
        {
            var city = Add(new City { CityName = "Taipei" });
            await Surface(db => new AreaRepository(db), () => new Area { CityId = city.CityId, AreaName = "Da'an", PostalCode = "106" }, a => Assert.NotNull(a.City));
        }

        /// <summary>
        /// These lookup tests pass an assertion that does nothing, so they check only that the
        /// repository calls go through, not any navigation.
        /// </summary>
        [Fact]
        public Task Category() => Surface(db => new CategoryRepository(db), () => new Category { Name = "material" }, _ => { });

        [Fact]
        public Task Unit() => Surface(db => new UnitRepository(db), () => new Unit { Name = "m3" }, _ => { });

        [Fact]
        public Task MaterialType() => Surface(db => new MaterialTypeRepository(db), () => new MaterialType { Name = "steel" }, _ => { });

        [Fact]
        public Task CarbonDataSource() => Surface(db => new CarbonDataSourceRepository(db), () => new CarbonDataSource { Name = "EPA" }, _ => { });

        /// <summary>
        /// WorkDataSource is the one lookup here whose key the test sets itself, as every other
        /// WorkDataSource in these tests does too.
        /// </summary>
        [Fact]
        public Task WorkDataSource() => Surface(db => new WorkDataSourceRepository(db), () => new WorkDataSource { WorkDataSourceId = Guid.NewGuid(), Name = "PCCES" }, _ => { });

        [Fact]
        public async Task WorkItem()
        {
            var project = NewProject();
            await Surface(db => new WorkItemRepository(db), () => new WorkItem { ProjectId = project.ProjectId }, w => Assert.NotNull(w.Project));
        }

        [Fact]
        public async Task BasicWorkItem()
        {
            // An AnalysisWorkItem with no fields set is stored first so the seeded WorkItemMap has
            // an existing row to point at.
            var analysis = Add(new AnalysisWorkItem());
            await Surface(db => new BasicWorkItemRepository(db), () => new BasicWorkItem(), b => Assert.NotNull(Assert.Single(b.WorkItemMap).AnalysisWorkItem),
                b => Db.Add(new WorkItemMap { BasicWorkItemId = b.BasicWorkItemId, AnalysisWorkItemId = analysis.AnalysisWorkItemId }));
        }

        [Fact]
        public async Task AnalysisWorkItem()
        {
            var category = Add(new Category { Name = "material" });
            var unit = Add(new Unit { Name = "m3" });
            var materialType = Add(new MaterialType { Name = "steel" });
            var carbonSource = Add(new CarbonDataSource { Name = "EPA" });
            var workSource = Add(new WorkDataSource { WorkDataSourceId = Guid.NewGuid(), Name = "PCCES" });
            // AnalysisWorkItem carries both a Unit string and a UnitId; the lookup row is reached
            // through UnitNavigation, and the tuple checks that all five lookups load.
            await Surface(db => new AnalysisWorkItemRepository(db),
                () => new AnalysisWorkItem { CategoryId = category.CategoryId, UnitId = unit.UnitId, Unit = "m3", MaterialTypeId = materialType.MaterialTypeId, CarbonDataSourceId = carbonSource.CarbonDataSourceId, WorkDataSourceId = workSource.WorkDataSourceId },
                a => Assert.Equal(("material", "m3", "steel", "EPA", "PCCES"), (a.Category!.Name, a.UnitNavigation!.Name, a.MaterialType!.Name, a.CarbonDataSource!.Name, a.WorkDataSource!.Name)));
        }

        [Fact]
        public async Task GovernmentProgress()
        {
            var workItem = NewWorkItem();
            // GovernmentProgress links to a work item through WorkItemId, which takes the work
            // item's Id property.
            await Surface(db => new GovernmentProgressRepository(db), () => new GovernmentProgress { WorkItemId = workItem.Id, ReportDate = Today }, g => Assert.NotNull(g.WorkItem));
        }

        [Fact]
        public async Task PrivateProgress()
        {
            // PrivateProgress points at a FileOnConstruction row by its Id through FileId, so that
            // file is stored under a new project first.
            var file = Add(new FileOnConstruction { ProjectId = NewProject().ProjectId });
            await Surface(db => new PrivateProgressRepository(db), () => new PrivateProgress { FileId = file.Id, ReportDate = Today }, p => Assert.NotNull(p.File));
        }

        [Fact]
        public async Task TenderBudget()
        {
            var project = NewProject();
            await Surface(db => new TenderBudgetRepository(db), () => new TenderBudget { ProjectId = project.ProjectId }, t => Assert.NotNull(t.Project));
        }

        [Fact]
        public async Task ValuationPayment()
        {
            var workItem = NewWorkItem();
            // The payment takes the work item's project, and the seeded ValuationItem links both,
            // so the assertion can reach the work item through the payment.
            await Surface(db => new ValuationPaymentRepository(db), () => new ValuationPayment { ProjectId = workItem.ProjectId, ValuationDate = Today },
                v => Assert.NotNull(Assert.Single(v.ValuationItem).WorkItem),
                v => Db.Add(new ValuationItem { ValuationPaymentId = v.ValuationPaymentId, WorkItemId = workItem.Id }));
        }

        [Fact]
        public async Task ConstructionWork()
        {
            var project = NewProject();
            // Adding the area with a new City inside its graph stores both, so the
            // ConstructionWork below gets an area whose City can be loaded.
            var area = Add(new Area { City = new City { CityName = "Taipei" }, AreaName = "Da'an", PostalCode = "106" });
            await Surface(db => new ConstructionWorkRepository(db),
                () => new ConstructionWork { ProjectId = project.ProjectId, AreaId = area.AreaId, ConstructionWorkCode = "C1", ConstructionWorkName = "bridge", ContractNo = "K1" },
                w => { Assert.NotNull(w.Project); Assert.NotNull(w.Area!.City); });
        }

        [Fact]
        public async Task ConstructionLog()
        {
            // Each prerequisite comes from its own builder, so the log, the work item and the
            // submission sit under three different projects; these rows are linked by id alone.
            var project = NewProject();
            var workItem = NewWorkItem();
            var submission = NewSubmission();
            var labor = Add(new HumanResourceType());
            var machine = Add(new MachineType());
            await Surface(db => new ConstructionLogRepository(db), () => new ConstructionLog { ProjectId = project.ProjectId, ReportDate = Today },
                l =>
                {
                    // Overview and material are checked for their loaded WorkItem and Submission,
                    // while labor and machine are only counted.
                    Assert.NotNull(Assert.Single(l.ConstructionOverview).WorkItem);
                    Assert.NotNull(Assert.Single(l.ConstructionMaterial).Submission);
                    Assert.Single(l.ConstructionLabor);
                    Assert.Single(l.ConstructionMachine);
                },
                l => Db.AddRange(
                    new ConstructionOverview { ConstructionLogId = l.ConstructionLogId, WorkItemId = workItem.Id, Remark = "", ReportDate = Today },
                    new ConstructionMaterial { ConstructionLogId = l.ConstructionLogId, SubmissionId = submission.SubmissionId, ReportDate = Today },
                    new ConstructionLabor { ConstructionLogId = l.ConstructionLogId, HumanResourceTypeId = labor.HumanResourceTypeId, ReportDate = Today },
                    new ConstructionMachine { ConstructionLogId = l.ConstructionLogId, MachineTypeId = machine.MachineTypeId, ReportDate = Today }));
        }

        [Fact]
        public async Task ConstructionOverview()
        {
            // The log and the work item come from separate builders, so the overview joins rows
            // from two projects.
            var log = NewLog();
            var workItem = NewWorkItem();
            await Surface(db => new ConstructionOverviewRepository(db),
                () => new ConstructionOverview { ConstructionLogId = log.ConstructionLogId, WorkItemId = workItem.Id, Remark = "", ReportDate = Today },
                o => { Assert.NotNull(o.ConstructionLog); Assert.NotNull(o.WorkItem); });
        }

        [Fact]
        public async Task ConstructionLabor()
        {
            var log = NewLog();
            var type = Add(new HumanResourceType());
            await Surface(db => new ConstructionLaborRepository(db),
                () => new ConstructionLabor { ConstructionLogId = log.ConstructionLogId, HumanResourceTypeId = type.HumanResourceTypeId, ReportDate = Today },
                l => Assert.NotNull(l.HumanResourceType));
        }

        [Fact]
        public async Task ConstructionMachine()
        {
            var log = NewLog();
            var type = Add(new MachineType());
            await Surface(db => new ConstructionMachineRepository(db),
                () => new ConstructionMachine { ConstructionLogId = log.ConstructionLogId, MachineTypeId = type.MachineTypeId, ReportDate = Today },
                m => Assert.NotNull(m.MachineType));
        }

        [Fact]
        public async Task ConstructionMaterial()
        {
            var log = NewLog();
            var submission = NewSubmission();
            await Surface(db => new ConstructionMaterialRepository(db),
                () => new ConstructionMaterial { ConstructionLogId = log.ConstructionLogId, SubmissionId = submission.SubmissionId, ReportDate = Today },
                m => Assert.NotNull(m.Submission));
        }

        [Fact]
        public async Task Submission()
        {
            // The Submission below takes the standard's ProjectId, so both rows share one project,
            // unlike the builder-made rows next to them.
            var standard = Add(new QualityStandard { ProjectId = NewProject().ProjectId });
            var workItem = NewWorkItem();
            var log = NewLog();
            await Surface(db => new SubmissionRepository(db), () => new Submission { ProjectId = standard.ProjectId, QualityStandardId = standard.QualityStandardId },
                s =>
                {
                    Assert.NotNull(s.QualityStandard);
                    // The criteria row is seeded with one SubmissionData in its own graph, so a
                    // single Db.AddRange stores both levels.
                    Assert.Single(Assert.Single(s.EvaluationCriteria).SubmissionData);
                    // These five collections each get exactly one row from the seeding lambda; the
                    // ConstructionMaterial also needs the log stored above.
                    Assert.All(new IEnumerable<object>[] { s.SubmissionWorkItem, s.ConstructionMaterial, s.ContractorApplication, s.EvaluationResult, s.EvaluationRecord }, c => Assert.Single(c));
                },
                s => Db.AddRange(
                    new SubmissionWorkItem { SubmissionId = s.SubmissionId, WorkItemId = workItem.Id },
                    new EvaluationCriteria { SubmissionId = s.SubmissionId, PreSubmissionDate = Today, SubmissionData = { new SubmissionData() } },
                    new ConstructionMaterial { SubmissionId = s.SubmissionId, ConstructionLogId = log.ConstructionLogId, ReportDate = Today },
                    new ContractorApplication { SubmissionId = s.SubmissionId, ActualSubmissionDate = Today },
                    new EvaluationResult { SubmissionId = s.SubmissionId, ResponseDate = Today },
                    new EvaluationRecord { SubmissionId = s.SubmissionId }));
        }

        [Fact]
        public async Task SubmissionData()
        {
            // Criteria sit under a new submission from NewSubmission, which brings its own project
            // and QualityStandard.
            var criteria = Add(new EvaluationCriteria { SubmissionId = NewSubmission().SubmissionId, PreSubmissionDate = Today });
            await Surface(db => new SubmissionDataRepository(db), () => new SubmissionData { EvaluationCriteriaId = criteria.EvaluationCriteriaId },
                d => Assert.Single(d.SubmissionDataFile),
                d => Db.Add(new SubmissionDataFile { SubmissionDataId = d.SubmissionDataId }));
        }

        [Fact]
        public async Task SubmissionWorkItem()
        {
            var submission = NewSubmission();
            var workItem = NewWorkItem();
            await Surface(db => new SubmissionWorkItemRepository(db), () => new SubmissionWorkItem { SubmissionId = submission.SubmissionId, WorkItemId = workItem.Id },
                s => { Assert.NotNull(s.Submission); Assert.NotNull(s.WorkItem); });
        }

        [Fact]
        public async Task EvaluationCriteria()
        {
            var submission = NewSubmission();
            await Surface(db => new EvaluationCriteriaRepository(db), () => new EvaluationCriteria { SubmissionId = submission.SubmissionId, PreSubmissionDate = Today },
                c => Assert.Single(Assert.Single(c.SubmissionData).SubmissionDataFile),
                c => Db.Add(new SubmissionData { EvaluationCriteriaId = c.EvaluationCriteriaId, SubmissionDataFile = { new SubmissionDataFile() } }));
        }

        [Fact]
        public async Task FileOnConstruction()
        {
            var project = NewProject();
            await Surface(db => new FileOnConstructionRepository(db), () => new FileOnConstruction { ProjectId = project.ProjectId }, f => Assert.NotNull(f.Project));
        }

        [Fact]
        public async Task FileConstructionPhoto()
        {
            var project = NewProject();
            // PhotoInformation links to the photo file through FileId and carries one
            // PhotoComment, so the assertion checks two collections deep.
            await Surface(db => new FileConstructionPhotoRepository(db), () => new FileConstructionPhoto { ProjectId = project.ProjectId },
                f => Assert.Single(Assert.Single(f.PhotoInformation).PhotoComment),
                f => Db.Add(new PhotoInformation { FileId = f.Id, ShootingDate = Today, PhotoComment = { new PhotoComment() } }));
        }
    }

    public class RepositoryRuleTests : StandIn<IGBMSPMISContext>
    {
        [Fact]
        public async Task BatchAnswersFalseWhenItsSaveFails()
        {
            // The ProjectId is a fresh Guid with no Project row behind it. The database, with its
            // foreign keys on, rejects the insert, and CreateBatchAsync catches that failure and
            // answers false instead of throwing.
            var orphan = new ContactInfo { ProjectId = Guid.NewGuid() };
            Assert.False(await new ContactInfoRepository(NewContext()).CreateBatchAsync(new[] { orphan }));
        }

        [Fact]
        public async Task GetByIdAnswersNullForAnAbsentKey()
        {
            // FindAsync answers null when no row has the key, and GetByIdAsync passes that null
            // straight through.
            Assert.Null(await new ProjectRepository(NewContext()).GetByIdAsync(Guid.NewGuid()));
        }

        [Fact]
        public async Task UpdateIsSeenFromAFreshContext()
        {
            var project = Add(new Project { ProjectAddress = "Taipei" });
            var repository = new ProjectRepository(NewContext());
            // The read entity is tracked by the repository's context, so the same object can go
            // straight into UpdateAsync.
            var read = await repository.GetByIdAsync(project.ProjectId);
            read.ProjectName = "Bridge";
            await repository.UpdateAsync(read);
            // The new name must be visible from another context, which shows UpdateAsync actually
            // saved the change.
            Assert.Equal("Bridge", NewContext().Project.Single().ProjectName);
        }

        [Fact]
        public async Task DeleteOfARowWithChildrenIsRefused()
        {
            var project = Add(new Project { ProjectAddress = "Taipei" });
            Add(new ContactInfo { ProjectId = project.ProjectId });
            var repository = new ProjectRepository(NewContext());
            // The repository's context loaded only the project, not its ContactInfo, so the
            // database refuses the delete while that child row still points at the project.
            await Assert.ThrowsAsync<DbUpdateException>(async () => await repository.DeleteAsync((await repository.GetByIdAsync(project.ProjectId))!));
            // The project row remains after the refused delete.
            Assert.Single(NewContext().Project);
        }
    }

    public class RecursionServiceTests
    {
        [Fact]
        public void BuildsTheTreeRootsFirst()
        {
            var folder = new FileOnConstruction { Id = Guid.NewGuid(), Name = "plans" };
            var sub = new FileOnConstruction { Id = Guid.NewGuid(), ParentId = folder.Id, Name = "site" };
            var file = new FileOnConstruction { Id = Guid.NewGuid(), ParentId = sub.Id, Name = "a.pdf" };
            var other = new FileOnConstruction { Id = Guid.NewGuid(), Name = "b.pdf" };
            // The list is out of order, with the file first and its parent folder last, so
            // children come before their parents in it.
            var all = new List<FileOnConstruction> { file, folder, other, sub };

            // Roots keep their order in all, so the filter gives folder then other, and the same
            // list is searched for each level of children.
            var tree = new RecursionService().GetRecursion(all.Where(f => f.ParentId == null).ToList(), all);

            // The roots appear in the order they were given, folder then other, since both have a
            // null ParentId.
            Assert.Equal(new[] { folder, other }, tree.Select(t => t.Data));
            var site = Assert.Single(tree[0].Children);
            Assert.Same(sub, site.Data);
            Assert.Same(file, Assert.Single(site.Children).Data);
            // The trace ends there: a.pdf, two levels down, has no children, and other.pdf at the
            // top has none either.
            Assert.Empty(site.Children[0].Children);
            Assert.Empty(tree[1].Children);
        }
    }
}
