/*
 * Builds the Entity Framework Core model that maps the PMIS entity classes onto SQL Server tables,
 * one modelBuilder.Entity block per entity. Each block sets the key, string lengths, NOT NULL
 * rules, server-side defaults, column descriptions and the foreign keys to parent rows. Project is
 * the parent of most tables directly, and deeper chains hang below it, such as Submission to
 * EvaluationCriteria to SubmissionData to SubmissionDataFile, or ConstructionLog to its labor,
 * machine, material and overview rows. EF runs this once per context type and caches the result,
 * so an edit here changes queries, SaveChanges and migrations for every context instance. Every
 * relationship except ConstructionWork to Area uses ClientSetNull, so no delete cascades in the
 * database.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace ZentaTia.PELLERIX.PMIS;

public partial class IGBMSPMISContext : DbContext
{
    /// <summary>
    /// Fluent settings here take precedence over data annotations and naming conventions on the
    /// entity classes. The blocks are independent of one another, so their order does not matter. A
    /// relationship needs both navigation properties named in HasOne and WithMany to exist on the
    /// entity classes.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Alert rows belong to one Project, reached from the project through its Alert collection,
        // and each alert owns the AlertScope rows configured in the next block.
        modelBuilder.Entity<Alert>(entity =>
        {
            // The primary key constraint is given its exact database name so the model matches the
            // existing table. Changing the name here makes the next migration drop and re-create
            // the primary key.
            entity.HasKey(e => e.AlertId).HasName("PK__Alert__EBB16A8D7D391B22");

            // Because the key has a SQL default, EF treats it as generated on add. A new Alert
            // whose AlertId is still Guid.Empty is inserted without the column, SQL Server fills
            // it with newid(), and EF reads the generated value back into the entity. An AlertId
            // set in code is sent as is.
            entity.Property(e => e.AlertId)
                .HasDefaultValueSql("(newid())")
                .HasComment("警示條件識別項");
            // Required with no default: EF Core does not check this before saving, so a null
            // Indicator is sent as NULL and SQL Server rejects the insert. A value longer than 100
            // characters is likewise refused by the database, not by EF.
            entity.Property(e => e.Indicator)
                .IsRequired()
                .HasMaxLength(100)
                .HasComment("警示指標");
            entity.Property(e => e.IsEnabled).HasComment("是否啟用,0=未啟用、1=已啟用");
            // EF leaves a property out of the INSERT when it still holds its CLR default, which is
            // null for a string. A new Alert with Modify left null is therefore stored with the
            // empty-string default instead of failing the NOT NULL rule. An explicit value is
            // always sent.
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            // Same omit-on-default rule as Modify: a null ModifyId is left out of the INSERT and
            // the database writes its fixed default text. Every row saved without an editor id
            // gets that same value.
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.ProjectId).HasComment("專案Id識別項");
            // getdate() gives the database server's local time, applied only when the row is
            // inserted with UpdateTime at its CLR default. Later updates send whatever the
            // application put in the property. The datetime type rounds to steps of about 3 ms, so
            // a value ending in .001 seconds is stored as .000, and .999 rolls over to the next
            // whole second.
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");

            // ClientSetNull means EF nulls ProjectId on alerts it is tracking when their project
            // is deleted. If ProjectId is not nullable, EF cannot do that and SaveChanges fails
            // instead. The database constraint itself has no cascade, so SQL Server refuses to
            // delete a project row that untracked alerts still reference.
            entity.HasOne(d => d.Project).WithMany(p => p.Alert)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("Alert_Project");
        });

        // Each AlertScope is one threshold of an Alert: ScopeValue and ScopeUnit are compared by
        // the operator coded in CalucateType, and AlertTitle holds the text shown for the range.
        modelBuilder.Entity<AlertScope>(entity =>
        {
            // Like Alert, the key constraint keeps its existing database name. Renaming it here
            // changes the schema at the next migration.
            entity.HasKey(e => e.AlertScopeId).HasName("PK__AlertSco__43AAC0638D4B2F53");

            entity.Property(e => e.AlertScopeId)
                .HasDefaultValueSql("(newid())")
                .HasComment("警示範圍識別項");
            entity.Property(e => e.AlertId).HasComment("警示條件識別項");
            entity.Property(e => e.AlertTitle)
                .IsRequired()
                .HasMaxLength(128)
                .HasComment("警示範圍文字");
            // The operator codes 1 to 5 exist only as a column description. No check constraint is
            // configured, so the database accepts any integer, and code reading this column has to
            // handle values outside 1 to 5.
            entity.Property(e => e.CalucateType).HasComment("1:等於 2:大於 3:小於 4 大於等於 5:小於等於");
            entity.Property(e => e.ScopeUnit)
                .IsRequired()
                .HasMaxLength(100)
                .HasComment("警示範圍單位");
            entity.Property(e => e.ScopeValue).HasComment("警示範圍數值");

            // ClientSetNull again: deleting an Alert does not remove its scopes in the database,
            // and the FK_AlertScope_Alert constraint blocks deleting an alert that still has scope
            // rows stored.
            entity.HasOne(d => d.Alert).WithMany(p => p.AlertScope)
                .HasForeignKey(d => d.AlertId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_AlertScope_Alert");
        });

        // No HasKey call, so EF takes AnalysisWorkItemId as the key by convention (a property
        // named after the type plus Id), and the primary key constraint name also comes from
        // convention. BasicWorkItem rows are tied to these through WorkItemMap further down.
        modelBuilder.Entity<AnalysisWorkItem>(entity =>
        {
            entity.Property(e => e.AnalysisWorkItemId)
                .HasDefaultValueSql("(newid())")
                .HasComment("分析工項識別項");
            entity.Property(e => e.Alias)
                .HasMaxLength(50)
                .HasComment("別名");
            entity.Property(e => e.Carbon).HasComment("碳排量");
            // CarbonDataSourceId, CategoryId, MaterialTypeId, UnitId and WorkDataSourceId are
            // configured here only as columns with descriptions. This method defines no foreign
            // key for them, so nothing configured here makes the database check that they point at
            // existing rows.
            entity.Property(e => e.CarbonDataSourceId).HasComment("碳足跡資料來源識別項");
            entity.Property(e => e.CarbonName)
                .HasMaxLength(50)
                .HasComment("碳排名稱");
            entity.Property(e => e.CategoryId).HasComment("分類識別項");
            entity.Property(e => e.CommonName)
                .HasMaxLength(50)
                .HasComment("俗名");
            entity.Property(e => e.ExternalCode)
                .HasMaxLength(50)
                .HasComment("工項外碼");
            entity.Property(e => e.ItemCategory)
                .HasMaxLength(50)
                .HasComment("項目種類");
            // Required with an empty-string default, so an ItemName left null on insert is stored
            // as an empty string. The 200-character limit is enforced by SQL Server, not by EF.
            entity.Property(e => e.ItemName)
                .IsRequired()
                .HasMaxLength(200)
                .HasDefaultValue("")
                .HasComment("分析工項名稱");
            entity.Property(e => e.ItemNameEN)
                .HasMaxLength(50)
                .HasComment("分析工項英文名稱");
            entity.Property(e => e.MaterialTypeId).HasComment("材料種類識別項");
            // RefItemCode follows the same rule: null on insert becomes an empty string, and it is
            // NOT NULL afterwards. A later update that sets it to null is sent as NULL and
            // rejected.
            entity.Property(e => e.RefItemCode)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("工項代碼");
            entity.Property(e => e.Remark)
                .HasMaxLength(50)
                .HasComment("備註");
            entity.Property(e => e.Specification)
                .HasMaxLength(50)
                .HasComment("規格");
            // Unit text is required and defaults to empty, while UnitId below is a separate
            // optional identifier. The two are not tied together here, so they can disagree.
            entity.Property(e => e.Unit)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("單位");
            entity.Property(e => e.UnitId).HasComment("單位識別項");
            entity.Property(e => e.UnitPrice).HasComment("價錢");
            entity.Property(e => e.WorkDataSourceId).HasComment("工項資料來源識別項");
        });

        // Area has no key or default settings here, so its key and any value generation follow EF
        // conventions for the key property's CLR type.
        modelBuilder.Entity<Area>(entity =>
        {
            entity.Property(e => e.AreaName)
                .IsRequired()
                .HasMaxLength(50);
            // PostalCode is optional and limited to 10 characters. A longer value is rejected by
            // the database when saved.
            entity.Property(e => e.PostalCode).HasMaxLength(10);

            // Each Area belongs to one City. ClientSetNull plus a non-cascading constraint means a
            // city that still has stored areas cannot be deleted.
            entity.HasOne(d => d.City).WithMany(p => p.Area)
                .HasForeignKey(d => d.CityId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Area_City");
        });

        // BasicWorkItem mirrors most AnalysisWorkItem columns but stores TotalCarbon and
        // TotalPrice, where AnalysisWorkItem stores Carbon and UnitPrice. The key is again found
        // by convention from BasicWorkItemId.
        modelBuilder.Entity<BasicWorkItem>(entity =>
        {
            entity.Property(e => e.BasicWorkItemId)
                .HasDefaultValueSql("(newid())")
                .HasComment("基本工項識別項");
            entity.Property(e => e.Alias)
                .HasMaxLength(50)
                .HasComment("別名");
            entity.Property(e => e.CommonName)
                .HasMaxLength(50)
                .HasComment("俗名");
            entity.Property(e => e.ExternalCode)
                .HasMaxLength(50)
                .HasComment("工項外碼");
            entity.Property(e => e.ItemCategory)
                .HasMaxLength(50)
                .HasComment("項目種類");
            // A null ItemName on insert becomes an empty string through the database default. The
            // 200-character limit matches AnalysisWorkItem.ItemName, so names copied between the
            // two tables fit.
            entity.Property(e => e.ItemName)
                .IsRequired()
                .HasMaxLength(200)
                .HasDefaultValue("")
                .HasComment("基本工項名稱");
            entity.Property(e => e.MaterialTypeId).HasComment("材料種類識別項");
            // RefItemCode is required with an empty default here, while WorkItem.RefItemCode
            // further down is optional, so a work item can carry NULL where a basic item always
            // carries at least an empty string.
            entity.Property(e => e.RefItemCode)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("工項代碼");
            entity.Property(e => e.Remark)
                .HasMaxLength(50)
                .HasComment("備註");
            entity.Property(e => e.Specification)
                .HasMaxLength(50)
                .HasComment("規格");
            // TotalCarbon and TotalPrice are plain columns with no computed-column setting. The
            // database stores whatever the application writes and does not derive them from other
            // rows.
            entity.Property(e => e.TotalCarbon).HasComment("碳排量");
            entity.Property(e => e.TotalPrice).HasComment("單價");
            entity.Property(e => e.Unit)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("單位");
            entity.Property(e => e.UnitId).HasComment("單位識別項");
            entity.Property(e => e.WorkDataSourceId).HasComment("工項資料來源識別項");
            // WorkNameEN is limited to 50 characters, a quarter of the 200 allowed for ItemName,
            // so a full English translation of a long name can exceed it and fail on save.
            entity.Property(e => e.WorkNameEN)
                .HasMaxLength(50)
                .HasComment("基本工項名稱英文");
        });

        // Calendar entries belong to a Project and own CalendarUser and Notify rows, both
        // configured below, which point back to them through CalendarId.
        modelBuilder.Entity<Calendar>(entity =>
        {
            // The key is filled by newid() when left at Guid.Empty on insert, as with the other
            // GUID keys in this model.
            entity.Property(e => e.CalendarId)
                .HasDefaultValueSql("(newid())")
                .HasComment("行事曆識別項");
            // The default of 1 is applied only when EF omits the column, which happens when the
            // property still holds its CLR default. If CalendarTypeId is a non-nullable int, a new
            // entry saved with 0 is stored as 1, and 0 can only be written by a later update.
            entity.Property(e => e.CalendarTypeId)
                .HasDefaultValue(1)
                .HasComment("行事曆類型 1.活動 2.工作");
            entity.Property(e => e.Color)
                .IsRequired()
                .HasMaxLength(50)
                .HasComment("色碼");
            // CreateTime has no default, so the application has to set it. If the property is a
            // non-nullable DateTime left unset, DateTime.MinValue lies below the lowest value the
            // SQL Server datetime type holds and the insert fails.
            entity.Property(e => e.CreateTime)
                .HasColumnType("datetime")
                .HasComment("建立時間");
            entity.Property(e => e.EndDate).HasComment("結束日期");
            entity.Property(e => e.EndTime).HasComment("結束時間");
            // IsDelete is only a flag column. Setting it leaves the row and its CalendarUser and
            // Notify children in the table.
            entity.Property(e => e.IsDelete).HasComment("是否刪除");
            entity.Property(e => e.Location)
                .HasMaxLength(512)
                .HasComment("地點");
            entity.Property(e => e.ProjectId).HasComment("專案識別項");
            entity.Property(e => e.Remark)
                .HasMaxLength(1024)
                .HasComment("備註");
            entity.Property(e => e.StartDate).HasComment("開始日期");
            entity.Property(e => e.StartTime).HasComment("開始時間");
            // TaskTypeId codes 1 to 3 and TimeTypeId codes 1 and 2 are documentation only. Nothing
            // here limits either column to those values.
            entity.Property(e => e.TaskTypeId).HasComment("1.待辦追蹤,2.延遲提醒,3.驗收排程");
            entity.Property(e => e.TimeTypeId).HasComment("1.全天 2.指定日期");
            entity.Property(e => e.Title)
                .IsRequired()
                .HasMaxLength(512)
                .HasComment("行事曆標題");
            entity.Property(e => e.UpdateTime)
                .HasColumnType("datetime")
                .HasComment("更新時間");
            // UserId allows 450 characters here, while ProjectRoleUser.UserId below allows 128. A
            // value longer than 128 fits in this table but would be refused there. Left null on
            // insert, it takes the database default.
            entity.Property(e => e.UserId)
                .IsRequired()
                .HasMaxLength(450)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("使用者Id");

            // ClientSetNull with a non-cascading FK_Calendar_ToProject: a project with stored
            // calendar entries cannot be deleted until those entries are removed.
            entity.HasOne(d => d.Project).WithMany(p => p.Calendar)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Calendar_ToProject");
        });

        // CalendarUser links a calendar entry to a user id string. No unique index on CalendarId
        // and UserId is configured, so the same user can be attached to one entry more than once.
        modelBuilder.Entity<CalendarUser>(entity =>
        {
            // Only the key default and UserId are configured explicitly here. CalendarId and any
            // other columns take their mapping from conventions on the entity class.
            entity.Property(e => e.CalendarUserId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.UserId)
                .IsRequired()
                .HasMaxLength(450)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");

            // Deleting a Calendar does not cascade to its CalendarUser rows in the database. They
            // have to be removed first, or the constraint refuses the delete.
            entity.HasOne(d => d.Calendar).WithMany(p => p.CalendarUser)
                .HasForeignKey(d => d.CalendarId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_CalendarUser_ToCalendar");
        });

        // Category is a lookup table of work-item classifications. It has an explicit primary key
        // constraint name and no relationships configured here.
        modelBuilder.Entity<Category>(entity =>
        {
            entity.HasKey(e => e.CategoryId).HasName("PK__Category__19093A2B762CDC8B");

            entity.Property(e => e.CategoryId)
                .HasDefaultValueSql("(newid())")
                .HasComment("工項分類識別項");
            // Unlike most required strings in this model, Name defaults to "-" rather than empty,
            // so a category inserted with a null Name is stored as "-".
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(100)
                .HasDefaultValue("-")
                .HasComment("名稱");
            // Sort holds one of four category codes according to its description. Nothing here
            // enforces that range.
            entity.Property(e => e.Sort).HasComment("1.材料、2.機具、3.人力、4.雜項");
        });

        // City only sets its name as required and up to 50 characters. Areas point to it through
        // FK_Area_City, configured in the Area block.
        modelBuilder.Entity<City>(entity =>
        {
            entity.Property(e => e.CityName)
                .IsRequired()
                .HasMaxLength(50);
        });

        // ConstructionLabor is one labor line of a ConstructionLog, typed by a HumanResourceType.
        // Both parents are required for navigation but neither delete cascades.
        modelBuilder.Entity<ConstructionLabor>(entity =>
        {
            entity.Property(e => e.ConstructionLaborId).HasDefaultValueSql("(newid())");
            // ReportDate is filled with the server's getdate() only when inserted at its CLR
            // default. No column type is set here, so its storage type follows the entity class
            // and conventions.
            entity.Property(e => e.ReportDate).HasDefaultValueSql("(getdate())");

            // Deleting a ConstructionLog while labor rows still reference it is refused by
            // FK_ConstructionLabor_ConstructionLog. Children have to be removed before the log.
            entity.HasOne(d => d.ConstructionLog).WithMany(p => p.ConstructionLabor)
                .HasForeignKey(d => d.ConstructionLogId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionLabor_ConstructionLog");

            // HumanResourceType rows cannot be deleted while any labor line uses them, since this
            // constraint does not cascade either.
            entity.HasOne(d => d.HumanResourceType).WithMany(p => p.ConstructionLabor)
                .HasForeignKey(d => d.HumanResourceTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionLabor_HumanResourceType");
        });

        // ConstructionLog is a per-project daily site log. ConstructionLabor, ConstructionMachine,
        // ConstructionMaterial and ConstructionOverview rows all point to it through
        // ConstructionLogId.
        modelBuilder.Entity<ConstructionLog>(entity =>
        {
            entity.Property(e => e.ConstructionLogId)
                .HasDefaultValueSql("(newid())")
                .HasComment("施工日誌識別項");
            entity.Property(e => e.ActualProgress).HasComment("實際進度");
            entity.Property(e => e.AfternoonWeather).HasComment("下午天氣");
            entity.Property(e => e.ConstructionDayType).HasComment("停工半日設定");
            entity.Property(e => e.ContractorNotice)
                .HasMaxLength(512)
                .HasComment("通知協力廠商辦理事項");
            // DocumentNumber is NOT NULL but defaults to empty, so several logs inserted without
            // one all share the empty string. No unique constraint is configured to stop that.
            entity.Property(e => e.DocumentNumber)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("文件編號");
            entity.Property(e => e.ImportantRecord)
                .HasMaxLength(512)
                .HasComment("重要事項紀錄");
            // InsuranceCount and the Is… flags that follow are plain columns with descriptions
            // only. No defaults or checks are configured for them here.
            entity.Property(e => e.InsuranceCount).HasComment("保險人數");
            entity.Property(e => e.IsInspectPPE).HasComment("檢查勞工個人防護具");
            entity.Property(e => e.IsLaborInsurance).HasComment("勞工保險");
            entity.Property(e => e.IsPreworkTraining).HasComment("實施勤前教育");
            entity.Property(e => e.IsProfessionalEngineer).HasComment("技術士專業工程");
            entity.Property(e => e.IsSafetyInspection).HasComment("執行職業安全衛生常見缺失態樣檢查");
            entity.Property(e => e.IsSpecialInspection).HasComment("執行工區防護特別檢查");
            // Modifier and ModifyId are configured without descriptions but with the same
            // omit-on-null defaults as elsewhere. This table names the editor column Modifier,
            // while Alert and the design-file tables use Modify.
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            entity.Property(e => e.MorningWeather).HasComment("上午天氣");
            entity.Property(e => e.OtherItem)
                .HasMaxLength(50)
                .HasComment("其他事項");
            entity.Property(e => e.PlannedProgress).HasComment("預定進度");
            entity.Property(e => e.ProjectId).HasComment("專案識別項");
            // ReportDate defaults to the server's date at insert, while UpdateTime below defaults
            // to getdate() in the datetime type. Both are set only on insert and are not refreshed
            // by updates.
            entity.Property(e => e.ReportDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("填報日期");
            entity.Property(e => e.SamplingTestRecord)
                .HasMaxLength(512)
                .HasComment("施工取樣試驗紀錄");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");

            // A project with stored logs cannot be deleted through the database, because
            // FK_ConstructionLog_Project does not cascade.
            entity.HasOne(d => d.Project).WithMany(p => p.ConstructionLog)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionLog_Project");
        });

        // ConstructionMachine records one machine line of a ConstructionLog, typed by a
        // MachineType. Like the labor table, its ReportDate defaults to getdate() on insert.
        modelBuilder.Entity<ConstructionMachine>(entity =>
        {
            entity.Property(e => e.ConstructionMachineId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.ReportDate).HasDefaultValueSql("(getdate())");

            entity.HasOne(d => d.ConstructionLog).WithMany(p => p.ConstructionMachine)
                .HasForeignKey(d => d.ConstructionLogId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionMachine_ConstructionLog");

            // The constraint name spells MachinType while the entity is MachineType. The string is
            // matched exactly against the database, so it has to stay as written unless the
            // database constraint is renamed too.
            entity.HasOne(d => d.MachineType).WithMany(p => p.ConstructionMachine)
                .HasForeignKey(d => d.MachineTypeId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionMachine_MachinType");
        });

        // ConstructionMaterial ties a ConstructionLog to the Submission of the material used, so
        // material use in daily logs can be traced to submission records.
        modelBuilder.Entity<ConstructionMaterial>(entity =>
        {
            entity.Property(e => e.ConstructionMaterialId).HasDefaultValueSql("(newid())");
            // Remark is capped at 50 characters here, while many other Remark columns in this
            // model allow 512 or 1024. Text moved between them can fail on save.
            entity.Property(e => e.Remark).HasMaxLength(50);
            entity.Property(e => e.ReportDate).HasDefaultValueSql("(getdate())");

            entity.HasOne(d => d.ConstructionLog).WithMany(p => p.ConstructionMaterial)
                .HasForeignKey(d => d.ConstructionLogId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionMaterial_ConstructionLog");

            // A Submission referenced by any material line cannot be deleted, since
            // FK_ConstructionMaterial_Submission has no cascade.
            entity.HasOne(d => d.Submission).WithMany(p => p.ConstructionMaterial)
                .HasForeignKey(d => d.SubmissionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionMaterial_Submission");
        });

        // ConstructionOverview records, per ConstructionLog and WorkItem, the quantity reported by
        // the contractor and the quantity reported by supervision as two separate columns.
        modelBuilder.Entity<ConstructionOverview>(entity =>
        {
            entity.Property(e => e.ConstructionOverviewId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.ContractorQuantity).HasComment("施工數量");
            entity.Property(e => e.Remark).HasMaxLength(50);
            entity.Property(e => e.ReportDate).HasDefaultValueSql("(getdate())");
            // ContractorQuantity and SupervisionQuantity are stored independently. Nothing here
            // keeps them equal or derives one from the other.
            entity.Property(e => e.SupervisionQuantity).HasComment("監造數量");

            entity.HasOne(d => d.ConstructionLog).WithMany(p => p.ConstructionOverview)
                .HasForeignKey(d => d.ConstructionLogId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionOverview_ConstructionLog");

            // WorkItem rows referenced by overview lines cannot be deleted until those lines are
            // removed.
            entity.HasOne(d => d.WorkItem).WithMany(p => p.ConstructionOverview)
                .HasForeignKey(d => d.WorkItemId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionOverview_WorkItem");
        });

        // ConstructionWork holds a project's general engineering data and links to an Area as well
        // as a Project.
        modelBuilder.Entity<ConstructionWork>(entity =>
        {
            entity.Property(e => e.ConstructionWorkId)
                .HasDefaultValueSql("(newid())")
                .HasComment("工程基本資料識別項");
            entity.Property(e => e.Address)
                .HasMaxLength(128)
                .HasComment("工程施作地點(簡述工地位置)");
            entity.Property(e => e.AreaId).HasComment("鄉鎮市");
            entity.Property(e => e.BidAwardDate).HasComment("統包決標日期");
            entity.Property(e => e.CaseName)
                .HasMaxLength(128)
                .HasComment("案名");
            // ConstructionDays excludes extensions and ExtensionDays holds them, going by their
            // descriptions. No total is stored here, so any code needing the full duration adds
            // the two, for example 300 plus 30 gives 330 days.
            entity.Property(e => e.ConstructionDays).HasComment("施工天數(不含展延)");
            entity.Property(e => e.ConstructionStartDate).HasComment("施工階段開工日期(尚未開工免填)");
            entity.Property(e => e.ConstructionWorkCode)
                .HasMaxLength(50)
                .HasComment("工程代碼");
            entity.Property(e => e.ConstructionWorkEnglishName)
                .HasMaxLength(512)
                .HasComment("工程英文名稱");
            entity.Property(e => e.ConstructionWorkName)
                .HasMaxLength(512)
                .HasComment("工程名稱");
            entity.Property(e => e.ContractAliasNo)
                .HasMaxLength(50)
                .HasComment("契約別號");
            entity.Property(e => e.ContractNo)
                .HasMaxLength(50)
                .HasComment("契約編號");
            entity.Property(e => e.DayReportType)
                .HasMaxLength(50)
                .HasComment("日報表類型");
            entity.Property(e => e.EstimatedCompletionDate).HasComment("預定完工日期");
            entity.Property(e => e.Explain)
                .HasMaxLength(1024)
                .HasComment("說明");
            entity.Property(e => e.ExtensionDays).HasComment("展延天數(無則免填)");
            // A default of true applies only when EF omits the column. If IsEdit is a non-nullable
            // bool, false is its CLR default, so a new row saved with false is stored as true. EF
            // Core logs a warning about such bool defaults when the model is built.
            entity.Property(e => e.IsEdit)
                .HasDefaultValue(true)
                .HasComment("編輯工項管理");
            entity.Property(e => e.Overview)
                .HasMaxLength(1024)
                .HasComment("概述");
            entity.Property(e => e.ProcurementCategory)
                .HasMaxLength(50)
                .HasComment("採購類別");
            entity.Property(e => e.ProjectId).HasComment("專案識別項");
            entity.Property(e => e.Remark)
                .HasMaxLength(1024)
                .HasComment("備註");
            entity.Property(e => e.Supervision)
                .HasMaxLength(50)
                .HasComment("監造方式");
            // TWD97_X and TWD97_Y hold grid coordinates as two plain columns. No spatial type or
            // range check is configured.
            entity.Property(e => e.TWD97_X).HasComment("x座標(TWD97)");
            entity.Property(e => e.TWD97_Y).HasComment("y座標(TWD97)");
            entity.Property(e => e.TotalCarbonEmission).HasComment("預計總碳排量");
            entity.Property(e => e.WinningBidAmount).HasComment("統包決標金額");
            entity.Property(e => e.WinningYear).HasComment("決標年度");
            entity.Property(e => e.WorkUnit)
                .HasMaxLength(50)
                .HasComment("工作案所屬單位");

            // No OnDelete is given here, so EF uses its convention: cascade if AreaId is a
            // required foreign key, ClientSetNull if it is optional. This is the only relationship
            // in this method whose delete behavior is left to convention.
            entity.HasOne(d => d.Area).WithMany(p => p.ConstructionWork)
                .HasForeignKey(d => d.AreaId)
                .HasConstraintName("FK_ConstructionWork_ToArea");

            // FK_ConstructionWork_ToProject does not cascade, so a project with stored
            // construction-work data cannot be deleted directly.
            entity.HasOne(d => d.Project).WithMany(p => p.ConstructionWork)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ConstructionWork_ToProject");
        });

        // ContactInfo keeps the names, phones and e-mails of the design, construction-management,
        // contractor and supervising parties for a project, all as optional text columns.
        modelBuilder.Entity<ContactInfo>(entity =>
        {
            entity.Property(e => e.ContactInfoId)
                .HasDefaultValueSql("(newid())")
                .HasComment("聯絡資料識別項");
            entity.Property(e => e.AuthorityName)
                .HasMaxLength(50)
                .HasComment("主辦機關名稱");
            // Every contact column, e-mails included, is limited to 50 characters. An address or
            // unit name longer than that is refused by the database on save.
            entity.Property(e => e.ConstructionContactEmail)
                .HasMaxLength(50)
                .HasComment("聯絡人E-mail(施工階段)");
            entity.Property(e => e.ConstructionContactName)
                .HasMaxLength(50)
                .HasComment("聯絡人姓名(施工階段)");
            entity.Property(e => e.ConstructionContactPhone)
                .HasMaxLength(50)
                .HasComment("聯絡人電話(施工階段)");
            entity.Property(e => e.ConstructionWorkContactEmail)
                .HasMaxLength(50)
                .HasComment("聯絡人E-mail(工程管理單位)");
            entity.Property(e => e.ConstructionWorkContactName)
                .HasMaxLength(50)
                .HasComment("聯絡人姓名(工程管理單位)");
            entity.Property(e => e.ConstructionWorkContactPhone)
                .HasMaxLength(50)
                .HasComment("聯絡人電話(工程管理單位)");
            entity.Property(e => e.ConstructionWorkManager)
                .HasMaxLength(50)
                .HasComment("負責人姓名(工程管理單位)");
            entity.Property(e => e.ConstructionWorkUnit)
                .HasMaxLength(50)
                .HasComment("負責單位名稱(工程管理單位)");
            entity.Property(e => e.ContractorContactEmail)
                .HasMaxLength(50)
                .HasComment("聯絡人E-mail(施工廠商)");
            entity.Property(e => e.ContractorContactName)
                .HasMaxLength(50)
                .HasComment("聯絡人姓名(施工廠商)");
            entity.Property(e => e.ContractorContactPhone)
                .HasMaxLength(50)
                .HasComment("聯絡人電話(施工廠商)");
            entity.Property(e => e.ContractorManager)
                .HasMaxLength(50)
                .HasComment("負責人姓名(施工廠商)");
            entity.Property(e => e.ContractorUnit)
                .HasMaxLength(50)
                .HasComment("負責單位名稱(施工廠商)");
            entity.Property(e => e.DesignContactEmail)
                .HasMaxLength(50)
                .HasComment("聯絡人E-mail(設計階段)");
            entity.Property(e => e.DesignContactName)
                .HasMaxLength(50)
                .HasComment("聯絡人姓名(設計階段)");
            entity.Property(e => e.DesignContactPhone)
                .HasMaxLength(50)
                .HasComment("聯絡人電話(設計階段)");
            entity.Property(e => e.DesignUnit)
                .HasMaxLength(50)
                .HasComment("設計單位名稱");
            entity.Property(e => e.Designer)
                .HasMaxLength(50)
                .HasComment("設計人姓名");
            entity.Property(e => e.ProjectId).HasComment("專案識別項");
            entity.Property(e => e.SupervisingContactEmail)
                .HasMaxLength(50)
                .HasComment("聯絡人E-mail(監造廠商)");
            entity.Property(e => e.SupervisingContactName)
                .HasMaxLength(50)
                .HasComment("聯絡人姓名(監造廠商)");
            entity.Property(e => e.SupervisingContactPhone)
                .HasMaxLength(50)
                .HasComment("聯絡人電話(監造廠商)");
            entity.Property(e => e.SupervisingManager)
                .HasMaxLength(50)
                .HasComment("負責人姓名(監造廠商)");
            entity.Property(e => e.SupervisingUnit)
                .HasMaxLength(50)
                .HasComment("負責單位名稱(監造廠商)");

            // ContactInfo rows block deletion of their Project through a non-cascading constraint.
            entity.HasOne(d => d.Project).WithMany(p => p.ContactInfo)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContactInfo_ToProject");
        });

        // ContractorApplication records a contractor's application under a Submission, including
        // rejection and resubmission details.
        modelBuilder.Entity<ContractorApplication>(entity =>
        {
            entity.Property(e => e.ContractorApplicationId)
                .HasDefaultValueSql("(newid())")
                .HasComment("施工廠商申請資料");
            // ActualSubmissionDate defaults to the server's getdate() on insert, so an application
            // saved without the date is stamped with the time it was inserted.
            entity.Property(e => e.ActualSubmissionDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("實際送審日期");
            entity.Property(e => e.Applicant)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("申請人");
            entity.Property(e => e.ContractorName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("施工廠商名稱");
            // FileName is required, defaults to empty and is capped at 50 characters. A file name
            // of 51 characters or more is refused by SQL Server.
            entity.Property(e => e.FileName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("申請單名稱");
            entity.Property(e => e.PreSiteInspectionDate).HasComment("預計場驗日期");
            entity.Property(e => e.ReSubmissionDate).HasComment("重新提送日期");
            entity.Property(e => e.ReSubmissionRemark)
                .HasMaxLength(512)
                .HasComment("重新提送審查備註");
            entity.Property(e => e.RejectionDate).HasComment("實際退回日期");
            entity.Property(e => e.RejectionReason)
                .HasMaxLength(512)
                .HasComment("退回修正原因");
            entity.Property(e => e.Remark)
                .HasMaxLength(512)
                .HasComment("備註");

            // Applications stay tied to their Submission, and a Submission with stored
            // applications cannot be deleted through the database.
            entity.HasOne(d => d.Submission).WithMany(p => p.ContractorApplication)
                .HasForeignKey(d => d.SubmissionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ContractorApplication_Submission");
        });

        // EvaluationCriteria holds review rules for a Submission. SubmissionData rows further down
        // point to it through EvaluationCriteriaId.
        modelBuilder.Entity<EvaluationCriteria>(entity =>
        {
            entity.Property(e => e.EvaluationCriteriaId)
                .HasDefaultValueSql("(newid())")
                .HasComment("審查規範識別項");
            entity.Property(e => e.IsDailyReport).HasComment("於日報表填報");
            entity.Property(e => e.IsSamplingTest).HasComment("是否取樣試驗");
            entity.Property(e => e.IsSiteInspection).HasComment("是否場驗");
            entity.Property(e => e.OtherName).HasMaxLength(50);
            // PreSubmissionDate defaults to the insert time when left at its CLR default, so a
            // planned date that is never set ends up equal to the creation time.
            entity.Property(e => e.PreSubmissionDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("預定送審日期");

            // A Submission referenced by criteria cannot be deleted until the criteria rows are
            // removed.
            entity.HasOne(d => d.Submission).WithMany(p => p.EvaluationCriteria)
                .HasForeignKey(d => d.SubmissionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_EvaluationCriteria_Submission");
        });

        // EvaluationRecord is one logged action on a Submission, with who made it, a remark and
        // the server time it was written.
        modelBuilder.Entity<EvaluationRecord>(entity =>
        {
            entity.Property(e => e.EvaluationRecordId)
                .HasDefaultValueSql("(newid())")
                .HasComment("審查紀錄");
            // ActionId is a plain column. No list of allowed actions or foreign key is configured
            // for it here.
            entity.Property(e => e.ActionId).HasComment("動作");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("變更人員");
            entity.Property(e => e.Remark)
                .HasMaxLength(512)
                .HasComment("備註");
            // SystemLogTime takes getdate() on insert when left unset and is stored as datetime,
            // so records saved within the same few milliseconds can show identical times.
            entity.Property(e => e.SystemLogTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("系統紀錄時間")
                .HasColumnType("datetime");

            // Records block deletion of their Submission through FK_EvaluationRecord_Submission.
            entity.HasOne(d => d.Submission).WithMany(p => p.EvaluationRecord)
                .HasForeignKey(d => d.SubmissionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_EvaluationRecord_Submission");
        });

        // EvaluationResult stores a review outcome for a Submission: the compliance flag, the
        // supervision approval and the competent authority filing, each with its own date and
        // remark.
        modelBuilder.Entity<EvaluationResult>(entity =>
        {
            entity.Property(e => e.EvaluationResultId)
                .HasDefaultValueSql("(newid())")
                .HasComment("材料試驗審查結果");
            entity.Property(e => e.CompetentAuthorityFilingDate).HasComment("主辦機關備查日期");
            entity.Property(e => e.CompetentAuthorityFilingRemark)
                .HasMaxLength(512)
                .HasComment("主辦機關備查備註");
            entity.Property(e => e.FileName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("查驗單上傳");
            entity.Property(e => e.IsCompliant).HasComment("是否符合");
            // ResponseDate defaults to the insert time, while SupervisionApprovalDate and
            // CompetentAuthorityFilingDate have no default and stay as the application sets them.
            entity.Property(e => e.ResponseDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("回覆日期");
            entity.Property(e => e.SupervisionApprovalDate).HasComment("監造審定日期");
            entity.Property(e => e.SupervisionApprovalRemark)
                .HasMaxLength(512)
                .HasComment("監造審定備註");

            // A Submission with stored results cannot be deleted directly, since this constraint
            // does not cascade either.
            entity.HasOne(d => d.Submission).WithMany(p => p.EvaluationResult)
                .HasForeignKey(d => d.SubmissionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_EvaluationResult_Submission");
        });

        // FileBasicDesign is one of seven project file tables with the same shape: a tree of
        // folders and files per project, each row carrying name, size, type, version and editor
        // columns.
        modelBuilder.Entity<FileBasicDesign>(entity =>
        {
            // An explicit primary key constraint name keeps the model matched to the existing
            // database constraint.
            entity.HasKey(e => e.Id).HasName("PK__FileBasi__9A1A1DD33874773C");

            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("基本設計階段檔案Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            // FileTypeId separates folders (1) from files (2) by its description only. Nothing
            // stops a row of type 2 from being used as a ParentId.
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            // ParentId is configured only as a column. No self-referencing foreign key is defined
            // in this method, so the database does not check that the parent row exists.
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            // Version starts at 1 through the database default when the property is left at its
            // CLR default on insert. If it is a non-nullable int, inserting 0 also yields 1.
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            // Deleting a project does not remove its basic-design files in the database. They
            // block the delete until they are removed.
            entity.HasOne(d => d.Project).WithMany(p => p.FileBasicDesign)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FileBasicDesign_Project");
        });

        // FileConstructionPhoto has no HasKey call, so its key Id and the constraint name come
        // from convention. PhotoInformation rows point to it through FileId.
        modelBuilder.Entity<FileConstructionPhoto>(entity =>
        {
            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("施工照片識別項");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            // This table names the editor column Modifier, while the other design-phase file
            // tables use Modify, so code that handles the file tables generically has to use each
            // entity's own property name.
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            // Construction photos block deletion of their project through
            // FK_FileConstructionPhoto_Project.
            entity.HasOne(d => d.Project).WithMany(p => p.FileConstructionPhoto)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FileConstructionPhoto_Project");
        });

        // FileDetailDesign has the same folder/file tree shape as FileBasicDesign, with its own
        // table and explicit primary key name.
        modelBuilder.Entity<FileDetailDesign>(entity =>
        {
            entity.HasKey(e => e.Id).HasName("PK__FileDeta__63121A2D745CDC84");

            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("細部設計階段檔案Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            // As in the other file tables, a null ParentId marks a top-level entry, and the parent
            // link is not enforced by any constraint configured here.
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            // A project with stored detail-design files cannot be deleted through the database.
            entity.HasOne(d => d.Project).WithMany(p => p.FileDetailDesign)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FileDetailDesign_Project");
        });

        // FileFinishedConstruction repeats the file-tree shape for the completion phase. Its key
        // is also named explicitly.
        modelBuilder.Entity<FileFinishedConstruction>(entity =>
        {
            entity.HasKey(e => e.Id).HasName("PK__FileFini__DC26CFB0CC266BEB");

            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("竣工階段檔案Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            // With the default of 1, a newly inserted file or folder whose Version is left at its
            // CLR default starts at version 1. Raising it later is up to the application.
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            entity.HasOne(d => d.Project).WithMany(p => p.FileFinishedConstruction)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FileFinishedConstruction_Project");
        });

        // FileFullCycle repeats the file-tree shape for files that span the whole project cycle.
        modelBuilder.Entity<FileFullCycle>(entity =>
        {
            entity.HasKey(e => e.Id).HasName("PK__FileFull__8839FF9F0F6F7B97");

            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("全週期檔案Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            // Full-cycle files also block project deletion through a non-cascading constraint.
            entity.HasOne(d => d.Project).WithMany(p => p.FileFullCycle)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FileFullCycle_Project");
        });

        // FileOnConstruction repeats the file-tree shape for the construction phase.
        // PrivateProgress rows point to it through FileId.
        modelBuilder.Entity<FileOnConstruction>(entity =>
        {
            entity.HasKey(e => e.Id).HasName("PK__FileOnCo__556B8860581F03A5");

            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("施工階段檔案Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            // Deleting a project is refused while construction-phase files still reference it.
            entity.HasOne(d => d.Project).WithMany(p => p.FileOnConstruction)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FileOnConstruction_Project");
        });

        // FilePreConstruction repeats the file-tree shape for the pre-construction phase, with an
        // explicit primary key name.
        modelBuilder.Entity<FilePreConstruction>(entity =>
        {
            entity.HasKey(e => e.Id).HasName("PK__FilePreC__5CEC78D982A5398E");

            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("施工前準備階段檔案Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");

            // Pre-construction files block deletion of their project through
            // FK_FilePreConstruction_Project.
            entity.HasOne(d => d.Project).WithMany(p => p.FilePreConstruction)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_FilePreConstruction_Project");
        });

        // FileTemplate has the folder/file columns of the project file tables but no project,
        // editor or update-time columns, and a Type column that selects one of six phases.
        modelBuilder.Entity<FileTemplate>(entity =>
        {
            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("檔案管理範本Id");
            entity.Property(e => e.FileLength).HasComment("檔案大小");
            entity.Property(e => e.FileTypeId).HasComment("1:資料夾 2:檔案");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ReadOnly).HasComment("是否是預設資料夾");
            // Type codes 1 to 6 are documented only in the column description. The database
            // accepts any integer value here.
            entity.Property(e => e.Type).HasComment("1:全週期 2:基本設計 3:細部設計 4:施工前準備階段 5:施工階段 6:竣工階段");
            entity.Property(e => e.Version)
                .HasDefaultValue(1)
                .HasComment("版本");
        });

        // GovernmentProgress stores progress entries per WorkItem, with editor columns and
        // insert-time defaults for ReportDate and UpdateTime.
        modelBuilder.Entity<GovernmentProgress>(entity =>
        {
            entity.Property(e => e.GovernmentProgressId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            entity.Property(e => e.ReportDate).HasDefaultValueSql("(getdate())");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");

            // A WorkItem with government progress rows cannot be deleted until they are removed,
            // since this constraint does not cascade.
            entity.HasOne(d => d.WorkItem).WithMany(p => p.GovernmentProgress)
                .HasForeignKey(d => d.WorkItemId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_GovernmentProgress_WorkItem");
        });

        // HumanResourceType is a lookup of labor kinds referenced by ConstructionLabor. A null
        // Name on insert is stored as an empty string.
        modelBuilder.Entity<HumanResourceType>(entity =>
        {
            entity.Property(e => e.HumanResourceTypeId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
        });

        // MachineType is the matching lookup for ConstructionMachine. Its Name follows the same
        // empty-string default rule.
        modelBuilder.Entity<MachineType>(entity =>
        {
            entity.Property(e => e.MachineTypeId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
        });

        // MaterialCode uses the primary key constraint name PK_ItemType as it stands, so the model
        // matches the existing database constraint rather than the entity name.
        modelBuilder.Entity<MaterialCode>(entity =>
        {
            entity.HasKey(e => e.MaterialCodeId).HasName("PK_ItemType");

            entity.Property(e => e.MaterialCodeId).HasDefaultValueSql("(newid())");
            // Code is required with no default, so a null Code is sent as NULL and the insert
            // fails in SQL Server. Name and Prefix stay optional.
            entity.Property(e => e.Code)
                .IsRequired()
                .HasMaxLength(50);
            entity.Property(e => e.Name).HasMaxLength(50);
            entity.Property(e => e.Prefix).HasMaxLength(10);
            // UpdateTime is stamped with getdate() on insert only. Later edits keep whatever value
            // the application writes.
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");
        });

        // Notify rows schedule reminders for a Calendar entry, each with a date and a channel code
        // in NotifyTypeId.
        modelBuilder.Entity<Notify>(entity =>
        {
            entity.Property(e => e.NotifyId)
                .HasDefaultValueSql("(newid())")
                .HasComment("通知識別項");
            entity.Property(e => e.CalendarId).HasComment("行事曆識別項");
            entity.Property(e => e.NotifyDate).HasComment("提醒日期");
            // NotifyTypeId codes 1 and 2 are documentation only. No check constraint limits the
            // column.
            entity.Property(e => e.NotifyTypeId).HasComment("1.Email 2.系統警示");

            // A calendar entry with stored reminders cannot be deleted until they are removed
            // first.
            entity.HasOne(d => d.Calendar).WithMany(p => p.Notify)
                .HasForeignKey(d => d.CalendarId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Notify_ToCalendar");
        });

        // Page lists the application pages and which actions each page offers. ProjectPermission
        // rows refer to pages by PageId.
        modelBuilder.Entity<Page>(entity =>
        {
            // The primary key constraint is named PK_Page_1 to match the existing database.
            entity.HasKey(e => e.PageId).HasName("PK_Page_1");

            // ValueGeneratedNever means EF always sends PageId as set in code and never expects
            // the database to generate it. Inserting two pages with the same id violates the
            // primary key, and a page left at the CLR default is inserted with that default as its
            // key.
            entity.Property(e => e.PageId)
                .ValueGeneratedNever()
                .HasComment("頁面資訊識別Id");
            // These six flags say which actions a page supports at all. The ProjectPermission
            // flags further down grant those actions to a role per page, and nothing here prevents
            // a grant for an action the page lacks.
            entity.Property(e => e.IsBrowse).HasComment("瀏覽(是否有此功能可以選擇)");
            entity.Property(e => e.IsCreate).HasComment("新增(是否有此功能可以選擇)");
            entity.Property(e => e.IsDelete).HasComment("刪除(是否有此功能可以選擇)");
            entity.Property(e => e.IsEdit).HasComment("編輯(是否有此功能可以選擇)");
            entity.Property(e => e.IsExport).HasComment("匯出(是否有此功能可以選擇)");
            entity.Property(e => e.IsImport).HasComment("匯入(是否有此功能可以選擇)");
            entity.Property(e => e.PageGroupName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("頁面群組名稱");
            entity.Property(e => e.PageName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("頁面名稱");
        });

        // PhotoComment holds comments on a PhotoInformation entry, with editor columns and an
        // insert-time UpdateTime.
        modelBuilder.Entity<PhotoComment>(entity =>
        {
            entity.Property(e => e.PhotoCommentId)
                .HasDefaultValueSql("(newid())")
                .HasComment("照片留言識別項");
            // Comment is required with an empty default and a 512-character cap, so a comment left
            // null on insert is stored as empty and a longer one is refused.
            entity.Property(e => e.Comment)
                .IsRequired()
                .HasMaxLength(512)
                .HasDefaultValue("")
                .HasComment("留言");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            entity.Property(e => e.PhotoInformationId).HasComment("照片資訊識別項");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");

            // A photo with stored comments cannot be deleted directly, since
            // FK_PhotoComment_PhotoInformation does not cascade.
            entity.HasOne(d => d.PhotoInformation).WithMany(p => p.PhotoComment)
                .HasForeignKey(d => d.PhotoInformationId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PhotoComment_PhotoInformation");
        });

        // PhotoInformation describes one photo and links to a file row through FileId. The
        // constraint name refers to the construction photo table.
        modelBuilder.Entity<PhotoInformation>(entity =>
        {
            entity.Property(e => e.PhotoInformationId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.Description)
                .HasMaxLength(512)
                .HasComment("說明");
            entity.Property(e => e.IsWatermark).HasComment("是否有浮水印");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            // ShootingDate defaults to the insert time when left at its CLR default, so a photo
            // saved without a shooting date gets the upload time instead.
            entity.Property(e => e.ShootingDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("拍攝日期");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");

            // The File navigation's target must expose a PhotoInformation collection. A file with
            // photo information rows cannot be deleted until those rows go.
            entity.HasOne(d => d.File).WithMany(p => p.PhotoInformation)
                .HasForeignKey(d => d.FileId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PhotoInformation_FileConstructionPhoto");
        });

        // PrivateProgress stores daily planned and actual progress and carbon consumption for a
        // file row, split by ReportType into construction and supervision reports.
        modelBuilder.Entity<PrivateProgress>(entity =>
        {
            entity.Property(e => e.PrivateProgressId)
                .HasDefaultValueSql("(newid())")
                .HasComment("民間案進度識別項");
            entity.Property(e => e.ActualProgress).HasComment("本日實際進度");
            entity.Property(e => e.CarbonEmission).HasComment("本日消耗碳排量");
            entity.Property(e => e.FileId).HasComment("檔案識別項");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員識別項");
            entity.Property(e => e.PlannedProgress).HasComment("本日預定進度");
            entity.Property(e => e.ReportDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("報表日期");
            // ReportType 1 and 2 are the only codes named in the description. The column itself
            // accepts any value.
            entity.Property(e => e.ReportType).HasComment("報表類型1.施工2.監造");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");

            // The File navigation is tied to the construction-phase file table through
            // FK_PrivateProgress_FileOnConstruction, and those file rows cannot be deleted while
            // progress rows point to them.
            entity.HasOne(d => d.File).WithMany(p => p.PrivateProgress)
                .HasForeignKey(d => d.FileId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_PrivateProgress_FileOnConstruction");
        });

        // Project is the root entity. Most tables in this model reference it through ProjectId,
        // and none of those references cascade on delete.
        modelBuilder.Entity<Project>(entity =>
        {
            entity.Property(e => e.ProjectId)
                .HasDefaultValueSql("(newid())")
                .HasComment("專案識別Id");
            entity.Property(e => e.IsDisable).HasComment("是否停用");
            entity.Property(e => e.ProjectAddress)
                .HasMaxLength(1024)
                .HasComment("地址");
            // ProjectName and ProjectNo are required with empty defaults, so two projects saved
            // without a number both store an empty string. No unique index is configured on
            // either.
            entity.Property(e => e.ProjectName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("專案名稱");
            entity.Property(e => e.ProjectNo)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("專案編號");
            entity.Property(e => e.ProjectType).HasComment("專案類型");
            // StartTime and UpdateTime both default to getdate() on insert, so a project created
            // without explicit times gets the same server time in both.
            entity.Property(e => e.StartTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("專案啟動時間")
                .HasColumnType("datetime");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
        });

        // ProjectPermission grants a ProjectRole the six actions on one Page. The primary key
        // constraint name PK_ProjectPage matches the existing database.
        modelBuilder.Entity<ProjectPermission>(entity =>
        {
            entity.HasKey(e => e.ProjectPermissionId).HasName("PK_ProjectPage");

            entity.Property(e => e.ProjectPermissionId)
                .HasDefaultValueSql("(newid())")
                .HasComment("專案角色權限識別Id");
            // These flags are the per-role grants. Together with the Page flags they form a
            // role-by-page permission matrix, and no unique index on the role and page pair is
            // configured, so duplicate grants for one pair are possible.
            entity.Property(e => e.IsBrowse).HasComment("瀏覽");
            entity.Property(e => e.IsCreate).HasComment("新增");
            entity.Property(e => e.IsDelete).HasComment("刪除");
            entity.Property(e => e.IsEdit).HasComment("編輯");
            entity.Property(e => e.IsExport).HasComment("匯出");
            entity.Property(e => e.IsImport).HasComment("匯入");
            entity.Property(e => e.PageId).HasComment("專案頁面資訊識別Id");
            entity.Property(e => e.ProjectRoleId).HasComment("專案角色識別Id");

            // A Page referenced by any permission row cannot be deleted until those rows are
            // removed.
            entity.HasOne(d => d.Page).WithMany(p => p.ProjectPermission)
                .HasForeignKey(d => d.PageId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ProjectPermission_Page");

            // The constraint name FK_ProjectPage_ProjectRole is matched exactly against the
            // database. Roles with stored permissions cannot be deleted directly.
            entity.HasOne(d => d.ProjectRole).WithMany(p => p.ProjectPermission)
                .HasForeignKey(d => d.ProjectRoleId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ProjectPage_ProjectRole");
        });

        // ProjectRole defines a named role inside one Project. Permission rows and user bindings
        // point to it.
        modelBuilder.Entity<ProjectRole>(entity =>
        {
            entity.Property(e => e.ProjectRoleId)
                .HasDefaultValueSql("(newid())")
                .HasComment("專案角色識別Id");
            entity.Property(e => e.IsDelete).HasComment("是否刪除");
            entity.Property(e => e.IsDisable).HasComment("是否停用");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("修改者");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("修改者識別Id");
            entity.Property(e => e.ProjectId).HasComment("專案識別Id");
            entity.Property(e => e.ProjectRoleName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("專案角色名稱");
            // ProjectRoleRemark is required, unlike most remark columns here, but defaults to
            // empty, so a role created without a description stores an empty string.
            entity.Property(e => e.ProjectRoleRemark)
                .IsRequired()
                .HasMaxLength(512)
                .HasDefaultValue("")
                .HasComment("角色描述");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");

            // A project with stored roles cannot be deleted while they exist.
            entity.HasOne(d => d.Project).WithMany(p => p.ProjectRole)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ProjectRole_Project");
        });

        // ProjectRoleUser binds a user id to a ProjectRole. No unique index on the pair is
        // configured, so the same user can be bound to one role more than once.
        modelBuilder.Entity<ProjectRoleUser>(entity =>
        {
            entity.Property(e => e.ProjectRoleUserId)
                .HasDefaultValueSql("(newid())")
                .HasComment("專案角色帳號綁定識別Id");
            entity.Property(e => e.ProjectRoleId).HasComment("專案角色識別Id");
            // UserId allows at most 128 characters here, so a user id that fits the 450-character
            // Calendar.UserId column may still be refused in this table.
            entity.Property(e => e.UserId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("帳號識別Id");

            // Roles with bound users cannot be deleted until the bindings are removed.
            entity.HasOne(d => d.ProjectRole).WithMany(p => p.ProjectRoleUser)
                .HasForeignKey(d => d.ProjectRoleId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ProjectRoleUser_ProjectRole");
        });

        // QualityStandard holds the inspection rules for one material or equipment item of a
        // project. Submission rows refer to it through QualityStandardId.
        modelBuilder.Entity<QualityStandard>(entity =>
        {
            entity.Property(e => e.QualityStandardId)
                .HasDefaultValueSql("(newid())")
                .HasComment("材料設備品質標準識別項");
            entity.Property(e => e.Category).HasComment("分類 (材料 / 設備)");
            // The six required inspection and handling text columns all default to empty, so a
            // standard inserted with only ItemName set stores empty strings in the rest.
            entity.Property(e => e.InspectionFrequency)
                .IsRequired()
                .HasMaxLength(1024)
                .HasDefaultValue("")
                .HasComment("抽驗頻率");
            entity.Property(e => e.InspectionMethod)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("抽驗方法");
            entity.Property(e => e.InspectionStandard)
                .IsRequired()
                .HasMaxLength(1024)
                .HasDefaultValue("")
                .HasComment("抽驗標準");
            entity.Property(e => e.InspectionTiming)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("抽驗時機");
            entity.Property(e => e.ItemName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("材料項目名稱");
            entity.Property(e => e.ManagementRecord)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("管理紀錄");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員識別項");
            entity.Property(e => e.NonConformanceHandling)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("不合格處置");
            entity.Property(e => e.Remark)
                .HasMaxLength(512)
                .HasComment("備註");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");

            // A project with stored quality standards cannot be deleted through the database.
            entity.HasOne(d => d.Project).WithMany(p => p.QualityStandard)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_QualityStandard_Project");
        });

        // Submission is a material or equipment submission under a Project and optionally a
        // QualityStandard. EvaluationCriteria, EvaluationRecord, EvaluationResult,
        // ContractorApplication, ConstructionMaterial and SubmissionWorkItem rows all reference
        // it.
        modelBuilder.Entity<Submission>(entity =>
        {
            entity.Property(e => e.SubmissionId)
                .HasDefaultValueSql("(newid())")
                .HasComment("材料設備送審識別項");
            entity.Property(e => e.Amount).HasComment("契約數量");
            entity.Property(e => e.MaterialName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("材料(設備)名稱");
            // MaterialTypeName has no description but is required with an empty default, so a null
            // value on insert is stored as empty rather than failing.
            entity.Property(e => e.MaterialTypeName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            entity.Property(e => e.ProjectId).HasComment("專案識別項");
            entity.Property(e => e.QualityStandardId).HasComment("材料設備品質標準識別項");
            // Status codes 1 to 5 run from not submitted through approved as compliant or
            // non-compliant, per the description. No check constraint or transition rule is
            // configured here.
            entity.Property(e => e.Status).HasComment("狀態(1.未送審2.已送審3.修正中4.已審定(符合)5.已審定(不符合))");
            entity.Property(e => e.Unit)
                .HasMaxLength(50)
                .HasComment("單位");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");

            // A project with stored submissions cannot be deleted directly through the database.
            entity.HasOne(d => d.Project).WithMany(p => p.Submission)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Submission_Project");

            // A QualityStandard referenced by submissions cannot be deleted until those
            // submissions stop pointing to it.
            entity.HasOne(d => d.QualityStandard).WithMany(p => p.Submission)
                .HasForeignKey(d => d.QualityStandardId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_Submission_QualityStandard");
        });

        // SubmissionData lists the documents required under one EvaluationCriteria. Each may have
        // SubmissionDataFile rows.
        modelBuilder.Entity<SubmissionData>(entity =>
        {
            entity.Property(e => e.SubmissionDataId)
                .HasDefaultValueSql("(newid())")
                .HasComment("必要送審資料識別項");
            // ItemType codes 1 to 6 are documented only. Any integer is stored as given.
            entity.Property(e => e.ItemType).HasComment("1.計畫施工圖2.相關試驗報告3.協力廠商資料4. 樣品5.型錄6.其他");

            // Criteria with stored data rows cannot be deleted until those rows are removed.
            entity.HasOne(d => d.EvaluationCriteria).WithMany(p => p.SubmissionData)
                .HasForeignKey(d => d.EvaluationCriteriaId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SubmissionData_EvaluationCriteria");
        });

        // SubmissionDataFile records an uploaded file for one SubmissionData row by name only.
        modelBuilder.Entity<SubmissionDataFile>(entity =>
        {
            entity.Property(e => e.SubmissionDataFileId)
                .HasDefaultValueSql("(newid())")
                .HasComment("送審資料檔案識別項");
            // File names longer than 50 characters are refused by the database on save. A null
            // FileName on insert becomes an empty string.
            entity.Property(e => e.FileName)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.SubmissionDataId).HasComment("必要送審資料識別項");

            // Data rows with stored files cannot be deleted until the file rows are removed.
            entity.HasOne(d => d.SubmissionData).WithMany(p => p.SubmissionDataFile)
                .HasForeignKey(d => d.SubmissionDataId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SubmissionDataFile_SubmissionData");
        });

        // SubmissionWorkItem joins Submission and WorkItem many-to-many through its own GUID key.
        // No unique index on the pair is configured here, so one work item can be linked to one
        // submission twice.
        modelBuilder.Entity<SubmissionWorkItem>(entity =>
        {
            entity.Property(e => e.SubmissionWorkItemId).HasDefaultValueSql("(newid())");

            entity.HasOne(d => d.Submission).WithMany(p => p.SubmissionWorkItem)
                .HasForeignKey(d => d.SubmissionId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SubmissionWorkItem_Submission");

            // Both sides of the link block deletion: neither a Submission nor a WorkItem can be
            // deleted while a join row references it.
            entity.HasOne(d => d.WorkItem).WithMany(p => p.SubmissionWorkItem)
                .HasForeignKey(d => d.WorkItemId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SubmissionWorkItem_WorkItem");
        });

        // SupervisionReport is the per-project supervision counterpart to ConstructionLog, with
        // its own document number, progress values and text items.
        modelBuilder.Entity<SupervisionReport>(entity =>
        {
            entity.Property(e => e.SupervisionReportId)
                .HasDefaultValueSql("(newid())")
                .HasComment("監造報表識別項");
            entity.Property(e => e.ActualProgress).HasComment("實際進度");
            entity.Property(e => e.DocumentNumber)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("文件編號");
            entity.Property(e => e.InspectionItem)
                .HasMaxLength(512)
                .HasComment("查驗事項");
            entity.Property(e => e.IsPreCheckCompleted).HasComment("施工廠商施工前檢查事項辦理情形");
            // IsValuated is only a flag column. Nothing configured here links a report to the
            // valuation tables further down.
            entity.Property(e => e.IsValuated).HasComment("已被估驗");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            entity.Property(e => e.OSHSupervisionItem)
                .HasMaxLength(512)
                .HasComment("督導工地職業安全衛生事項");
            entity.Property(e => e.OtherItem)
                .HasMaxLength(512)
                .HasComment("其他事項");
            entity.Property(e => e.PlannedProgress).HasComment("預定進度");
            entity.Property(e => e.ProjectId).HasComment("專案識別項");
            // ReportDate takes the server's date on insert when left at its CLR default, so a
            // report saved without a date is dated by when it was inserted.
            entity.Property(e => e.ReportDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("填報日期");
            entity.Property(e => e.SupervisionItem)
                .HasMaxLength(512)
                .HasComment("監造事項");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");

            // A project with stored supervision reports cannot be deleted directly.
            entity.HasOne(d => d.Project).WithMany(p => p.SupervisionReport)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_SupervisionReport_Project");
        });

        // TenderBudget holds a project's tender budget as a tree of line items, with ParentId and
        // Layer for structure and UnitPrice, Amount and TotalPrice for the figures.
        modelBuilder.Entity<TenderBudget>(entity =>
        {
            entity.Property(e => e.TenderBudgetId)
                .HasDefaultValueSql("(newid())")
                .HasComment("投標預算管理識別Id");
            // Amount defaults to 1.0 only when omitted on insert. If it is a non-nullable double,
            // a new line saved with 0 is stored as 1.0, and 0 can only be written by a later
            // update.
            entity.Property(e => e.Amount)
                .HasDefaultValue(1.0)
                .HasComment("數量");
            entity.Property(e => e.Carbon).HasComment("單位碳排量");
            entity.Property(e => e.DataSourceName).HasComment("資料來源");
            entity.Property(e => e.IsAnalyze).HasComment("是否為分析工項");
            entity.Property(e => e.ItemName)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("項目及說明");
            // ItemType defaults to 1 on insert when left at its CLR default. The six codes in the
            // description are not enforced by the database.
            entity.Property(e => e.ItemType)
                .HasDefaultValue(1)
                .HasComment("項目種類(1.一般主項 2.分段計價項目 3.單獨計價項目 4.計項 5.公式計價項目 6.使用者自訂公式");
            entity.Property(e => e.Layer).HasComment("階層");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("修改人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("修改識別項");
            // As in the file tables, ParentId is only a column, and a null value marks a top-level
            // line. No constraint configured here checks the parent exists.
            entity.Property(e => e.ParentId).HasComment("父節點Id(null代表最上層)");
            entity.Property(e => e.ProjectId).HasComment("專案識別Id");
            entity.Property(e => e.RefItemCode)
                .HasMaxLength(100)
                .HasComment("工項代碼");
            // Sort is described as the number of child items. It is a stored value, so it stays
            // correct only if the application updates it whenever children are added or removed.
            entity.Property(e => e.Sort).HasComment("子階層數量");
            entity.Property(e => e.TotalItems).HasComment("加總項目(預設0=不打勾,1=加總)");
            // TotalPrice is stored, not computed. For example, a UnitPrice of 250 and an Amount of
            // 4 do not produce 1000 in the database unless the application writes 1000.
            entity.Property(e => e.TotalPrice).HasComment("複價");
            entity.Property(e => e.UnitName)
                .HasMaxLength(50)
                .HasComment("單位");
            entity.Property(e => e.UnitPrice).HasComment("單價");
            entity.Property(e => e.UnitPriceFormat)
                .HasMaxLength(50)
                .HasComment("公式");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");

            entity.HasOne(d => d.Project).WithMany(p => p.TenderBudget)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_TenderBudget_Project");
        });

        // Unit is a lookup of work-item units with an explicit primary key name and a required
        // name of up to 100 characters.
        modelBuilder.Entity<Unit>(entity =>
        {
            entity.HasKey(e => e.UnitId).HasName("PK__Unit__44F5EC9575F30FDF");

            entity.Property(e => e.UnitId)
                .HasDefaultValueSql("(newid())")
                .HasComment("工項單位識別項");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(100)
                .HasComment("名稱");
            entity.Property(e => e.Sort).HasComment("類別");
        });

        // ValuationItem is one line of a ValuationPayment, holding the valued quantity and amount
        // for a WorkItem.
        modelBuilder.Entity<ValuationItem>(entity =>
        {
            entity.Property(e => e.ValuationItemId).HasDefaultValueSql("(newid())");
            entity.Property(e => e.ValuationPrice).HasComment("估驗金額");
            entity.Property(e => e.ValuationQuantity).HasComment("估驗數量");

            // A ValuationPayment with stored items cannot be deleted until the items are removed.
            entity.HasOne(d => d.ValuationPayment).WithMany(p => p.ValuationItem)
                .HasForeignKey(d => d.ValuationPaymentId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ValuationItem_ValuationPayment");

            // WorkItem rows referenced by valuation items cannot be deleted directly either.
            entity.HasOne(d => d.WorkItem).WithMany(p => p.ValuationItem)
                .HasForeignKey(d => d.WorkItemId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ValuationItem_WorkItem");
        });

        // ValuationPayment is one valuation of a project's work, holding contract, accumulated and
        // current amounts, deductions, price adjustments and a retention rate.
        modelBuilder.Entity<ValuationPayment>(entity =>
        {
            entity.Property(e => e.ValuationPaymentId).HasDefaultValueSql("(newid())");
            // AccumulatedAmount, ValuatedAmount and the other money columns are stored values.
            // Nothing here computes one from the others or from the ValuationItem lines.
            entity.Property(e => e.AccumulatedAmount).HasComment("已累積金額");
            entity.Property(e => e.ContractAmount).HasComment("契約金額");
            entity.Property(e => e.Deduction).HasComment("本次扣款");
            entity.Property(e => e.Modifier)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000");
            entity.Property(e => e.PriceAdjustment).HasComment("物價調整款");
            entity.Property(e => e.Remark)
                .HasMaxLength(50)
                .HasComment("備註");
            entity.Property(e => e.RetentionRate).HasComment("施工保留款比率");
            // Status codes 1 to 4 cover editing, review, rejection back to editing and approval
            // per the description. No transition order is enforced here.
            entity.Property(e => e.Status).HasComment("狀態(1.編輯中2.審核中3.駁回重編輯4.已通過)");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasColumnType("datetime");
            entity.Property(e => e.ValuatedAmount).HasComment("本次估驗金額");
            // ValuationDate defaults to the insert time when left at its CLR default, while
            // UpdateTime does the same in the datetime type.
            entity.Property(e => e.ValuationDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("估驗日期");

            // A project with stored valuations cannot be deleted through the database.
            entity.HasOne(d => d.Project).WithMany(p => p.ValuationPayment)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_ValuationPayment_Project");
        });

        // WorkDataSource is a lookup whose key is always supplied by the application, as with
        // Page.
        modelBuilder.Entity<WorkDataSource>(entity =>
        {
            entity.HasKey(e => e.WorkDataSourceId).HasName("PK__WorkData__50E9B515BF1B4DD5");

            // ValueGeneratedNever makes EF send WorkDataSourceId exactly as set. A duplicate id
            // violates the primary key, and an unset id is inserted as the CLR default.
            entity.Property(e => e.WorkDataSourceId)
                .ValueGeneratedNever()
                .HasComment("工項資料來源識別項");
            entity.Property(e => e.Name)
                .IsRequired()
                .HasMaxLength(100)
                .HasComment("工項資料來源");
            entity.Property(e => e.Sort).HasComment("類別");
        });

        // WorkItem is the per-project work breakdown tree. ConstructionOverview,
        // GovernmentProgress, SubmissionWorkItem and ValuationItem rows all reference it.
        modelBuilder.Entity<WorkItem>(entity =>
        {
            // The table-level description is written by migrations as a SQL Server extended
            // property and has no effect on queries.
            entity.ToTable(tb => tb.HasComment("工項管理"));

            // The key property is Id, found by convention, and filled by newid() when inserted as
            // Guid.Empty.
            entity.Property(e => e.Id)
                .HasDefaultValueSql("(newid())")
                .HasComment("工項管理Id");
            entity.Property(e => e.Amount).HasComment("數量");
            // Cost is described as a percentage, so a value of 12.5 means 12.5 percent, not 0.125.
            // No range check keeps it between 0 and 100.
            entity.Property(e => e.Cost).HasComment("花費比率(%)");
            entity.Property(e => e.EndDay).HasComment("預定結束(天)");
            entity.Property(e => e.IsAnalyze).HasComment("分析");
            entity.Property(e => e.ItemName)
                .IsRequired()
                .HasMaxLength(256)
                .HasDefaultValue("")
                .HasComment("項目及說明");
            // Layer 0 marks a top-level item and Sort starts at 1 for the first item, per the
            // descriptions. Both are stored values that the application has to keep consistent
            // with ParentId.
            entity.Property(e => e.Layer).HasComment("階層(0代表最上層)");
            entity.Property(e => e.ParentId).HasComment("父節點");
            entity.Property(e => e.Price).HasComment("換算價格(元)");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.RefItemCode)
                .HasMaxLength(50)
                .HasComment("基本工項代碼");
            entity.Property(e => e.Sort).HasComment("排序(1代表第一項)");
            // StartDay and EndDay are day offsets and WorkTotalDay is the duration. None of them
            // is derived from the others here; for example, a start of 10 and an end of 40 do not
            // fill WorkTotalDay.
            entity.Property(e => e.StartDay).HasComment("預定開始(天)");
            entity.Property(e => e.TotalPrice).HasComment("複價");
            entity.Property(e => e.Unit)
                .HasMaxLength(50)
                .HasComment("單位");
            entity.Property(e => e.UnitPrice).HasComment("單價");
            entity.Property(e => e.WorkTotalDay).HasComment("工期");

            // A project with stored work items cannot be deleted directly, and each work item in
            // turn is blocked by its overview, progress, submission and valuation rows.
            entity.HasOne(d => d.Project).WithMany(p => p.WorkItem)
                .HasForeignKey(d => d.ProjectId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_WorkItem_Project");
        });

        // WorkItemMap links AnalysisWorkItem and BasicWorkItem rows many-to-many through its own
        // GUID key. No unique index on the pair is configured.
        modelBuilder.Entity<WorkItemMap>(entity =>
        {
            entity.Property(e => e.Id).HasDefaultValueSql("(newid())");

            // An AnalysisWorkItem cannot be deleted while map rows reference it.
            entity.HasOne(d => d.AnalysisWorkItem).WithMany(p => p.WorkItemMap)
                .HasForeignKey(d => d.AnalysisWorkItemId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_WorkItemMap_AnalysisWorkItem");

            // A BasicWorkItem is likewise blocked from deletion by any map row that still points
            // to it.
            entity.HasOne(d => d.BasicWorkItem).WithMany(p => p.WorkItemMap)
                .HasForeignKey(d => d.BasicWorkItemId)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_WorkItemMap_BasicWorkItem");
        });

        // WorkItemVersionInfo records a saved version of a project's work items, with a file name,
        // version number, version date and a deletion flag.
        modelBuilder.Entity<WorkItemVersionInfo>(entity =>
        {
            // The explicit primary key constraint name keeps the model in line with the existing
            // database.
            entity.HasKey(e => e.WorkItemVersionInfoId).HasName("PK__WorkItem__AF833E59711620DD");

            // As with WorkItem, the table description only affects the schema metadata created by
            // migrations.
            entity.ToTable(tb => tb.HasComment("工項管理版本資訊"));

            entity.Property(e => e.WorkItemVersionInfoId)
                .HasDefaultValueSql("(newid())")
                .HasComment("工項管理版本資訊Id");
            entity.Property(e => e.FileName)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("")
                .HasComment("檔名");
            entity.Property(e => e.IsDelete).HasComment("是否刪除");
            entity.Property(e => e.Modify)
                .IsRequired()
                .HasMaxLength(50)
                .HasDefaultValue("")
                .HasComment("最後更新人員");
            entity.Property(e => e.ModifyId)
                .IsRequired()
                .HasMaxLength(128)
                .HasDefaultValue("00000000-0000-0000-0000-000000000000")
                .HasComment("最後更新人員Id");
            entity.Property(e => e.ProjectId).HasComment("專案Id");
            entity.Property(e => e.UpdateTime)
                .HasDefaultValueSql("(getdate())")
                .HasComment("最後更新時間")
                .HasColumnType("datetime");
            // Version has no default here, unlike the file tables, so the application must supply
            // it. An unset non-nullable int is stored as 0.
            entity.Property(e => e.Version).HasComment("版本");
            // VersionDate defaults to the insert time when left at its CLR default. No column type
            // is set for it, while UpdateTime is stored as datetime.
            entity.Property(e => e.VersionDate)
                .HasDefaultValueSql("(getdate())")
                .HasComment("版本日期");
        });
    }
}
