/*
 * Reads employee-to-device authorization rows: the device ids one employee holds, and the single
 * row for one device and employee.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Face.Authorizations;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

public class EfCoreFaceEmployeeAuthorizationRepository(FaceDbContext dbContext)
    : IFaceEmployeeAuthorizationRepository, ITransientDependency
{
    public Task<List<Guid>> GetClientIdListAsync(Guid employeeId)
    {
        // An employee with no rows gets an empty list, not null; only ClientId is projected, so no
        // entities are tracked.
        return dbContext.Set<FaceEmployeeAuthorization>()
            .Where(x => x.EmployeeId == employeeId)
            .Select(x => x.ClientId)
            .ToListAsync();
    }

    public Task<FaceEmployeeAuthorization> GetAsync(Guid clientId, Guid employeeId)
    {
        // A pair with no row gives null despite the non-nullable return type.
        return dbContext.Set<FaceEmployeeAuthorization>()
            .FirstOrDefaultAsync(x => x.ClientId == clientId && x.EmployeeId == employeeId)!;
    }
}
