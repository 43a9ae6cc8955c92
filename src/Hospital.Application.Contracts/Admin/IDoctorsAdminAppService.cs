/*
 * Admin doctor operations, addressed by Guid id, each returning ResponseData. Create and update
 * take the flat admin DTOs that carry Content and Config. The page returns DoctorsPageDto rows
 * with DepartmentName and is requested with an optional HospitalId.
 */
using QuaviNia.XTime.Hospital.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Admin.Hospital;

public interface IDoctorsAdminAppService : IApplicationService
{
    Task<ResponseData<DoctorsDto>> GetAsync(Guid id);

    Task<ResponseData<DoctorsCreateResponseDto>> InsertAsync(DoctorsCreateDto input);

    Task<ResponseData<DoctorsUpdateResponseDto>> UpdateAsync(Guid id, DoctorsUpdateDto input);

    Task<ResponseData<DoctorsDeleteResponseDto>> DeleteAsync(Guid id);

    Task<ResponseData<PagedResultDto<DoctorsPageDto>>> GetPageAsync(DoctorsPageRequestDto input);
}
