/*
 * Checks the in-memory caching. The by-id caches for groups and attendance settings keep returning
 * first-read values after a bulk database update. The per-device record cache keeps the last
 * record set for each device. The tests rely on one cache shared by every scope of the
 * application, while FaceTestBase gives each test a new application and therefore an empty cache.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.Face.Records;

namespace Zalvotia.Ics.Face.Tests;

/// <summary>
/// Each second read goes through a new scope, whose DbContext has not seen the row yet, so only
/// the cache can give the old values.
/// </summary>
public class FaceCacheTests : FaceTestBase
{
    [Fact]
    public async Task Reads_a_client_group_from_the_cache_after_the_first_read()
    {
        var group = new FaceClientGroup(Guid.NewGuid(), null, "Gates", "Face", "", 5);
        await InsertAsync(group);
        // The first read misses the cache, loads the row with FindAsync and caches it under the
        // group type name and id.
        Assert.Equal(5, (await GetRequiredService<IFaceClientGroupRepository>().GetCacheAsync(group.Id)).Interval);

        using var scope = Application.ServiceProvider.CreateScope();
        // ExecuteUpdateAsync writes straight to the database without change tracking, so the row
        // now holds 10 while the cache still holds the instance with 5.
        await scope.ServiceProvider.GetRequiredService<FaceDbContext>().Set<FaceClientGroup>()
            .ExecuteUpdateAsync(s => s.SetProperty(x => x.Interval, 10));

        // The new scope's repository shares the memory cache and gets 5; a cache miss would have
        // read 10.
        Assert.Equal(5, (await scope.ServiceProvider.GetRequiredService<IFaceClientGroupRepository>().GetCacheAsync(group.Id)).Interval);
    }

    [Fact]
    public async Task Reads_an_attendance_setting_from_the_cache_apart_from_a_group_of_the_same_id()
    {
        var id = Guid.NewGuid();
        var nine = TimeSpan.FromHours(9);
        var eight = TimeSpan.FromHours(8);
        // Group and setting share one id, so only the type name in the cache key keeps their
        // entries apart.
        await InsertAsync(
            new FaceClientGroup(id, null, "Gates", "Face", "", 5),
            new FaceAttendanceSetting(id, null, nine, eight, TimeSpan.FromHours(13), TimeSpan.FromHours(18)));
        // Filling the group's entry first means a key without the type would hand back the group
        // instead of loading the setting.
        await GetRequiredService<IFaceClientGroupRepository>().GetCacheAsync(id);

        var setting = await GetRequiredService<IFaceAttendanceSettingRepository>().GetCacheAsync(id);
        // Each slot gets a distinct time, with 9 before 8, so a swap between any two columns fails
        // the assertion.
        Assert.Equal(
            new[] { nine, eight, TimeSpan.FromHours(13), TimeSpan.FromHours(18) },
            new[] { setting.FirstCheckInTime, setting.FirstCheckOutTime, setting.SecondCheckInTime, setting.SecondCheckOutTime });

        using var scope = Application.ServiceProvider.CreateScope();
        await scope.ServiceProvider.GetRequiredService<FaceDbContext>().Set<FaceAttendanceSetting>()
            .ExecuteUpdateAsync(s => s.SetProperty(x => x.FirstCheckInTime, TimeSpan.FromHours(7)));

        // 7 went to the database, but the cached 9 comes back.
        Assert.Equal(nine, (await scope.ServiceProvider.GetRequiredService<IFaceAttendanceSettingRepository>().GetCacheAsync(id)).FirstCheckInTime);
    }

    [Fact]
    public async Task Keeps_the_last_record_of_each_device()
    {
        var records = GetRequiredService<IFaceRecordRepository>();
        var first = NewRecord("D001");
        // first and last share D001, so setting last afterwards replaces first in the cache.
        var last = NewRecord("D001");
        var other = NewRecord("D002");
        await InsertAsync(first, last, other);
        foreach (var record in new[] { first, last, other })
        {
            await records.SetCacheAsync(record);
        }

        Assert.Equal(last.Id, (await records.GetCacheAsync("D001")).Id);
        Assert.Equal(other.Id, (await records.GetCacheAsync("D002")).Id);
        // A device that was never set gives null.
        Assert.Null(await records.GetCacheAsync("D404"));
    }
}
