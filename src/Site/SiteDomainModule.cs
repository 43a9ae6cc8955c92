/*
 * An empty module class that overrides no lifecycle method and declares no dependencies.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site;

public class SiteDomainModule : AbpModule
{
}
