/*
 * ABP CRUD contract for doctor info rows, addressed by a DoctorInfosKey object rather than a Guid.
 */
using QuaviNia.XTime.Hospital.Hospital.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

public interface IDoctorInfosAppService : ICrudAppService<DoctorInfosDto, DoctorInfosKey, PagedAndSortedResultRequestDto, DoctorInfosCreateDto, DoctorInfosUpdateDto>
{
}
