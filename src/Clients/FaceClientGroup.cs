/*
 * Groups client devices, which point here through FaceClient.GroupId, under a name, a module code
 * and a remark. Each group also has an interval for delivering authorizations to its devices.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Face.Clients;

/// <summary>
/// 客户端分组
/// </summary>
public class FaceClientGroup : FullAuditedEntity<Guid>, IMultiTenant
{
    public virtual Guid? TenantId { get; set; }

    [MaxLength(FaceDbProperties.MaxLength_Name)]
    public virtual string? Name { get; set; }

    [MaxLength(32)]
    public virtual string? ModuleCode { get; set; }

    /// <summary>
    /// A remark may be up to 1024 characters, the limit taken from FaceDbProperties.
    /// </summary>
    [MaxLength(FaceDbProperties.MaxLength_Remark)]
    public virtual string? Remark { get; set; }

    /// <summary>
    /// 授权下发间隔(分)
    /// </summary>
    public virtual int Interval { get; set; }

    protected FaceClientGroup() { }

    public FaceClientGroup(
        Guid id,
        Guid? tenantId,
        string name,
        string moduleCode,
        string remark,
        int interval)
        : base(id)
    {
        TenantId = tenantId;
        Name = name;
        ModuleCode = moduleCode;
        Remark = remark;
        // The interval is stored as given, and this code does not reject zero or negative values.
        Interval = interval;
    }

}
