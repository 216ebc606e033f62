/*
 * Wires up the user-name lookup the alert service needs and a SQLite EwcDbContext from connection
 * string Default, then creates the schema at startup.
 */
using Volo.Abp;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;
namespace Zalvotia.Ics.Ewc;

[DependsOn(typeof(EwcApplicationContractsModule))]
public class EwcApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddTransient<IdentityUserLookupAppService>();
        context.Services.AddDbContext<EwcDbContext>((provider, options) =>
            options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // A scope is needed because AddDbContext registers the context as scoped; EnsureCreated
        // does nothing if the database already exists.
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<EwcDbContext>().Database.EnsureCreated();
    }
}
