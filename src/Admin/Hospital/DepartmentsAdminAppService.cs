/*
 * Provides the admin endpoints that read, create, update, delete and page through hospital
 * departments, with each operation wrapped in a ResponseData envelope. Reads and deletes go
 * straight to the departments repository, while creates and updates go through DepartmentsManager,
 * and every result entity is mapped to its DTO with ObjectMapper. Each method catches any
 * exception and copies only its message into the response, so Status keeps the value ResponseData
 * starts with and the exception is not passed on to the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Hospital;
using QuaviNia.XTime.Hospital.Admin.Dtos;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Admin.Hospital;

/// <summary>
/// This class policy applies to every method. Create, Update and Delete add their own Authorize
/// attribute, and ASP.NET Core requires both policies to pass.
/// </summary>
[Authorize("Hospital.Admin.Departments")]
public class DepartmentsAdminAppService : ApplicationService, IDepartmentsAdminAppService
{
    /// <summary>
    /// Every dependency is assigned once in the constructor and never reassigned. The methods here
    /// use only the departments manager and the departments repository.
    /// </summary>
    private readonly IChannelsRepository _channelsRepository;
    private readonly IHospitalsRepository _hospitalsRepository;
    private readonly HospitalsManager _hospitalsManager;
    private readonly IHospitalCategoriesRepository _hospitalCategoriesRepository;
    private readonly IHospitalInfosRepository _hospitalInfosRepository;
    private readonly HospitalInfosManager _hospitalInfosManager;
    private readonly HospitalCategoriesManager _hospitalCategoriesManager;
    private readonly DepartmentsManager _departmentsManager;
    private readonly IDepartmentsRepository _departmentsRepository;

    public DepartmentsAdminAppService(IChannelsRepository channelsRepository, IHospitalsRepository hospitalsRepository,
        HospitalsManager hospitalsManager,
        IHospitalCategoriesRepository hospitalCategoriesRepository,
        IHospitalInfosRepository hospitalInfosRepository, HospitalInfosManager hospitalInfosManager,
        HospitalCategoriesManager hospitalCategoriesManager, DepartmentsManager hospitalDepartmentsManager,
        IDepartmentsRepository hospitalDepartmentsRepository)
    {
        _channelsRepository = channelsRepository;
        _hospitalsRepository = hospitalsRepository;
        _hospitalsManager = hospitalsManager;
        _hospitalCategoriesRepository = hospitalCategoriesRepository;
        _hospitalInfosRepository = hospitalInfosRepository;
        _hospitalInfosManager = hospitalInfosManager;
        _hospitalCategoriesManager = hospitalCategoriesManager;
        _departmentsManager = hospitalDepartmentsManager;
        _departmentsRepository = hospitalDepartmentsRepository;
    }

    /// <summary>
    /// 科室获取
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<ResponseData<DepartmentsDto>> GetAsync(Guid id)
    {
        var response = new ResponseData<DepartmentsDto>();
        try
        {
            // Filters by id and takes the first match, so an unknown id yields null rather than an
            // exception and leads to the NotFooundData branch.
            var model =
                (await _departmentsRepository.GetListAsync(x => x.Id == id)
                    .ConfigureAwait(false)).FirstOrDefault();
            if (model == null)
            {
                response.Status = ResponseStatus.NotFooundData;
                return response;
            }

            response.Data = ObjectMapper.Map<Departments, DepartmentsDto>(model);
            response.Status = ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            response.Message = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// 科室添加
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [Authorize("Hospital.Admin.Departments.Create")]
    public virtual async Task<ResponseData<DepartmentsCreateResponseDto>> InsertAsync(DepartmentsCreateDto input)
    {
        // The same pattern is used in each method: Data and a Success status are set only after
        // the work completes.
        var response = new ResponseData<DepartmentsCreateResponseDto>();
        try
        {
            // The manager builds the Departments entity from the input fields, including the
            // owning HospitalId, and returns it for mapping.
            var hospitalDepartments = await _departmentsManager
                .CreateAsync(input.Name, input.Icon, input.HospitalId, input.Synopsis, input.Status, input.Sort)
                .ConfigureAwait(false);
            response.Data = ObjectMapper.Map<Departments, DepartmentsCreateResponseDto>(hospitalDepartments);
            response.Status = ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            response.Message = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// 科室更新
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [Authorize("Hospital.Admin.Departments.Update")]
    public virtual async Task<ResponseData<DepartmentsUpdateResponseDto>> UpdateAsync(Guid id,
        DepartmentsUpdateDto input)
    {
        var response = new ResponseData<DepartmentsUpdateResponseDto>();
        try
        {
            // Checks that the department exists first, so a missing id returns NotFooundData
            // before the manager is called.
            var hospitalDepartments =
                (await _departmentsRepository.GetListAsync(x => x.Id == id)
                    .ConfigureAwait(false)).FirstOrDefault();
            if (hospitalDepartments == null)
            {
                response.Status = ResponseStatus.NotFooundData;
                return response;
            }

            // Only id and the editable fields are passed, never a HospitalId, so an update cannot
            // move a department to another hospital.
            hospitalDepartments =
                await _departmentsManager.UpdateAsync(id, input.Name, input.Icon, input.Synopsis, input.Status,
                    input.Sort).ConfigureAwait(false);
            response.Data = ObjectMapper.Map<Departments, DepartmentsUpdateResponseDto>(hospitalDepartments);
            response.Status = ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            response.Message = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// 科室刪除
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [Authorize("Hospital.Admin.Departments.Delete")]
    public virtual async Task<ResponseData<DepartmentsDeleteResponseDto>> DeleteAsync(Guid id)
    {
        var response = new ResponseData<DepartmentsDeleteResponseDto>();
        try
        {
            // Nothing checks whether the department exists first, so Result is true whenever
            // DeleteAsync completes without throwing.
            await _departmentsRepository.DeleteAsync(id).ConfigureAwait(false);
            response.Data = new DepartmentsDeleteResponseDto { Result = true };
            response.Status = ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            response.Message = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// 科室列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public virtual async Task<ResponseData<PagedResultDto<DepartmentsPageDto>>> GetPageAsync(
        DepartmentsPageRequestDto input)
    {
        var response = new ResponseData<PagedResultDto<DepartmentsPageDto>>();
        var requestDto = new PagedAndSortedResultRequestDto();
        try
        {
            // Turns the request into ABP paging values: MaxResultCount is the page size, and
            // SkipCount comes from the input's own GetSkipCount.
            requestDto.MaxResultCount = input.PageSize;
            requestDto.SkipCount = input.GetSkipCount();
            var hospitalDepartmentsQueryable = await _departmentsRepository.GetQueryableAsync().ConfigureAwait(false);

            // The list is always restricted to the requested hospital. The keyword filter is added
            // only for a non-empty Keyword and matches any Name that contains it as a substring.
            var query = hospitalDepartmentsQueryable.Where(hospitalDepartments =>
                    hospitalDepartments.HospitalId == input.HospitalId)
                .WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.Name.Contains(input.Keyword));

            // The count runs on the filtered query before paging, so it is the total number of
            // matches and not the size of this page.
            var count = query.Count();
            // ToList loads the page from the query before Select maps each entity, so the mapping
            // runs in memory.
            var list = query.PageBy(requestDto).ToList().Select(x => ObjectMapper.Map<Departments, DepartmentsPageDto>(x))
                .ToList();
            // With 25 matching departments and a PageSize of 10, the response has a TotalCount of
            // 25 and a list of at most 10 items.
            response.Data = new PagedResultDto<DepartmentsPageDto>(count, list);
            response.Status = ResponseStatus.Success;
        }
        catch (Exception ex)
        {
            response.Message = ex.Message;
        }

        return response;
    }
}
