/*
 * Represents a client device with its name, type, passage direction, device number and module
 * code. It is bound to one id and optionally to a device group, whose id is stored in GroupId. It
 * keeps a running authorization count and the time of the last authorization, plus a heartbeat
 * time that the constructor sets to the current time. The entity is audited with soft delete and
 * filtered per tenant.
 */
using Zalvotia.Ics.Face.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Face.Clients;

/// <summary>
/// 客户端
/// </summary>
public class FaceClient : FullAuditedEntity<Guid>, IMultiTenant
{
    public virtual Guid? TenantId { get; set; }

    [MaxLength(FaceDbProperties.MaxLength_Name)]
    public virtual string? Name { get; set; }

    public virtual FaceClientType ClientType { get; set; }

    public virtual FaceDirection Direction { get; set; }

    [MaxLength(64)]
    public virtual string? DeviceNo { get; set; }

    [MaxLength(32)]
    public virtual string? ModuleCode { get; set; }


    /// <summary>
    /// 绑定ID
    /// </summary>
    public virtual Guid BindId { get; set; }

    /// <summary>
    /// 设备分组
    /// </summary>
    public virtual Guid? GroupId { get; set; }

    /// <summary>
    /// 授权数量
    /// </summary>
    public virtual int AuthorizationCount { get; set; }

    /// <summary>
    /// 最后一次授权时间
    /// </summary>
    public virtual DateTime LastAuthorizationTime { get; set; }

    /// <summary>
    /// 客户端心跳时间
    /// 客户端反向心跳
    /// 用于断线场景复制员工关系
    /// </summary>
    public virtual DateTime LastHeartBeatTime { get; set; }

    /// <summary>
    /// Used by the ORM, and leaves LastAuthorizationTime and LastHeartBeatTime at
    /// DateTime.MinValue.
    /// </summary>
    protected FaceClient() { }

    public FaceClient(
        Guid id,
        Guid? tenantId,
        string name,
        FaceClientType clientType,
        FaceDirection direction,
        string deviceNo,
        string moduleCode,
        Guid bindId,
        Guid? groupId,
        int authorizationCount,
        DateTime lastAuthorizationTime)
        : base(id)
    {
        TenantId = tenantId;
        Name = name;
        ClientType = clientType;
        Direction = direction;
        DeviceNo = deviceNo;
        ModuleCode = moduleCode;
        BindId = bindId;
        GroupId = groupId;
        AuthorizationCount = authorizationCount;
        LastAuthorizationTime = lastAuthorizationTime;
        // This value comes from the server's local clock, not UTC, and not from a parameter, so
        // every new client starts with a heartbeat equal to its creation time.
        LastHeartBeatTime = DateTime.Now;
    }
}
