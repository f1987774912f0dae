using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

/// <summary>
/// Reads an entity by id from the database the first time and from the memory cache after that.
/// The entity's type is part of the key, so entities of two types with one id are kept apart.
/// </summary>
public abstract class EfCoreFaceCacheRepositoryBase<TEntity>(FaceDbContext dbContext, IMemoryCache cache)
    : ITransientDependency
    where TEntity : class
{
    public async Task<TEntity> GetCacheAsync(Guid id)
    {
        return (await cache.GetOrCreateAsync((typeof(TEntity).Name, id),
            _ => dbContext.Set<TEntity>().FindAsync(id).AsTask()))!;
    }
}
