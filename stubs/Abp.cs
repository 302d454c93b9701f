// Stand-in for the ABP ASP.NET Core packages (MVC, UI widgets, bundling, the Basic theme and the virtual file
// system), which no registry here serves: only the members this module calls, handing on to ASP.NET Core.
// Bundles only keep their files in order for a page to list: nothing is bundled or minified.
using System.Reflection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc
{
    public abstract class AbpViewComponent : ViewComponent
    {
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Widgets
{
    public class WidgetAttribute : Attribute
    {
        public string[] ScriptFiles { get; set; }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Basic
{
    public class AbpAspNetCoreMvcUiBasicThemeModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddLocalization();
            context.Services.ExecutePreConfiguredActions(context.Services.AddRazorPages());
        }
    }

    public static class BasicThemeBundles
    {
        public static class Styles
        {
            public const string Global = "Basic.Global";
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling
{
    public enum BundlingMode
    {
        Auto,
        BundleAndMinify
    }

    public class AbpBundlingOptions
    {
        public BundlingMode Mode { get; set; }
        public BundleConfigurationCollection StyleBundles { get; } = new();
        public BundleConfigurationCollection ScriptBundles { get; } = new();
    }

    public class BundleConfigurationCollection : Dictionary<string, BundleConfiguration>
    {
        public void Configure(string bundleName, Action<BundleConfiguration> configureAction)
        {
            if (!TryGetValue(bundleName, out var bundle))
            {
                this[bundleName] = bundle = new BundleConfiguration();
            }
            configureAction(bundle);
        }
    }

    public class BundleConfiguration : List<string>
    {
        public void AddFiles(params string[] files) => AddRange(files);
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }

    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly));
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAspNetCoreExtensions
    {
        /// <summary>
        /// Throws when no IWebHostEnvironment singleton is registered, whereas ABP's version falls
        /// back to an empty development hosting environment.
        /// </summary>
        public static IWebHostEnvironment GetHostingEnvironment(this IServiceCollection services) =>
            services.GetSingletonInstance<IWebHostEnvironment>();

        public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
        {
            if (!mvcBuilder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly))
            {
                mvcBuilder.AddApplicationPart(assembly);
            }
        }
    }
}
