using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Dtos;
using System;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Hospital.Hospital.Dtos;

namespace QuaviNia.XTime.Hospital.Hospital
{
    /// <summary>
    /// Standard Guid-keyed CRUD for hospitals; permission checks come from the policy names below.
    /// </summary>
    public class HospitalsAppService : CrudAppService<Hospitals, //The Hospitals entity
            HospitalsDto, //Used to show Hospitals
            Guid, //Primary key of the Hospitals entity
            PagedAndSortedResultRequestDto, //Used for paging/sorting
            HospitalsCreateDto, //Used to create
            HospitalsUpdateDto>, //Used to update a Hospitals
        IHospitalsAppService
    {
        private readonly IHospitalsRepository _repository;
        /// <summary>
        /// Set Policy names for methods
        /// </summary> 
        protected override string GetPolicyName { get; set; } = "Hospital.Hospitals";
        /// <summary>
        /// Listing shares the read policy, so no separate list permission exists.
        /// </summary>
        protected override string GetListPolicyName { get; set; } = "Hospital.Hospitals";
        protected override string CreatePolicyName { get; set; } = "Hospital.Hospitals.Create";
        protected override string UpdatePolicyName { get; set; } = "Hospital.Hospitals.Update";
        protected override string DeletePolicyName { get; set; } = "Hospital.Hospitals.Delete";

        /// <summary>
        /// The repository is kept in a field as well as passed to the base class.
        /// </summary>
        public HospitalsAppService(IHospitalsRepository repository)
            : base(repository)
        {
            _repository = repository;
        }
    }
}
