/*
 * EF Core repository for hospital-category links on HospitalDbContext; the context's model gives
 * them their composite two-id key.
 */
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreHospitalCategoriesRepository : EfCoreRepository<HospitalDbContext, HospitalCategories>, IHospitalCategoriesRepository
{
    public EfCoreHospitalCategoriesRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
