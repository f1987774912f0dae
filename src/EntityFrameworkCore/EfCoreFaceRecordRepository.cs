using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Face.Records;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

/// <summary>
/// Keeps the last record of each device in memory, under the record's own device number.
/// </summary>
public class EfCoreFaceRecordRepository(IMemoryCache cache) : IFaceRecordRepository, ITransientDependency
{
    public Task<FaceRecord> GetCacheAsync(string deviceNo)
    {
        return Task.FromResult(cache.Get<FaceRecord>((nameof(FaceRecord), deviceNo))!);
    }

    public Task SetCacheAsync(FaceRecord entity)
    {
        cache.Set((nameof(FaceRecord), entity.DeviceNo), entity);
        return Task.CompletedTask;
    }
}
