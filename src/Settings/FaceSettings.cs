/*
 * Holds the setting names for the Face module.
 */
namespace Zalvotia.Ics.Face.Settings;

public static class FaceSettings
{
    /// <summary>
    /// GroupName is the prefix for every setting key, so AttendanceMode resolves to
    /// "Face.AttendanceMode".
    /// </summary>
    public const string GroupName = "Face";

    /// <summary>
    /// 考勤模式
    /// </summary>
    public const string AttendanceMode = GroupName + ".AttendanceMode";
}
