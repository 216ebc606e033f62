/*
 * Registers the EwcResource localization texts, default culture zh-Hans, read from the JSON under
 * /Localization/Ewc.
 */
using Zalvotia.Ics.Ewc.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
namespace Zalvotia.Ics.Ewc;

public class EwcApplicationContractsModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources.Add<EwcResource>("zh-Hans").AddVirtualJson("/Localization/Ewc");
        });
    }
}
