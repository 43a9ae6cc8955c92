/*
 * Provides admin operations on hospitals: reading one, paging with filters, creating, updating and
 * deleting. A hospital's data lives in three stores: the hospital row, a HospitalInfos row holding
 * Content and Config, and HospitalCategories rows linking it to category ids. Reads combine these
 * into one DTO, and writes go through the three managers in turn. Every method catches exceptions
 * and reports them in ResponseData.Message instead of throwing. Status becomes Success only when
 * the whole path completes.
 */
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Hospital;
using QuaviNia.XTime.Hospital.Admin.Dtos;
using QuaviNia.XTime.Hospital.Hospital;

namespace QuaviNia.XTime.Admin.Hospital;

    /// <summary>
    /// This policy applies to every method. Create, Update and Delete also carry their own policy,
    /// and a caller must satisfy both.
    /// </summary>
    [Authorize("Hospital.Admin.Hospitals")]
public class HospitalsAdminAppService : ApplicationService, IHospitalsAdminAppService
{
    private readonly IHospitalsRepository _hospitalsRepository;
    private readonly HospitalsManager _hospitalsManager;
    private readonly IHospitalCategoriesRepository _hospitalCategoriesRepository;
    private readonly IHospitalInfosRepository _hospitalInfosRepository;
    private readonly HospitalInfosManager _hospitalInfosManager;
    private readonly HospitalCategoriesManager _hospitalCategoriesManager;
    private readonly IDepartmentsRepository _departmentsRepository;

public HospitalsAdminAppService(IHospitalsRepository hospitalsRepository, HospitalsManager hospitalsManager, IHospitalCategoriesRepository hospitalCategoriesRepository, IHospitalInfosRepository hospitalInfosRepository, HospitalInfosManager hospitalInfosManager, HospitalCategoriesManager hospitalCategoriesManager, IDepartmentsRepository departmentsRepository    )
    {
        _hospitalsRepository = hospitalsRepository;
        _hospitalsManager=hospitalsManager;
        _hospitalCategoriesRepository = hospitalCategoriesRepository;
        _hospitalInfosRepository=hospitalInfosRepository;
        _hospitalInfosManager = hospitalInfosManager;
        _hospitalCategoriesManager=hospitalCategoriesManager;
        _departmentsRepository = departmentsRepository;
}
    public virtual async Task<ResponseData<HospitalsDto>> GetAsync(Guid id)
    {
        ResponseData<HospitalsDto> response = new ResponseData<HospitalsDto>();
        try
        {
            // Querying by id and taking the first match yields null for a missing hospital instead
            // of throwing.
            var model =(await _hospitalsRepository.GetListAsync(x =>x.Id==id)).FirstOrDefault();
            if(model==null)
            {
                // An unknown id returns NotFooundData with Data left null. No exception is thrown.
                response.Status=XTime.Enum.ResponseStatus.NotFooundData;
                return response;
            }
            response.Data = ObjectMapper.Map<Hospitals, HospitalsDto>(model);

            // The info row is optional. Without it, Content and Config keep whatever the mapper
            // set.
            var info =(await _hospitalInfosRepository.GetListAsync(x => x.HospitalId == id)).FirstOrDefault();
            if (info != null)
            {
                response.Data.Content=info.Content;
                response.Data.Config=info.Config;
            }
            var hospitalCategories = await _hospitalCategoriesRepository.GetListAsync(x => x.HospitalId == id);
            // With no category links, CategoryIdList keeps the mapper's value rather than becoming
            // an empty list.
            if (hospitalCategories.Any())
            {
                response.Data.CategoryIdList = hospitalCategories.Select(x => x.CategoryId).ToList();
            }
            response.Status = XTime.Enum.ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            // Only the message reaches the caller. Status is not set to Success, and Data may
            // already hold a partly filled DTO.
            response.Message = ex.Message;
        }
        return response;
    }

    [Authorize("Hospital.Admin.Hospitals.Create")]
    public virtual async Task<ResponseData<HospitalsCreateResponseDto>> InsertAsync(HospitalsCreateDto input)
    {
        ResponseData<HospitalsCreateResponseDto> response = new ResponseData<HospitalsCreateResponseDto>();
        try
        {
            // The hospital must be created first, because its generated Id keys both the info row
            // and the category links made next.
            var hospital = await _hospitalsManager.CreateAsync(input.ChannelId,input.Name, input.Code, input.Logo, input.Level, input.Nature, input.Synopsis, input.Contacts, input.ContactMobile, input.ContactEmail, input.ProvinceId, input.CityId, input.CountyId, input.Sort);
            var hospitalInfo=await _hospitalInfosManager.CreateAsync(hospital.Id,input.Content,input.Config);
            var hospitalCategories = await _hospitalCategoriesManager.CreateAsync(hospital.Id, input.CategoryIdList);
            response.Data = ObjectMapper.Map<Hospitals, HospitalsCreateResponseDto>(hospital);
            response.Data.Content=hospitalInfo.Content;
            response.Data.Config=hospitalInfo.Config;
            response.Data.CategoryIdList = hospitalCategories.Select(x => x.CategoryId).ToList();
            response.Status = XTime.Enum.ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            // Rolling back discards the hospital, info and category writes already made in this
            // unit of work.
            await CurrentUnitOfWork.RollbackAsync();
            response.Message = ex.Message;
        }
        return response;
    }
    [Authorize("Hospital.Admin.Hospitals.Update")]
    public virtual async Task<ResponseData<HospitalsUpdateResponseDto>> UpdateAsync(Guid id, HospitalsUpdateDto input)
    {
        ResponseData<HospitalsUpdateResponseDto> response = new ResponseData<HospitalsUpdateResponseDto>();
        try
        {
            // The info and category updates use the Id of the entity the manager returns.
            var hospital = await _hospitalsManager.UpdateAsync(id, input.Name, input.Code, input.Logo, input.Level, input.Nature, input.Synopsis, input.Contacts, input.ContactMobile, input.ContactEmail, input.ProvinceId, input.CityId, input.CountyId, input.Sort);
            var hospitalInfo = await _hospitalInfosManager.UpdateAsync(hospital.Id, input.Content, input.Config);
            response.Data = ObjectMapper.Map<Hospitals, HospitalsUpdateResponseDto>(hospital);
            response.Data.Content = hospitalInfo.Content;
            response.Data.Config = hospitalInfo.Config;
            // CategoryIdList in the response comes from what the category manager returns, not
            // from input.CategoryIdList.
            var hospitalCategories = await _hospitalCategoriesManager.UpdateAsync(hospital.Id, input.CategoryIdList);
            response.Data.CategoryIdList = hospitalCategories.Select(x => x.CategoryId).ToList();
            response.Status = XTime.Enum.ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            await CurrentUnitOfWork.RollbackAsync();
            response.Message = ex.Message;
        }
        return response;
    }
    [Authorize("Hospital.Admin.Hospitals.Delete")]
    public virtual async Task<ResponseData<HospitalsDeleteResponseDto>> DeleteAsync(Guid id)
    {
        ResponseData<HospitalsDeleteResponseDto> response = new ResponseData<HospitalsDeleteResponseDto>();
        try
        {
            // The hospital row is deleted first, then its category links, info row and
            // departments, each matched by HospitalId. All four deletes share the unit of work
            // rolled back below.
            await _hospitalsRepository.DeleteAsync(id);

            await _hospitalCategoriesRepository.DeleteAsync(x=>x.HospitalId==id);
            await _hospitalInfosRepository.DeleteAsync(x => x.HospitalId == id);
                await _departmentsRepository.DeleteAsync(x => x.HospitalId == id);
            response.Data = new HospitalsDeleteResponseDto
            {
                Result = true
            };
            response.Status = XTime.Enum.ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            await CurrentUnitOfWork.RollbackAsync();
            response.Message = ex.Message;
        }
        return response;
    }

    public virtual async Task<ResponseData<PagedResultDto<HospitalsPageDto>>> GetPageAsync(HospitalsPageRequestDto input)
    {
        ResponseData<PagedResultDto<HospitalsPageDto>> response = new ResponseData<PagedResultDto<HospitalsPageDto>>();
        var requestDto = new PagedAndSortedResultRequestDto();
        try
        {
            requestDto.MaxResultCount = input.PageSize;
            // PageSize sets how many rows are taken, and GetSkipCount on the input decides how
            // many are skipped.
            requestDto.SkipCount = input.GetSkipCount();
            // The SiteId filter is always applied, so hospitals from other sites never appear,
            // even when no other filter is given.
            var q = (await _hospitalsRepository.GetQueryableAsync())
                        .Where(x => x.SiteId == input.SiteId);

            if (input.CategoryId.HasValue && input.CategoryId != Guid.Empty)
            {
                // Category filtering takes two steps. The matching links are loaded into memory,
                // and their hospital ids become a Contains filter. A category with no links gives
                // an empty id list and so an empty page.
                var categories = await _hospitalCategoriesRepository.GetListAsync(x => x.CategoryId == input.CategoryId);
                var categoryHospitalIds = categories.Select(x => x.HospitalId).ToList();
                q = q.Where(x => categoryHospitalIds.Contains(x.Id));
            }

            // Each WhereIf adds its condition only when its guard is true. Region ids filter only
            // when above zero, so 0 means any region. The keyword matches any name that contains
            // it.
            q = q.WhereIf(input.Level.HasValue, x => x.Level == input.Level)
                .WhereIf(input.Nature.HasValue, x => x.Nature == input.Nature)
                .WhereIf(input.CountyId > 0, x => x.CountyId == input.CountyId)
                .WhereIf(input.CityId > 0, x => x.CityId == input.CityId)
                .WhereIf(input.ProvinceId > 0, x => x.ProvinceId == input.ProvinceId)
                .WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.Name.Contains(input.Keyword))
                .WhereIf(input.ChannelId.HasValue && input.ChannelId != Guid.Empty, x => x.ChannelId == input.ChannelId);

            // The count runs before paging, so totalCount covers all matches, while list holds
            // only the current page.
            var totalCount = q.Count();
            // ToList runs the paged query first. Mapping to HospitalsPageDto then happens in
            // memory.
            var list = q.PageBy(requestDto).ToList().Select(x => ObjectMapper.Map<Hospitals, HospitalsPageDto>(x)).ToList();
            response.Data = new PagedResultDto<HospitalsPageDto>(totalCount, list);
            response.Status = XTime.Enum.ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            response.Message = ex.Message;
        }
        return response;
    }
}
