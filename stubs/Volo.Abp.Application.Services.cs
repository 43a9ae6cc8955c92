// Stand-in for Volo.Abp.Ddd.Application (not served here): application services, the CRUD bases
// with their policy checks, and the module that registers services with LazyServiceProvider set.
using System.Linq.Dynamic.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Linq;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Uow;

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService
    {
    }

    public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput> : IApplicationService
    {
        Task<TEntityDto> GetAsync(TKey id);
        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
        Task<TEntityDto> CreateAsync(TCreateInput input);
        Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
        Task DeleteAsync(TKey id);
    }

    public abstract class ApplicationService : IApplicationService
    {
        public IAbpLazyServiceProvider LazyServiceProvider { get; set; }
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }
        protected IObjectMapper ObjectMapper => LazyServiceProvider.LazyGetRequiredService<IObjectMapper>();
        protected IAsyncQueryableExecuter AsyncExecuter => LazyServiceProvider.LazyGetRequiredService<IAsyncQueryableExecuter>();
        protected IUnitOfWork CurrentUnitOfWork => LazyServiceProvider.LazyGetRequiredService<IUnitOfWork>();

        /// <summary>
        /// A policy name is a permission name; an empty name lets everyone through.
        /// </summary>
        protected virtual async Task CheckPolicyAsync(string policyName)
        {
            if (string.IsNullOrEmpty(policyName))
            {
                return;
            }
            var user = LazyServiceProvider.LazyGetRequiredService<IHttpContextAccessor>().HttpContext?.User;
            var result = await LazyServiceProvider.LazyGetRequiredService<IAuthorizationService>().AuthorizeAsync(user, policyName);
            if (!result.Succeeded)
            {
                throw new AbpAuthorizationException($"Authorization failed: {policyName}");
            }
        }
    }

    public abstract class AbstractKeyCrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        where TEntity : Entity
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected IRepository<TEntity> Repository { get; }
        protected virtual string GetPolicyName { get; set; }
        protected virtual string GetListPolicyName { get; set; }
        protected virtual string CreatePolicyName { get; set; }
        protected virtual string UpdatePolicyName { get; set; }
        protected virtual string DeletePolicyName { get; set; }

        protected AbstractKeyCrudAppService(IRepository<TEntity> repository)
        {
            Repository = repository;
        }

        public virtual async Task<TEntityDto> GetAsync(TKey id)
        {
            await CheckPolicyAsync(GetPolicyName);
            return ObjectMapper.Map<TEntity, TEntityDto>(await GetExistingEntityAsync(id));
        }

        public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            await CheckPolicyAsync(GetListPolicyName);
            var query = await Repository.GetQueryableAsync();
            // Unlike ABP, there is no CreateFilteredQueryAsync hook before counting, and counting
            // and listing run synchronously rather than through the async executer.
            var totalCount = query.Count();
            query = string.IsNullOrWhiteSpace(input.Sorting) ? ApplyDefaultSorting(query) : query.OrderBy(input.Sorting);
            var entities = query.PageBy(input).ToList();
            return new PagedResultDto<TEntityDto>(totalCount, entities.Select(ObjectMapper.Map<TEntity, TEntityDto>).ToList());
        }

        public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
        {
            await CheckPolicyAsync(CreatePolicyName);
            // ABP also sets the tenant id on multi-tenant entities before inserting; this stub
            // does not.
            var entity = await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input));
            return ObjectMapper.Map<TEntity, TEntityDto>(entity);
        }

        public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
        {
            await CheckPolicyAsync(UpdatePolicyName);
            var entity = ObjectMapper.Map(input, await GetExistingEntityAsync(id));
            return ObjectMapper.Map<TEntity, TEntityDto>(await Repository.UpdateAsync(entity));
        }

        public virtual async Task DeleteAsync(TKey id)
        {
            await CheckPolicyAsync(DeletePolicyName);
            await DeleteByIdAsync(id);
        }

        protected abstract Task DeleteByIdAsync(TKey id);

        protected abstract Task<TEntity> GetEntityByIdAsync(TKey id);

        /// <summary>
        /// ABP's base orders by creation time where the entity has one and otherwise throws; here
        /// the query is left unsorted.
        /// </summary>
        protected virtual IQueryable<TEntity> ApplyDefaultSorting(IQueryable<TEntity> query) => query;

        private async Task<TEntity> GetExistingEntityAsync(TKey id)
        {
            return await GetEntityByIdAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        : AbstractKeyCrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
        where TEntity : Entity<TKey>
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected new IRepository<TEntity, TKey> Repository { get; }

        protected CrudAppService(IRepository<TEntity, TKey> repository) : base(repository)
        {
            Repository = repository;
        }

        protected override Task DeleteByIdAsync(TKey id) => Repository.DeleteAsync(id);

        protected override Task<TEntity> GetEntityByIdAsync(TKey id) => Repository.GetAsync(id);

        protected override IQueryable<TEntity> ApplyDefaultSorting(IQueryable<TEntity> query) => query.OrderBy(e => e.Id);
    }

    /// <summary>
    /// Registers each application service so that DI hands it out with LazyServiceProvider set.
    /// </summary>
    public class ApplicationServiceConventionalRegistrar : ConventionalRegistrarBase
    {
        public override void AddType(IServiceCollection services, Type type)
        {
            if (type.IsAbstract || !typeof(ApplicationService).IsAssignableFrom(type))
            {
                return;
            }
            foreach (var serviceType in GetExposedServiceTypes(type))
            {
                services.AddTransient(serviceType, provider =>
                {
                    // Built with ActivatorUtilities, the service is not wrapped in ABP's
                    // interceptors, so method attributes such as UnitOfWork or validation
                    // attributes take no effect through it.
                    var service = (ApplicationService)ActivatorUtilities.CreateInstance(provider, type);
                    service.LazyServiceProvider = provider.GetRequiredService<IAbpLazyServiceProvider>();
                    return service;
                });
            }
        }
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule
    {
        public override void PreConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddConventionalRegistrar(new ApplicationServiceConventionalRegistrar());
        }
    }
}
