/*
 * Describes a copy of personnel from a source device (DeviceNo) to a target device (ToDeviceNo),
 * with a name and a client type. Both device numbers allow 64 characters, the same as
 * FaceClient.DeviceNo. The entity is audited and scoped to a tenant.
 */
using Zalvotia.Ics.Face.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Face.Clients;

/// <summary>
/// 人员复制
/// </summary>
public class FaceClientCopy : FullAuditedEntity<Guid>, IMultiTenant
{
    public virtual Guid? TenantId { get; set; }

    [MaxLength(FaceDbProperties.MaxLength_Name)]
    public virtual string? Name { get; set; }

    public virtual FaceClientType ClientType { get; set; }

    [MaxLength(64)]
    public virtual string? DeviceNo { get; set; }

    [MaxLength(64)]
    public virtual string? ToDeviceNo { get; set; }


    /// <summary>
    /// Used by the ORM, and leaves every property null or at its default value.
    /// </summary>
    protected FaceClientCopy() { }

    public FaceClientCopy(
        Guid id,
        Guid? tenantId,
        string name,
        FaceClientType clientType,
        string deviceNo,
        string toDeviceNo)
        : base(id)
    {
        TenantId = tenantId;
        Name = name;
        ClientType = clientType;
        DeviceNo = deviceNo;
        ToDeviceNo = toDeviceNo;
    }
}
