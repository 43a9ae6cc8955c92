/*
 * Host module that pulls in the hospital application, hospital EF Core and ABP MVC modules, and
 * adds no configuration of its own.
 */
using QuaviNia.XTime.Hospital;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime;

[DependsOn(
    typeof(HospitalApplicationModule),
    typeof(HospitalEntityFrameworkCoreModule),
    typeof(AbpAspNetCoreMvcModule)
    )]
public class BackendHostModule : AbpModule
{
}
