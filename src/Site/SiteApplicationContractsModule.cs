/*
 * An empty module class with no dependencies, configuration or startup code.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site;

public class SiteApplicationContractsModule : AbpModule
{
}
