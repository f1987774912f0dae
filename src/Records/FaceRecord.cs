/*
 * Captures one passage event at a face device: who passed, on which client, and the time on both
 * the device and the server. It stores snapshot copies of the employee's code, name, phone, ID
 * card and images. It also stores the health code, RNA result, measured temperature, department,
 * type, direction and device group. Unlike the other entities, it has no audit fields and no soft
 * delete, but it is tenant-scoped, serializable and can carry extra properties.
 */
using Zalvotia.Ics.Face.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Face.Records;

/// <summary>
/// 考勤记录
/// </summary>
[Serializable]
public class FaceRecord : Entity<Guid>, IMultiTenant, IHasExtraProperties
{
    public virtual Guid? TenantId { get; set; }

    public virtual Guid EmployeeId { get; set; }

    public virtual Guid ClientId { get; set; }

    /// <summary>
    /// The caller passes in both RecordTime and ServerTime, and the constructor does not derive one
    /// from the other.
    /// </summary>
    public virtual DateTime RecordTime { get; set; }

    [MaxLength(64)]
    public virtual string? DeviceNo { get; set; }

    [MaxLength(64)]
    public virtual string? ClientName { get; set; }

    [MaxLength(FaceDbProperties.MaxLength_Code)]
    public virtual string? EmployeeCode { get; set; }

    [MaxLength(64)]
    public virtual string? EmployeeName { get; set; }

    /// <summary>
    /// Image URLs are limited to 256 characters here, while FaceEmployeeAuthorization allows 2048
    /// characters for its images.
    /// </summary>
    [MaxLength(256)]
    public virtual string? FaceImageUrl { get; set; }

    [MaxLength(256)]
    public virtual string? SrcImageUrl { get; set; }

    [MaxLength(32)]
    public virtual string? ModuleCode { get; set; }

    /// <summary>
    /// Phone and IdCard allow 32 characters here, while FaceEmployeeAuthorization allows 64, so a
    /// 40-character value that fits there exceeds the limit here.
    /// </summary>
    [MaxLength(32)]
    public virtual string? Phone { get; set; }

    [MaxLength(32)]
    public virtual string? IdCard { get; set; }

    /// <summary>
    /// 健康码状态
    /// </summary>
    public virtual FaceHealthCode HealthCode { get; set; }

    /// <summary>
    /// RNA状态
    /// </summary>
    public virtual FaceRnaRet RnaRet { get; set; }

    /// <summary>
    /// RNA时间
    /// </summary>
    public virtual DateTime RnaTime { get; set; }

    [MaxLength(64)]
    public virtual string? RnaSrc { get; set; }

    /// <summary>
    /// 通行时测得温度
    /// </summary>
    public virtual double Temperature { get; set; }

    /// <summary>
    /// 部门
    /// </summary>
    public virtual Guid? DepartmentId { get; set; }

    /// <summary>
    /// 类型
    /// </summary>
    public virtual Guid? EmployeeTypeId { get; set; }

    /// <summary>
    /// 通行方向
    /// </summary>
    public virtual FaceDirection Direction { get; set; }

    /// <summary>
    /// 服务器时间
    /// </summary>
    public virtual DateTime ServerTime { get; set; }

    /// <summary>
    /// 设备组
    /// </summary>
    public virtual Guid? GroupId { get; set; }

    public virtual bool IsRepeated { get; set; }

    /// <summary>
    /// The default! initializer leaves this null after the protected constructor runs, until
    /// something assigns it; the public constructor takes it from the caller.
    /// </summary>
    public virtual ExtraPropertyDictionary ExtraProperties { get; set; } = default!;

    protected FaceRecord()
    {
        /* This constructor is for deserialization / ORM purpose */
    }

    public FaceRecord(
        Guid id,
        Guid? tenantId,
        Guid employeeId,
        Guid clientId,
        DateTime recordTime,
        string deviceNo,
        string clientName,
        string employeeCode,
        string employeeName,
        string faceImageUrl,
        string srcImageUrl,
        string moduleCode,
        string phone,
        string idCard,
        FaceHealthCode healthCode,
        FaceRnaRet rnaRet,
        DateTime rnaTime,
        string rnaSrc,
        double temperature,
        Guid departmentId,
        Guid employeeTypeId,
        FaceDirection direction,
        DateTime serverTime,
        Guid? groupId,
        bool isRepeated,
        ExtraPropertyDictionary extraProperties)
        : base(id)
    {
        TenantId = tenantId;
        EmployeeId = employeeId;
        ClientId = clientId;
        RecordTime = recordTime;
        DeviceNo = deviceNo;
        ClientName = clientName;
        EmployeeCode = employeeCode;
        EmployeeName = employeeName;
        FaceImageUrl = faceImageUrl;
        SrcImageUrl = srcImageUrl;
        ModuleCode = moduleCode;
        Phone = phone;
        IdCard = idCard;
        HealthCode = healthCode;
        RnaRet = rnaRet;
        RnaTime = rnaTime;
        RnaSrc = rnaSrc;
        Temperature = temperature;
        // The departmentId and employeeTypeId parameters are non-nullable Guids, so a record built
        // by this constructor always has a value in these nullable properties, possibly
        // Guid.Empty.
        DepartmentId = departmentId;
        EmployeeTypeId = employeeTypeId;
        Direction = direction;
        ServerTime = serverTime;
        GroupId = groupId;
        IsRepeated = isRepeated;
        ExtraProperties = extraProperties;
    }
}
