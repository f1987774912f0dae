/*
 * Serves client groups by id through the cache base; repeated reads of one id come from memory.
 */
using Microsoft.Extensions.Caching.Memory;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

public class EfCoreFaceClientGroupRepository(FaceDbContext dbContext, IMemoryCache cache)
    : EfCoreFaceCacheRepositoryBase<FaceClientGroup>(dbContext, cache), IFaceClientGroupRepository;
