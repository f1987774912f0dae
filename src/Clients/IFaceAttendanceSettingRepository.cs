/*
 * Adds a lookup of an attendance setting by its id, alongside the standard repository methods.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Clients
{
    public interface IFaceAttendanceSettingRepository : IRepository<FaceAttendanceSetting, Guid>
    {
        Task<FaceAttendanceSetting> GetCacheAsync(Guid id);
    }
}
