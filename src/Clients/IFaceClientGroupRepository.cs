/*
 * Adds a lookup of a client group by its id, alongside the standard repository methods.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Clients
{
    public interface IFaceClientGroupRepository : IRepository<FaceClientGroup, Guid>
    {
        Task<FaceClientGroup> GetCacheAsync(Guid id);
    }
}
