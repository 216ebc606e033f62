// Stand-in for ABP's Volo.Abp.AspNetCore.Mvc package (not served by the registry): only the
// members this module calls.
using System.ComponentModel;
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Only controllers with one binding convention are registered here, whereas ABP's module
        // sets up much more of MVC, such as its exception handling.
        var mvcBuilder = context.Services.AddControllers(options => options.Conventions.Add(new RemoteServiceBindingConvention()));
        context.Services.ExecutePreConfiguredActions(mvcBuilder);
    }
}

/// <summary>Complex parameters of POST and PUT actions bind from the JSON body.</summary>
internal class RemoteServiceBindingConvention : IActionModelConvention
{
    public void Apply(ActionModel action)
    {
        if (!action.Attributes.OfType<HttpMethodAttribute>().Any(a => a.HttpMethods.Intersect(["POST", "PUT"]).Any()))
        {
            return;
        }
        foreach (var parameter in action.Parameters.Where(p => p.BindingInfo == null && !TypeDescriptor.GetConverter(p.ParameterType).CanConvertFrom(typeof(string))))
        {
            parameter.BindingInfo = BindingInfo.GetBindingInfo([new FromBodyAttribute()]);
        }
    }
}

public abstract class AbpController : Controller
{
    protected Type LocalizationResource { get; set; }

    protected IStringLocalizer L => new JsonStringLocalizer(
        HttpContext.RequestServices.GetRequiredService<IOptions<AbpLocalizationOptions>>().Value, LocalizationResource);

    protected ILogger Logger => HttpContext.RequestServices.GetRequiredService<ILoggerFactory>().CreateLogger(GetType());

    public override async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
    {
        var executed = await next();
        // Only EntityNotFoundException becomes a bare 404 here, whereas ABP's exception filter
        // maps many exception types and sends an error body.
        if (executed.Exception is EntityNotFoundException)
        {
            executed.Result = NotFound();
            executed.ExceptionHandled = true;
        }
    }
}

public static class AbpMvcBuilderExtensions
{
    public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
    {
        if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly))
        {
            builder.AddApplicationPart(assembly);
        }
        return builder;
    }
}
