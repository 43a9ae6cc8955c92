/*
 * Admin hospital operations, addressed by Guid id, each returning ResponseData. Only creation
 * carries a ChannelId, since the update input has none. Detail and create or update results
 * include Content, Config and CategoryIdList, while page rows carry only hospital columns.
 */
using QuaviNia.XTime.Hospital.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Admin.Hospital;

public interface IHospitalsAdminAppService : IApplicationService
{
    Task<ResponseData<HospitalsDto>> GetAsync(Guid id);

    Task<ResponseData<HospitalsCreateResponseDto>> InsertAsync(HospitalsCreateDto input);

    Task<ResponseData<HospitalsUpdateResponseDto>> UpdateAsync(Guid id, HospitalsUpdateDto input);

    Task<ResponseData<HospitalsDeleteResponseDto>> DeleteAsync(Guid id);

    Task<ResponseData<PagedResultDto<HospitalsPageDto>>> GetPageAsync(HospitalsPageRequestDto input);
}
