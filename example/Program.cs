// A caller's part: build IGBMSPMISContext on the SQL Server stand-in, store a project with a few
// folders and files through the repositories, read them back and print them as a tree.
using BackEnd.Stubs;
using URSA_EntityFramework.Models;
using ZentaTia.PELLERIX.PMIS;
using ZentaTia.PELLERIX.PMIS.Repository;
using ZentaTia.PELLERIX.PMIS.Services;

// The connection is declared first so that, with using var disposing in reverse order, the context
// is disposed before it; the in-memory database lasts only while this connection stays open.
using var connection = SqlServerStandIn.Open();
using var context = new IGBMSPMISContext(SqlServerStandIn.Options<IGBMSPMISContext>(connection));
// EnsureCreated builds the schema from the context's model on the empty database, and every write
// below needs those tables.
context.Database.EnsureCreated();

var project = await new ProjectRepository(context).CreateAsync(new Project { ProjectName = "Riverside Bridge", ProjectAddress = "Taipei" });
var files = new FileOnConstructionRepository(context);

// For a top-level entry parent is null, so parent?.Id leaves ParentId null; each parent's Id is
// read after its own CreateAsync has finished, so a child always points at a row already saved.
async Task<FileOnConstruction> Add(string name, int fileTypeId, FileOnConstruction? parent = null) =>
    await files.CreateAsync(new FileOnConstruction { ProjectId = project.ProjectId, Name = name, FileTypeId = fileTypeId, ParentId = parent?.Id });

var plans = await Add("Plans", 1);
var site = await Add("Site", 1, plans);
await Add("foundation.pdf", 2, site);
await Add("layout.dwg", 2, plans);
var reports = await Add("Reports", 1);
await Add("daily-2026-12-01.pdf", 2, reports);

// Sorting comes before the root filter, so the top-level entries, Plans and Reports, reach
// GetRecursion in name order; the whole list goes in as well so children can be found.
var all = (await files.Reads(f => f.ProjectId == project.ProjectId)).OrderBy(f => f.Name).ToList();
var tree = new RecursionService().GetRecursion(all.Where(f => f.ParentId == null).ToList(), all);

void Print(List<FileTree<FileOnConstruction>> nodes, int depth)
{
    foreach (var node in nodes)
    {
        // Two spaces per level, and a trailing slash on FileTypeId 1: Print(tree, 1) writes Plans
        // at two spaces, Site at four and foundation.pdf at six.
        Console.WriteLine($"{new string(' ', depth * 2)}{node.Data.Name}{(node.Data.FileTypeId == 1 ? "/" : "")}");
        Print(node.Children, depth + 1);
    }
}

Console.WriteLine($"{project.ProjectName}, {project.ProjectAddress}");
Print(tree, 1);
