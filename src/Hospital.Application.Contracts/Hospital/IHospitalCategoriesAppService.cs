/*
 * ABP CRUD contract for hospital-category links, addressed by a HospitalCategoriesKey that holds
 * both ids; its update input is empty.
 */
using QuaviNia.XTime.Hospital.Hospital.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

public interface IHospitalCategoriesAppService : ICrudAppService<HospitalCategoriesDto, HospitalCategoriesKey, PagedAndSortedResultRequestDto, HospitalCategoriesCreateDto, HospitalCategoriesUpdateDto>
{
}
