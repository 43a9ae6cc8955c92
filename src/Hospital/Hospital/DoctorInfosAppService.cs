/*
 * Serves CRUD and paged listing of DoctorInfos through ABP's AbstractKeyCrudAppService, which has
 * no key lookup of its own. This class therefore supplies the lookup, the delete and the default
 * sort against DoctorInfosKey, and each of them compares DoctorId alone. Permission names follow
 * the same read/write split as the other hospital services.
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

    public class DoctorInfosAppService : AbstractKeyCrudAppService<DoctorInfos, DoctorInfosDto, DoctorInfosKey, PagedAndSortedResultRequestDto, DoctorInfosCreateDto, DoctorInfosUpdateDto>, IDoctorInfosAppService
    {
        private readonly IDoctorInfosRepository _repository;

        protected override string GetPolicyName { get; set; } = "Hospital.DoctorInfos";
        protected override string GetListPolicyName { get; set; } = "Hospital.DoctorInfos";
        protected override string CreatePolicyName { get; set; } = "Hospital.DoctorInfos.Create";
        protected override string UpdatePolicyName { get; set; } = "Hospital.DoctorInfos.Update";
        protected override string DeletePolicyName { get; set; } = "Hospital.DoctorInfos.Delete";


        public DoctorInfosAppService(IDoctorInfosRepository repository) : base(repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Removes every row whose DoctorId equals id.DoctorId. No other key member takes part in
        /// the match.
        /// </summary>
        protected override async Task DeleteByIdAsync(DoctorInfosKey id) => await _repository.DeleteAsync(e => e.DoctorId == id.DoctorId  );
        /// <summary>
        /// Builds a query that includes details via WithDetailsAsync, filters it on DoctorId, and
        /// returns the first match. It returns null when no row matches.
        /// </summary>
        protected override async Task<DoctorInfos> GetEntityByIdAsync(DoctorInfosKey id) => await AsyncExecuter.FirstOrDefaultAsync((await _repository.WithDetailsAsync()).Where(e => e.DoctorId == id.DoctorId  ));

        /// <summary>
        /// The base class uses this when a list request names no sorting. It orders by DoctorId
        /// ascending, so page boundaries stay the same between calls.
        /// </summary>
        protected override IQueryable<DoctorInfos> ApplyDefaultSorting(IQueryable<DoctorInfos> query) => query.OrderBy(e => e.DoctorId);
    }
}
