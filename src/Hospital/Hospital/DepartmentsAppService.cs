/*
 * Serves create, read, update, delete and paged listing of Departments rows keyed by Guid through
 * ABP's CrudAppService. The base class handles the repository, the mapping between the entity and
 * its DTOs, and a permission check before each operation. This class supplies only the permission
 * names and the repository.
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
    public class DepartmentsAppService : CrudAppService<Departments, DepartmentsDto, System.Guid, PagedAndSortedResultRequestDto, DepartmentsCreateDto, DepartmentsUpdateDto>, IDepartmentsAppService
    {
        private readonly IDepartmentsRepository _repository;

        /// <summary>
        /// Get and GetList share this one name, so a single grant covers both reads, while create,
        /// update and delete each need their own suffixed permission.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Hospital.Departments";
        protected override string GetListPolicyName { get; set; } = "Hospital.Departments";
        protected override string CreatePolicyName { get; set; } = "Hospital.Departments.Create";
        protected override string UpdatePolicyName { get; set; } = "Hospital.Departments.Update";
        protected override string DeletePolicyName { get; set; } = "Hospital.Departments.Delete";


        /// <summary>
        /// The same repository goes to the base class, which runs all the CRUD queries.
        /// </summary>
        public DepartmentsAppService(IDepartmentsRepository repository) : base(repository)
        {
            _repository = repository;
        }
    }
}
