/*
 * Root module that pulls in the HTTP API and application modules.
 */
using Volo.Abp.Modularity;
namespace Zalvotia.Ics.Ewc;

[DependsOn(typeof(EwcHttpApiModule), typeof(EwcApplicationModule))]
public class EwcHttpApiHostModule : AbpModule
{
}
