namespace Zalvotia.Ics.Face.Enums;

/// <summary>
/// 考勤模式
/// </summary>
public enum AttendanceMode
{
    TimePeriod
}
