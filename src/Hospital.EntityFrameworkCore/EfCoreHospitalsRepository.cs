/*
 * EF Core repository for hospitals on HospitalDbContext, exposing the generic Guid-keyed
 * operations through IHospitalsRepository.
 */
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreHospitalsRepository : EfCoreRepository<HospitalDbContext, Hospitals, Guid>, IHospitalsRepository
{
    public EfCoreHospitalsRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
