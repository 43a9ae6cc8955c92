/*
 * EF Core repository for doctors on HospitalDbContext, exposing the generic Guid-keyed operations
 * through IDoctorsRepository.
 */
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreDoctorsRepository : EfCoreRepository<HospitalDbContext, Doctors, Guid>, IDoctorsRepository
{
    public EfCoreDoctorsRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
