/*
 * Holds a tenant's two daily attendance windows as four time-of-day values: the first check-in and
 * check-out, then the second check-in and check-out. All four are required and carry display names
 * and a time data type for forms. The constructor takes them in that same order.
 */
using Zalvotia.Ics.Face.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Domain.Entities.Auditing;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.Face.Clients;

/// <summary>
/// 考勤设置
/// </summary>
public class FaceAttendanceSetting : FullAuditedEntity<Guid>, IMultiTenant
{
    /// <summary>
    /// A null value places the row on the host side under ABP's tenant filter.
    /// </summary>
    public virtual Guid? TenantId { get; set; }

    /// <summary>
    /// 首次签到时间
    /// </summary>
    [Required]
    [Display(Name = "First Check-in Time")]
    [DataType(DataType.Time)]
    public virtual TimeSpan FirstCheckInTime { get; set; }

    /// <summary>
    /// 首次签退时间
    /// </summary>
    [Required]
    [Display(Name = "First Check-out Time")]
    [DataType(DataType.Time)]
    public virtual TimeSpan FirstCheckOutTime { get; set; }

    /// <summary>
    /// 二次签到时间
    /// </summary>
    [Required]
    [Display(Name = "Second Check-in Time")]
    [DataType(DataType.Time)]
    public virtual TimeSpan SecondCheckInTime { get; set; }

    /// <summary>
    /// 二次签退时间
    /// </summary>
    [Required]
    [Display(Name = "Second Check-out Time")]
    [DataType(DataType.Time)]
    public virtual TimeSpan SecondCheckOutTime { get; set; }

    /// <summary>
    /// Used by the ORM, and leaves all four times at TimeSpan.Zero.
    /// </summary>
    protected FaceAttendanceSetting() { }

    public FaceAttendanceSetting(
        Guid id,
        Guid? tenantId,
        TimeSpan firstCheckInTime,
        TimeSpan firstCheckOutTime,
        TimeSpan secondCheckInTime,
        TimeSpan secondCheckOutTime)
        : base(id)
    {
        // The four times are stored as given, and this code does not enforce any order between
        // them.
        TenantId = tenantId;
        FirstCheckInTime = firstCheckInTime;
        FirstCheckOutTime = firstCheckOutTime;
        SecondCheckInTime = secondCheckInTime;
        SecondCheckOutTime = secondCheckOutTime;
    }
}
