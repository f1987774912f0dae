/*
 * Extends the record repository with a matching get and set pair for records, addressed by device
 * number.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Records
{
    public interface IFaceRecordRepository : IRepository<FaceRecord, Guid>
    {
        Task<FaceRecord> GetCacheAsync(string deviceNo);

        Task SetCacheAsync(FaceRecord entity);
    }
}
