/*
 * Handles admin operations on doctors: reading one, creating, updating, deleting and listing a
 * page. Each doctor is stored in two places: the Doctors record and a separate info record,
 * matched by DoctorId, that holds Content and Config. Single reads merge the two records. Create
 * and update go through the doctors manager first and then the infos manager, using the doctor's
 * Id. Each public operation catches exceptions and reports the outcome through the Status and
 * Message of a ResponseData instead of throwing, and the write operations roll back their unit of
 * work when that happens.
 */
using System;
using System.Linq;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime.Common;
using System.Linq.Expressions;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Hospital.Admin.Dtos;
using Volo.Abp.Domain.Repositories;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Uow;
using QuaviNia.XTime.Hospital;

namespace QuaviNia.XTime.Admin.Hospital
{
    /// <summary>
    /// Reads and paging rely on this class-level policy alone, while each write method also carries
    /// its own narrower policy.
    /// </summary>
    [Authorize("Hospital.Admin.Doctors")]
    public class DoctorsAdminAppService : Volo.Abp.Application.Services.ApplicationService, IDoctorsAdminAppService
    {
        IChannelsRepository _channelsRepository;

        IHospitalsRepository _hospitalsRepository;
        HospitalsManager _hospitalsManager;

        IHospitalCategoriesRepository _hospitalCategoriesRepository;

        IHospitalInfosRepository _hospitalInfosRepository;
        HospitalInfosManager _hospitalInfosManager;
        HospitalCategoriesManager _hospitalCategoriesManager;

        DepartmentsManager _departmentsManager;
        IDepartmentsRepository _departmentsRepository;
        /// <summary>
        /// Holds Doctors records. Reads and deletes use it directly, but creation and updates go
        /// through _doctorsManager.
        /// </summary>
        IDoctorsRepository _hospitalDoctorsRepository;
        DoctorsManager _doctorsManager;
        /// <summary>
        /// Info rows are looked up and deleted by DoctorId rather than by their own key, and they
        /// are written through _doctorInfosManager.
        /// </summary>
        IDoctorInfosRepository _doctorInfosRepository;
        DoctorInfosManager _doctorInfosManager;

        /// <summary>
        /// The parameters carry a hospital prefix that the matching fields drop, so each assignment
        /// below pairs them by position and type.
        /// </summary>
        public DoctorsAdminAppService(IChannelsRepository channelsRepository,
            IHospitalsRepository hospitalsRepository,
            HospitalsManager hospitalsManager,
            IHospitalCategoriesRepository hospitalCategoriesRepository,
            IHospitalInfosRepository hospitalInfosRepository,
            HospitalInfosManager hospitalInfosManager,
            HospitalCategoriesManager hospitalCategoriesManager,
            DepartmentsManager hospitalDepartmentsManager,
            IDepartmentsRepository hospitalDepartmentsRepository,
            IDoctorsRepository hospitalDoctorsRepository,
            DoctorsManager hospitalDoctorsManager,
            IDoctorInfosRepository hospitalDoctorInfosRepository,
            DoctorInfosManager hospitalDoctorInfosManager)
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
            _hospitalDoctorsRepository = hospitalDoctorsRepository;
            _doctorsManager = hospitalDoctorsManager;
            _doctorInfosRepository = hospitalDoctorInfosRepository;
            _doctorInfosManager = hospitalDoctorInfosManager;
        }

        public virtual async Task<ResponseData<DoctorsDto>> GetAsync(Guid id)
        {
            // On an exception only Message is filled in, so Status keeps whatever value
            // ResponseData starts with and Data stays unset.
            ResponseData<DoctorsDto> response = new ResponseData<DoctorsDto>();

            try
            {

                // Filtering a list by Id and taking the first item turns an unknown id into null,
                // reported as DoctorsIsNotExists, instead of an exception that would land in the
                // catch.
                var model = (await _hospitalDoctorsRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false))?.FirstOrDefault();
                if (model == null)
                {
                    response.Status = Enum.ResponseStatus.DoctorsIsNotExists;
                    return response;
                }
                response.Data = ObjectMapper.Map<Doctors, DoctorsDto>(model);


                // The info record is optional. When it is missing, Config and Content keep
                // whatever the mapper produced, and when several exist only the first is used.
                var info = (await _doctorInfosRepository.GetListAsync(x => x.DoctorId == id).ConfigureAwait(false))?.FirstOrDefault();
                if (info != null)
                {
                    response.Data.Config = info.Config;
                    response.Data.Content = info.Content;
                }



                response.Status = Enum.ResponseStatus.Success;
            }
            catch (Exception ex)
            {
                response.Message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Both creates run in one unit of work, so the doctor and its info record are saved
        /// together or not at all.
        /// </summary>
        [Authorize("Hospital.Admin.Doctors.Create")]
        [UnitOfWork]
        public virtual async Task<ResponseData<DoctorsCreateResponseDto>> InsertAsync(DoctorsCreateDto input)
        {
            ResponseData<DoctorsCreateResponseDto> response = new ResponseData<DoctorsCreateResponseDto>();
            try
            {
                Doctors hospitalDoctors = await _doctorsManager.CreateAsync(input.HospitalId
                    , input.Name, input.Code
                    , input.UserId, input.PositionalTitle
                    , input.DepartmentId, input.AppointmentType
                    , input.Avator, input.EducationType
                    , input.Synopsis, input.Mobile
                    , input.Status, input.Sort).ConfigureAwait(false);

                // This call needs the Id assigned by the doctor creation above, so it must stay
                // after it.
                await _doctorInfosManager.CreateAsync(hospitalDoctors.Id, input.Content, input.Config).ConfigureAwait(false);

                response.Data = ObjectMapper.Map<Doctors, DoctorsCreateResponseDto>(hospitalDoctors);
                response.Status = Enum.ResponseStatus.Success;
            }
            catch (Exception ex)
            {
                // The exception is caught, so the method returns normally and the unit of work
                // would otherwise complete. Without this call a doctor could be saved without its
                // info record.
                await CurrentUnitOfWork.RollbackAsync().ConfigureAwait(false);
                response.Message = ex.Message;
            }

            return response;
        }

        [Authorize("Hospital.Admin.Doctors.Update")]
        [UnitOfWork]
        public virtual async Task<ResponseData<DoctorsUpdateResponseDto>> UpdateAsync(Guid id, DoctorsUpdateDto input)
        {
            ResponseData<DoctorsUpdateResponseDto> response = new ResponseData<DoctorsUpdateResponseDto>();
            try
            {

                // Checks that the doctor exists first, so an unknown id gets DoctorsIsNotExists
                // instead of whatever the manager would do with it.
                Doctors hospitalDoctors = (await _hospitalDoctorsRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false))?.FirstOrDefault();

                if (hospitalDoctors == null)
                {
                    response.Status = Enum.ResponseStatus.DoctorsIsNotExists;
                    return response;
                }

                // The target id comes from the method argument, not from input, and every listed
                // field is passed through from input.
                hospitalDoctors = await _doctorsManager.UpdateAsync(id, input.HospitalId
                    , input.Name, input.Code
                    , input.UserId, input.PositionalTitle
                    , input.DepartmentId, input.AppointmentType
                    , input.Avator, input.EducationType
                    , input.Synopsis, input.Mobile
                    , input.Status, input.Sort).ConfigureAwait(false);

                // Updates the info record keyed by the doctor's Id, within the same unit of work,
                // so a failure here also rolls back the doctor update.
                await _doctorInfosManager.UpdateAsync(hospitalDoctors.Id, input.Content, input.Config).ConfigureAwait(false);
                response.Data = ObjectMapper.Map<Doctors, DoctorsUpdateResponseDto>(hospitalDoctors);
                response.Status = Enum.ResponseStatus.Success;

            }
            catch (Exception ex)
            {
                // Same reason as in InsertAsync: the caught exception would otherwise let the unit
                // of work commit a half-finished update.
                await CurrentUnitOfWork.RollbackAsync().ConfigureAwait(false);
                response.Message = ex.Message;
            }

            return response;
        }

        [Authorize("Hospital.Admin.Doctors.Delete")]
        [UnitOfWork]
        public virtual async Task<ResponseData<DoctorsDeleteResponseDto>> DeleteAsync(Guid id)
        {
            ResponseData<DoctorsDeleteResponseDto> response = new ResponseData<DoctorsDeleteResponseDto>();

            try
            {



                // Nothing checks that the doctor exists first. Result becomes true whenever both
                // deletes finish without throwing, and the info rows are removed in the same unit
                // of work.
                await _hospitalDoctorsRepository.DeleteAsync(id).ConfigureAwait(false);
                await _doctorInfosRepository.DeleteAsync(x => x.DoctorId == id).ConfigureAwait(false);


                response.Data = new DoctorsDeleteResponseDto() { Result = true };
                response.Status = Enum.ResponseStatus.Success;
            }
            catch (Exception ex)
            {
                await CurrentUnitOfWork.RollbackAsync().ConfigureAwait(false);
                response.Message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Builds the whole listing as one query over doctors joined to departments. The total
        /// count is taken before paging, so callers can work out the number of pages.
        /// </summary>
        public virtual async Task<ResponseData<PagedResultDto<DoctorsPageDto>>> GetPageAsync(DoctorsPageRequestDto input)
        {
            ResponseData<PagedResultDto<DoctorsPageDto>> response = new ResponseData<PagedResultDto<DoctorsPageDto>>();

            // This sits outside the try, but the lines that fill it in from input sit inside, so a
            // failure there is still reported through Message.
            var requestDto = new PagedAndSortedResultRequestDto();

            try
            {
                // PageBy later skips SkipCount rows and takes MaxResultCount rows, so these two
                // values decide which slice is returned.
                requestDto.MaxResultCount = input.PageSize;
                requestDto.SkipCount = input.GetSkipCount();

                var hospitalDoctors = (await _hospitalDoctorsRepository.GetQueryableAsync().ConfigureAwait(false));

                var hospitalDepartments = (await _departmentsRepository.GetQueryableAsync().ConfigureAwait(false));

                // The group join with DefaultIfEmpty is a left outer join. Doctors whose
                // DepartmentId matches no department are still listed, with a null Departments,
                // which leaves DepartmentName empty.
                var joinedQuery =
                    from hospitalDoctor in hospitalDoctors
                    join hospitalDepartment in hospitalDepartments on hospitalDoctor.DepartmentId equals hospitalDepartment.Id into departmentGroup
                    from department in departmentGroup.DefaultIfEmpty()
                    select new { Doctors = hospitalDoctor, Departments = department };

                //第二步：根据医院Id、关键字等进行查询（也可以在第一步进行）
                var filteredQuery = joinedQuery
                    .WhereIf(input.HospitalId != null && input.HospitalId != Guid.Empty, x => x.Doctors.HospitalId == input.HospitalId)
                    .WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.Doctors.Name.Contains(input.Keyword));

                // The count runs on the filtered but unpaged query. For example, 45 matching
                // doctors with PageSize 20 give TotalCount 45 and at most 20 items in the list.
                var totalCount = filteredQuery.Count();
                //第三步：进行排序分页,取出list
                var list = filteredQuery.PageBy(requestDto)
                                 .Select(x => new DoctorsPageDto
                                 {
                                     AppointmentType = x.Doctors.AppointmentType,
                                     Avator = x.Doctors.Avator,
                                     Code = x.Doctors.Code,
                                     ConsultationCount = x.Doctors.ConsultationCount,
                                     CreateDate = x.Doctors.CreateDate,
                                     DepartmentId = x.Doctors.DepartmentId,
                                     DepartmentName = x.Departments.Name,
                                     EducationType = x.Doctors.EducationType,
                                     Mobile = x.Doctors.Mobile,
                                     Name = x.Doctors.Name,
                                     PositionalTitle = x.Doctors.PositionalTitle,
                                     Id = x.Doctors.Id,
                                     Sort = x.Doctors.Sort,
                                     Status = x.Doctors.Status
                                 })
                                 .ToList();

                // Pairs the unpaged total with the current page's items, which lets the caller
                // tell how many pages exist.
                response.Data = new PagedResultDto<DoctorsPageDto>(totalCount, list);
                response.Status = Enum.ResponseStatus.Success;

            }
            catch (Exception ex)
            {
                // On failure Data stays null, and only Message tells the caller what went wrong.
                response.Message = ex.Message;
            }

            return response;
        }

    }
}
