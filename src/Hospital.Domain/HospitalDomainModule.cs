/*
 * ABP module for the domain layer; it configures nothing and declares no dependencies.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Hospital;

public class HospitalDomainModule : AbpModule
{
}
