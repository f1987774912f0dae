/*
 * Adds two queries to the authorization repository: the client ids for an employee, and one
 * authorization found by its client and employee ids.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.Face.Authorizations
{
    public interface IFaceEmployeeAuthorizationRepository : IRepository<FaceEmployeeAuthorization, Guid>
    {
        Task<List<Guid>> GetClientIdListAsync(Guid employeeId);
        Task<FaceEmployeeAuthorization>GetAsync(Guid clientId, Guid employeeId);
    }
}
