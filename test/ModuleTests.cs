/*
 * Runs the example host in memory and checks the questionnaire widget's output. The checks cover
 * question ids in stored order, hidden inputs echoing the query's id and answer, the style and
 * script links, and the embedded widget script. They also cover the bundling mode each environment
 * selects. One factory is shared by all tests in the class.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Xunit;

public class ModuleTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    [Fact]
    public async Task WidgetRendersQuestionIdsInOrderAndHiddenInputs()
    {
        // The answer parameter %7B%22a%22%3A1%7D decodes to {"a":1}, which the page must
        // HTML-encode as {&quot;a&quot;:1}.
        var page = await factory.CreateClient().GetStringAsync(
            "/?id=00000000-0000-0000-0000-000000000002&answer=%7B%22a%22%3A1%7D");

        Assert.Contains("let Ids = [\"00000000-0000-0000-0000-000000000021\",\"00000000-0000-0000-0000-000000000022\",\"00000000-0000-0000-0000-000000000023\"];", page);
        Assert.Contains("id=\"id\" name=\"QuestionnaireId\" type=\"hidden\" value=\"00000000-0000-0000-0000-000000000002\"", page);
        Assert.Contains("id=\"answer\" name=\"Answer\" type=\"hidden\" value=\"{&quot;a&quot;:1}\"", page);
        Assert.Contains("href=\"/global-styles.css\"", page);
        Assert.Contains("href=\"/libs/survey-jquery/css/defaultV2.min.css\"", page);
        Assert.Contains("src=\"/libs/survey-jquery/js/survey.jquery.min.js\"", page);
        // Id 9 is not in the in-memory map, so the lookup fails and no question ids are listed.
        Assert.Contains("let Ids = [];", await factory.CreateClient().GetStringAsync("/?id=00000000-0000-0000-0000-000000000009"));
    }

    [Fact]
    public async Task ServesEmbeddedWidgetScript()
    {
        var script = await factory.CreateClient().GetStringAsync("/Components/Questionnaire/Index.js");

        Assert.Contains("Survey.Model", script);
    }

    [Theory]
    [InlineData("Production", BundlingMode.BundleAndMinify)]
    [InlineData("Development", BundlingMode.Auto)]
    public void BundleAndMinifyOutsideDevelopment(string environment, BundlingMode mode)
    {
        // Builds a separate host with only the environment changed; disposing it leaves the shared
        // factory untouched.
        using var host = factory.WithWebHostBuilder(builder => builder.UseEnvironment(environment));

        Assert.Equal(mode, host.Services.GetRequiredService<IOptions<AbpBundlingOptions>>().Value.Mode);
    }
}
