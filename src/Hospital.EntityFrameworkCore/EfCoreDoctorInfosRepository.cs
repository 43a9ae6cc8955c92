/*
 * EF Core repository for doctor info rows on HospitalDbContext; their DoctorId key comes from the
 * context's model.
 */
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreDoctorInfosRepository : EfCoreRepository<HospitalDbContext, DoctorInfos>, IDoctorInfosRepository
{
    public EfCoreDoctorInfosRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
