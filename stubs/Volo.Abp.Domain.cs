// Stand-in for Volo.Abp.Ddd.Domain (not served here): entities, repositories and domain services.
using System.Linq.Expressions;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity
    {
    }

    public abstract class Entity<TKey> : Entity
    {
        public virtual TKey Id { get; set; }
    }

    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(Type entityType, object id)
            : base($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}")
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    using Volo.Abp.Domain.Entities;

    public interface IRepository<TEntity> where TEntity : Entity
    {
        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);
        Task<IQueryable<TEntity>> GetQueryableAsync();
        Task<IQueryable<TEntity>> WithDetailsAsync();
        Task<TEntity> InsertAsync(TEntity entity);
        Task<TEntity> UpdateAsync(TEntity entity);
        Task DeleteAsync(Expression<Func<TEntity, bool>> predicate);
    }

    public interface IRepository<TEntity, TKey> : IRepository<TEntity> where TEntity : Entity<TKey>
    {
        /// <summary>
        /// Throws EntityNotFoundException when no entity has the id.
        /// </summary>
        Task<TEntity> GetAsync(TKey id);
        /// <summary>
        /// Does nothing when no entity has the id.
        /// </summary>
        Task DeleteAsync(TKey id);
    }
}

namespace Volo.Abp.Domain.Services
{
    public abstract class DomainService : ITransientDependency
    {
    }
}
