/*
 * Hosts the questionnaire web module for demos and tests. It registers an in-memory questionnaire
 * service, adds the ABP module and initializes it once the app is built. It then serves the
 * module's embedded files, a few npm package folders, and Razor Pages.
 */
using FluentResults;
using gardenor.lims.questionnaire.Questionnaire;
using gardenor.lims.questionnaire.Web.Shared;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Options;
using Volo.Abp.VirtualFileSystem;

var builder = WebApplication.CreateBuilder(args);
// Registered as a singleton, so the fixed questionnaire map is built once per host.
builder.Services.AddSingleton<IQuestionnaireAppService, InMemoryQuestionnaireAppService>();
var abpApplication = builder.Services.AddApplication<questionnaireWebSharedModule>();
var app = builder.Build();
// Initialization needs the built service provider, so it can only run after Build.
abpApplication.Initialize(app.Services);

var fileSets = app.Services.GetRequiredService<IOptions<AbpVirtualFileSystemOptions>>().Value.FileSets;
// Serves the module's embedded file sets from the site root; the test fetches
// /Components/Questionnaire/Index.js this way.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new CompositeFileProvider(fileSets) });
void ServePackage(string requestPath, string folder) => app.UseStaticFiles(new StaticFileOptions
{
    RequestPath = requestPath,
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules", folder))
});
// The js and css request paths point at the same survey-jquery folder, so either path reaches any
// file in it.
ServePackage("/libs/survey-jquery/js", "survey-jquery");
ServePackage("/libs/survey-jquery/css", "survey-jquery");
ServePackage("/libs/jquery", "jquery/dist");
app.MapRazorPages();
app.Run();

// Stands in for the module's application service, which a real host gets from its application layer.
class InMemoryQuestionnaireAppService : IQuestionnaireAppService
{
    /// <summary>
    /// Pads n to 32 decimal digits and parses that as a GUID: 21 becomes "000…021", which is
    /// 00000000-0000-0000-0000-000000000021.
    /// </summary>
    static Guid Id(int n) => new($"{n:D32}");

    static QuestionnaireDto Questionnaire(params int[] questionIds) =>
        new() { Questions = questionIds.Select(q => new QuestionDto { QuestionId = Id(q) }).ToList() };

    readonly Dictionary<Guid, QuestionnaireDto> questionnaires = new()
    {
        [Id(1)] = Questionnaire(11, 12),
        [Id(2)] = Questionnaire(21, 22, 23)
    };

    /// <summary>
    /// An unknown id gives a failed result instead of an exception; the test expects id 9 to render
    /// an empty id list.
    /// </summary>
    public Task<Result<QuestionnaireDto>> GetAsync(Guid id) => Task.FromResult(
        questionnaires.TryGetValue(id, out var questionnaire)
            ? Result.Ok(questionnaire)
            : Result.Fail<QuestionnaireDto>($"Questionnaire {id} not found"));
}
