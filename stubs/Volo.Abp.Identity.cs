// Plain stand-in for Volo.Abp.Identity.Application (not served here): the module only; no identity
// service is rebuilt. Sign-in is the stand-in in Volo.Abp.AspNetCore.Mvc.cs.
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity
{
    public class AbpIdentityApplicationModule : AbpModule
    {
    }
}
