/*
 * Sets up the shared web module on top of the application contracts module and the basic theme
 * module. PreConfigureServices registers this assembly as an MVC application part, so its view
 * components are discovered. ConfigureServices then exposes the assembly's embedded files through
 * the virtual file system and configures style and script bundles. Outside development, bundles
 * are also combined and minified.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.VirtualFileSystem;
using Volo.Abp.Modularity;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic;
using Microsoft.AspNetCore.Hosting;
using gardenor.lims.questionnaire;

namespace gardenor.lims.questionnaire.Web.Shared;

[DependsOn(typeof(questionnaireApplicationContractsModule), typeof(AbpAspNetCoreMvcUiBasicThemeModule))]
public class questionnaireWebSharedModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // The IfNotExists form keeps the assembly from being registered twice if another
            // module adds the same part.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(questionnaireWebSharedModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var hostingEnvironment = context.Services.GetHostingEnvironment();

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            // Embedded resources of this assembly become readable through the virtual file system
            // under their embedded paths.
            options.FileSets.AddEmbedded<questionnaireWebSharedModule>();
        });

        ConfigureBundles(hostingEnvironment);
    }

    private void ConfigureBundles(IWebHostEnvironment hostingEnvironment)
    {
        // In development the bundling mode is left unchanged here.
        if (!hostingEnvironment.IsDevelopment())
        {
            Configure<AbpBundlingOptions>(options =>
            {
                options.Mode = BundlingMode.BundleAndMinify;
            });
        }

        Configure<AbpBundlingOptions>(options =>
        {
            options.StyleBundles.Configure(
                Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic.BasicThemeBundles.Styles.Global,
                (BundleConfiguration bundle) =>
                {
                    // The file is appended to the basic theme's global style bundle, so it loads
                    // wherever that bundle is rendered.
                    bundle.AddFiles("/global-styles.css");
                }
            );
            // The survey library script and its style sheet go into bundles named by plain
            // strings. Pages must render bundles under exactly these names to include the files.
            options.ScriptBundles.Configure("ScriptGlobalBundle",
                (BundleConfiguration bundle) =>
                {
                    bundle.AddFiles("/libs/survey-jquery/js/survey.jquery.min.js");
                });
            options.StyleBundles.Configure("StyleGlobalBundle",
                (BundleConfiguration bundle) =>
                {
                    bundle.AddFiles("/libs/survey-jquery/css/defaultV2.min.css");
                });
        });
    }
}
