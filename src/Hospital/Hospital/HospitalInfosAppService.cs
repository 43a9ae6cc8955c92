using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Services;
using System;
using Volo.Abp.Application.Dtos;
using System.Threading.Tasks;
using System.Linq;
using System.Linq.Expressions;
using Volo.Abp.Linq;
using QuaviNia.XTime.Hospital.Hospital.Dtos;

namespace QuaviNia.XTime.Hospital.Hospital
{
    /// <summary>
    /// Crud service for hospital infos keyed by a composite HospitalInfosKey, so the key-based base
    /// class needs lookup, delete and default sort supplied here.
    /// </summary>
    public class HospitalInfosAppService : AbstractKeyCrudAppService<
        HospitalInfos, //The entity
        HospitalInfosDto, //Used to show entities
        HospitalInfosKey, //Primary key of the entity
        PagedAndSortedResultRequestDto, //Used for paging/sorting on getting a list
        HospitalInfosCreateDto, //Used to create a new entity
        HospitalInfosUpdateDto>, //Used to update an entity
        IHospitalInfosAppService //implement the IHospitalInfosAppService
    {
        private readonly IHospitalInfosRepository _repository;
        /// <summary>
        /// Set Policy names for methods
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Hospital.HospitalInfos";
        /// <summary>
        /// Listing uses the same policy as reading a single record, so any reader can also list.
        /// </summary>
        protected override string GetListPolicyName { get; set; } = "Hospital.HospitalInfos";
        protected override string CreatePolicyName { get; set; } = "Hospital.HospitalInfos.Create";
        protected override string UpdatePolicyName { get; set; } = "Hospital.HospitalInfos.Update";
        protected override string DeletePolicyName { get; set; } = "Hospital.HospitalInfos.Delete";

        /// <summary>
        /// In the constructor, we get a repository injected and pass to the base class.
        /// ABP automatically injects default repositories for each aggregate root / entity.
        /// </summary>
        public HospitalInfosAppService(IHospitalInfosRepository repository)
            : base(repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Deletes every row whose HospitalId matches; other parts of the key are ignored, so one
        /// call may remove several rows.
        /// </summary>
        protected async override Task DeleteByIdAsync(HospitalInfosKey id)
        {
            await _repository.DeleteAsync(e => e.HospitalId == id.HospitalId);
        }

        protected async override Task<HospitalInfos> GetEntityByIdAsync(HospitalInfosKey id)
        {
            // WithDetailsAsync loads related data so the mapped DTO includes details; the match is
            // on HospitalId alone, so the first matching row wins.
            var queryable = await _repository.WithDetailsAsync().ConfigureAwait(false);
            return await AsyncExecuter.FirstOrDefaultAsync(
                queryable.Where(e => e.HospitalId == id.HospitalId)
            ).ConfigureAwait(false);
        }

        /// <summary>
        /// The key base class has no Id to sort by, so paging needs a stable order supplied here.
        /// </summary>
        protected override IQueryable<HospitalInfos> ApplyDefaultSorting(IQueryable<HospitalInfos> query)
        {
            return query.OrderBy(e => e.HospitalId);
        }
    }
}
