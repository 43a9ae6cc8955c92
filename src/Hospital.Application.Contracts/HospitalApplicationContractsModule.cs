/*
 * ABP module for the contracts layer; it configures no services.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Hospital;

public class HospitalApplicationContractsModule : AbpModule
{
}
