/*
 * Registers this assembly's controllers with MVC and lets the Ewc localization resource inherit
 * AbpUi texts. The DependsOn list makes the contracts module and the ABP MVC module load first.
 */
using Zalvotia.Ics.Ewc.Localization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
namespace Zalvotia.Ics.Ewc
{
    [DependsOn(typeof(EwcApplicationContractsModule), typeof(AbpAspNetCoreMvcModule))]
    public class EwcHttpApiModule : AbpModule
    {
        public override void PreConfigureServices(ServiceConfigurationContext context)
        {
            PreConfigure<IMvcBuilder>(mvcBuilder =>
            {
                // The IfNotExists form keeps the assembly from being added twice when several
                // modules preconfigure MVC.
                mvcBuilder.AddApplicationPartIfNotExists(typeof(EwcHttpApiModule).Assembly);
            });
        }
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<AbpLocalizationOptions>(options =>
       {
           // Keys that EwcResource does not define fall back to AbpUiResource.
           options.Resources
               .Get<EwcResource>()
               .AddBaseTypes(
                   typeof(global::Localization.Resources.AbpUi.AbpUiResource)
               );
       });
        }
    }
}
