/*
 * Serves CRUD and paged listing of HospitalCategories rows, which are identified by a pair of
 * HospitalId and CategoryId. The service derives from AbstractKeyCrudAppService, so it must
 * translate a HospitalCategoriesKey into queries itself. The lookup and the delete below both
 * match on the full pair, and the default sort follows the same two fields.
 */
using QuaviNia.XTime.Hospital.Hospital.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Content; 
using System;
using System.Threading.Tasks; 
using System.Linq; 
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.Domain.Repositories;
using System.Linq.Expressions;

namespace QuaviNia.XTime.Hospital.Hospital
{

    public class HospitalCategoriesAppService : AbstractKeyCrudAppService<HospitalCategories, HospitalCategoriesDto, HospitalCategoriesKey, PagedAndSortedResultRequestDto, HospitalCategoriesCreateDto, HospitalCategoriesUpdateDto>, IHospitalCategoriesAppService
    {
        private readonly IHospitalCategoriesRepository _repository;

        /// <summary>
        /// Get and GetList share this name. Each write operation checks its own suffixed name
        /// instead.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Hospital.HospitalCategories";
        protected override string GetListPolicyName { get; set; } = "Hospital.HospitalCategories";
        protected override string CreatePolicyName { get; set; } = "Hospital.HospitalCategories.Create";
        protected override string UpdatePolicyName { get; set; } = "Hospital.HospitalCategories.Update";
        protected override string DeletePolicyName { get; set; } = "Hospital.HospitalCategories.Delete";


        public HospitalCategoriesAppService(IHospitalCategoriesRepository repository) : base(repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Deletes only the rows where both fields match. For example, key (H1, C2) removes the row
        /// for H1 with C2 but leaves H1 with C3 and H2 with C2.
        /// </summary>
        protected override async Task DeleteByIdAsync(HospitalCategoriesKey id) => await _repository.DeleteAsync(e => e.HospitalId == id.HospitalId && e.CategoryId == id.CategoryId  );
        /// <summary>
        /// Loads the entity with its details included and takes the first row matching both key
        /// fields. It returns null when the pair is not present.
        /// </summary>
        protected override async Task<HospitalCategories> GetEntityByIdAsync(HospitalCategoriesKey id) => await AsyncExecuter.FirstOrDefaultAsync((await _repository.WithDetailsAsync()).Where(e => e.HospitalId == id.HospitalId && e.CategoryId == id.CategoryId  ));

        /// <summary>
        /// Default order follows the whole key, so rows that share a hospital keep a fixed order
        /// across pages.
        /// </summary>
        protected override IQueryable<HospitalCategories> ApplyDefaultSorting(IQueryable<HospitalCategories> query) => query.OrderBy(e => e.HospitalId).ThenBy(e => e.CategoryId);
    }
}
