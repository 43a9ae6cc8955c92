/*
 * Wires the hospital application layer into ABP. It declares the domain, contract, identity and
 * site modules it depends on, and it registers the AutoMapper profiles that the services rely on.
 */
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.Application;
using Volo.Abp.Identity;
using QuaviNia.XTime.Site;
using Microsoft.Extensions.DependencyInjection;

namespace QuaviNia.XTime.Hospital;

[DependsOn(
    typeof(HospitalDomainModule),
    typeof(HospitalApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule),
    typeof(SiteDomainModule),
    typeof(SiteApplicationContractsModule),
    typeof(AbpIdentityApplicationModule)
    )]
public class HospitalApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Lets services whose ObjectMapperContext is this module type resolve an AutoMapper-backed
        // mapper.
        context.Services.AddAutoMapperObjectMapper<HospitalApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // Adds the profiles found in this module's assembly. Because validate is false, the
            // MemberList rules in those profiles are not checked when the application starts.
            options.AddMaps<HospitalApplicationModule>(validate: false);
        });

    }
}
