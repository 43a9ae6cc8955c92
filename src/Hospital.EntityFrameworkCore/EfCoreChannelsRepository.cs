/*
 * EF Core repository for Channels, a type from the Site namespace, stored through
 * HospitalDbContext with a Guid key.
 */
using QuaviNia.XTime.Site.Site;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreChannelsRepository : EfCoreRepository<HospitalDbContext, Channels, Guid>, IChannelsRepository
{
    public EfCoreChannelsRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
