/*
 * EF Core repository for departments on HospitalDbContext, exposing the generic Guid-keyed
 * operations through IDepartmentsRepository.
 */
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

public class EfCoreDepartmentsRepository : EfCoreRepository<HospitalDbContext, Departments, Guid>, IDepartmentsRepository
{
    public EfCoreDepartmentsRepository(HospitalDbContext dbContext) : base(dbContext)
    {
    }
}
