/*
 * EF Core repository for hospital info rows on HospitalDbContext; their HospitalId key comes from
 * the context's model.
 */
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreHospitalInfosRepository : EfCoreRepository<HospitalDbContext, HospitalInfos>, IHospitalInfosRepository
{
    public EfCoreHospitalInfosRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
