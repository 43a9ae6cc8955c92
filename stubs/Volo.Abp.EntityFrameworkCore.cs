// Stand-in for Volo.Abp.EntityFrameworkCore and Volo.Abp.Uow (not served here): repositories over a
// DbContext that save each write at once, the async query executer and the request's unit of work.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity> : IRepository<TEntity>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : Entity
    {
        protected TDbContext DbContext { get; }
        protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

        public EfCoreRepository(TDbContext dbContext)
        {
            DbContext = dbContext;
        }

        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.Where(predicate).ToListAsync();

        public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(DbSet);

        public Task<IQueryable<TEntity>> WithDetailsAsync() => GetQueryableAsync();

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            DbSet.Add(entity);
            await DbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<TEntity> UpdateAsync(TEntity entity)
        {
            DbSet.Update(entity);
            await DbContext.SaveChangesAsync();
            return entity;
        }

        public async Task DeleteAsync(Expression<Func<TEntity, bool>> predicate)
        {
            DbSet.RemoveRange(DbSet.Where(predicate));
            await DbContext.SaveChangesAsync();
        }
    }

    public class EfCoreRepository<TDbContext, TEntity, TKey> : EfCoreRepository<TDbContext, TEntity>, IRepository<TEntity, TKey>
        where TDbContext : DbContext
        where TEntity : Entity<TKey>
    {
        public EfCoreRepository(TDbContext dbContext) : base(dbContext)
        {
        }

        public async Task<TEntity> GetAsync(TKey id)
        {
            return await DbSet.FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }

        public async Task DeleteAsync(TKey id)
        {
            var entity = await DbSet.FindAsync(id);
            if (entity != null)
            {
                DbSet.Remove(entity);
                await DbContext.SaveChangesAsync();
            }
        }
    }
}

namespace Volo.Abp.Linq
{
    public interface IAsyncQueryableExecuter
    {
        Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable);
    }

    public class EfCoreAsyncQueryableExecuter : IAsyncQueryableExecuter, ISingletonDependency
    {
        public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable) => EntityFrameworkQueryableExtensions.FirstOrDefaultAsync(queryable);
    }
}

namespace Volo.Abp.Uow
{
    public interface IUnitOfWork
    {
        Task RollbackAsync();
    }

    /// <summary>
    /// The request's unit of work: the transaction that UnitOfWorkFilter began on its DbContext.
    /// </summary>
    public class UnitOfWork : IUnitOfWork, IScopedDependency
    {
        private readonly DbContext _dbContext;

        public UnitOfWork(DbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public Task RollbackAsync() => _dbContext.Database.RollbackTransactionAsync();
    }

    /// <summary>
    /// Application service actions run in a unit of work already; the attribute only marks one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UnitOfWorkAttribute : Attribute
    {
    }

    /// <summary>
    /// Runs every action inside one transaction of the request's DbContext; it commits unless an
    /// exception leaves the action or the action rolled the unit of work back.
    /// </summary>
    public class UnitOfWorkFilter : IAsyncActionFilter
    {
        public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            var database = context.HttpContext.RequestServices.GetRequiredService<DbContext>().Database;
            await using var transaction = await database.BeginTransactionAsync();
            var executed = await next();
            if ((executed.Exception == null || executed.ExceptionHandled) && database.CurrentTransaction == transaction)
            {
                await transaction.CommitAsync();
            }
        }
    }
}
