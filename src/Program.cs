/*
 * Builds the host from the ABP module tree, initializes the modules, then maps controllers and
 * runs.
 */
using Volo.Abp;
using Zalvotia.Ics.Ewc;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<EwcHttpApiHostModule>();
var app = builder.Build();
await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
app.MapControllers();
await app.RunAsync();
