/*
 * Admin department operations, addressed by Guid id. Each one returns ResponseData, so the outcome
 * is read from Status together with Data. The page comes back as an ABP PagedResultDto of
 * DepartmentsPageDto rows and is requested with a HospitalId.
 */
using QuaviNia.XTime.Hospital.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Admin.Hospital;

public interface IDepartmentsAdminAppService : IApplicationService
{
    Task<ResponseData<DepartmentsDto>> GetAsync(Guid id);

    Task<ResponseData<DepartmentsCreateResponseDto>> InsertAsync(DepartmentsCreateDto input);

    Task<ResponseData<DepartmentsUpdateResponseDto>> UpdateAsync(Guid id, DepartmentsUpdateDto input);

    Task<ResponseData<DepartmentsDeleteResponseDto>> DeleteAsync(Guid id);

    Task<ResponseData<PagedResultDto<DepartmentsPageDto>>> GetPageAsync(DepartmentsPageRequestDto input);
}
