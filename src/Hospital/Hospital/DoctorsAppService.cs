/*
 * Serves create, read, update, delete and paged listing of Doctors rows keyed by Guid through
 * ABP's CrudAppService. This class adds only the per-operation permission names and the
 * repository.
 */
using QuaviNia.XTime.Hospital.Hospital.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Content; 
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.Domain.Repositories;
using System.Linq.Expressions;

namespace QuaviNia.XTime.Hospital.Hospital
{
    public class DoctorsAppService : CrudAppService<Doctors, DoctorsDto, System.Guid, PagedAndSortedResultRequestDto, DoctorsCreateDto, DoctorsUpdateDto>, IDoctorsAppService
    {
        private readonly IDoctorsRepository _repository;

        /// <summary>
        /// Both read operations check this name. Writes check the names ending in .Create, .Update
        /// or .Delete.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Hospital.Doctors";
        protected override string GetListPolicyName { get; set; } = "Hospital.Doctors";
        protected override string CreatePolicyName { get; set; } = "Hospital.Doctors.Create";
        protected override string UpdatePolicyName { get; set; } = "Hospital.Doctors.Update";
        protected override string DeletePolicyName { get; set; } = "Hospital.Doctors.Delete";


        /// <summary>
        /// The repository goes to the base class, which performs all of the data access.
        /// </summary>
        public DoctorsAppService(IDoctorsRepository repository) : base(repository)
        {
            _repository = repository;
        }
    }
}
