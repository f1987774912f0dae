/*
 * Looks devices up in the scoped FaceDbContext by device number alone, or by number and client
 * type.
 */
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Enums;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

/// <summary>
/// An unknown device number gives null.
/// </summary>
public class EfCoreFaceClientRepository(FaceDbContext dbContext) : IFaceClientRepository, ITransientDependency
{
    public Task<FaceClient> GetAsync(string deviceNo)
    {
        // No match gives null; the ! only silences the nullable warning.
        return dbContext.Set<FaceClient>().FirstOrDefaultAsync(x => x.DeviceNo == deviceNo)!;
    }

    public Task<FaceClient> GetAsync(FaceClientType clientType, string deviceNo)
    {
        // Adding the type separates devices that share a number, such as types 1 and 2 on D001.
        return dbContext.Set<FaceClient>().FirstOrDefaultAsync(x => x.ClientType == clientType && x.DeviceNo == deviceNo)!;
    }
}
