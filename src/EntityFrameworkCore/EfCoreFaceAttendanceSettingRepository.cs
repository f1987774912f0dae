/*
 * Serves attendance settings by id through the cache base, keyed by type name and id.
 */
using Microsoft.Extensions.Caching.Memory;
using Zalvotia.Ics.Face.Clients;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

public class EfCoreFaceAttendanceSettingRepository(FaceDbContext dbContext, IMemoryCache cache)
    : EfCoreFaceCacheRepositoryBase<FaceAttendanceSetting>(dbContext, cache), IFaceAttendanceSettingRepository;
