/*
 * Standard ABP CRUD contract for hospitals, addressed by Guid id, with paged and sorted lists.
 */
using QuaviNia.XTime.Hospital.Hospital.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

public interface IHospitalsAppService : ICrudAppService<HospitalsDto, Guid, PagedAndSortedResultRequestDto, HospitalsCreateDto, HospitalsUpdateDto>
{
}
