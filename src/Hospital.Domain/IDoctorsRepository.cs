/*
 * Doctor repository keyed by Guid; adds nothing to ABP's generic IRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital;

public interface IDoctorsRepository : IRepository<Doctors, Guid>
{
}
