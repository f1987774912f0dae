// Stand-in for Volo.Abp.MultiTenancy (not served): the mark of an entity that belongs to a tenant.
using System;

namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
    Guid? TenantId { get; }
}
