/*
 * Records that one employee is authorized on one client device. It keeps its own copies of the
 * employee's department, type, name, code, gender, images, ID card, phone, card and special
 * numbers. It also tracks a failure flag with a failure time and reason, and separate server and
 * client version counters. It is an audited, soft-deletable entity scoped to a tenant, and its
 * public constructor starts every row blank, so callers set the employee fields afterwards.
 */
using Zalvotia.Ics.OrganizationUnit.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Face.Authorizations;

/// <summary>
/// 人员账户授权
/// </summary>
public class FaceEmployeeAuthorization : FullAuditedEntity<Guid>, IMultiTenant
{
    public virtual Guid? TenantId { get; set; }

    /// <summary>
    /// The public constructor does not set this, so it stays Guid.Empty until assigned.
    /// </summary>
    public virtual Guid EmployeeId { get; set; }
    public virtual Guid ClientId { get; set; }

    public virtual int Status { get; set; }

    public virtual long AutoId { get; set; }
    public virtual bool IsFailed { get; set; }
    public virtual DateTime? FailedTime { get; set; }

    public virtual string? FailedReason { get; set; }

    public virtual Guid DepartmentId { get; set; }
    public virtual Guid TypeId { get; set; }

    [MaxLength(64)] public virtual string? Name { get; set; }

    [MaxLength(FaceDbProperties.MaxLength_Code)] public virtual string? Code { get; set; }

    public virtual EmployeeGender Gender { get; set; }

    [MaxLength(2048)] public virtual string? ImageUrl { get; set; }
    [MaxLength(2048)] public virtual string? HeadImageUrl { get; set; }
    [MaxLength(64)] public virtual string? IdCard { get; set; }
    [MaxLength(64)] public virtual string? Phone { get; set; }
    [MaxLength(64)] public virtual string? CardNo { get; set; }
    [MaxLength(64)] public virtual string? SpecialNo { get; set; }

    /// <summary>
    /// The public constructor sets both version counters to 0.
    /// </summary>
    public virtual long ServerVersion { get; set; }
    public virtual long ClientVersion { get; set; }

    protected FaceEmployeeAuthorization()
    {
    }

    public FaceEmployeeAuthorization(
        Guid id,
        Guid? tenantId,
        Guid clientId,
        int status,
        long autoId)
        : base(id)
    {
        TenantId = tenantId;
        ClientId = clientId;
        Status = status;
        AutoId = autoId;

        // A new authorization starts as not failed, with no failure time and no failure reason.
        IsFailed = false;
        FailedTime = null;
        FailedReason = null;

        DepartmentId = Guid.Empty;
        TypeId = Guid.Empty;
        // Text fields start as empty strings rather than null, but ImageUrl is not assigned here
        // and stays null.
        Name = "";
        Code = "";
        HeadImageUrl = "";
        IdCard="";
        Phone = "";
        CardNo = "";
        SpecialNo = "";
        // Gender starts as EmployeeGender.Famale until it is overwritten.
        Gender = EmployeeGender.Famale;

        ServerVersion = 0;
        ClientVersion = 0;
    }
}
