using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

[DependsOn(typeof(HospitalDomainModule))]
public class HospitalEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The connection string is read when a DbContext is made, so settings added after the
        // start (tests) still apply.
        context.Services.AddDbContext<HospitalDbContext>((provider, options) =>
            options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        // The unit of work begins its transaction on the request's DbContext.
        context.Services.AddScoped<DbContext>(provider => provider.GetRequiredService<HospitalDbContext>());
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<HospitalDbContext>().Database.EnsureCreated();
    }
}
