/*
 * Link repository without a typed key; deletes and lookups use predicates.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Hospital.Hospital;

public interface IHospitalCategoriesRepository : IRepository<HospitalCategories>
{
}
