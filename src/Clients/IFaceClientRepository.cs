/*
 * Adds two ways to fetch a client: by device number alone, or by client type together with device
 * number.
 */
using Zalvotia.Ics.Face.Enums;
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Clients
{
    public interface IFaceClientRepository : IRepository<FaceClient, Guid>
    {
        Task<FaceClient> GetAsync(string deviceNo);
        Task<FaceClient> GetAsync(FaceClientType clientType, string deviceNo);
    }
}
