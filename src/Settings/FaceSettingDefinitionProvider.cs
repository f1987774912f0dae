/*
 * Registers the Face module's attendance mode setting with the setting system, and places it in
 * the Face group through the SettingUi number-setting helper.
 */
using Zalvotia.Ics.Face.Enums;
using Zalvotia.Ics.Face.Localization;
using Zalvotia.Ics.SettingUi.Settings;
using System;
using Volo.Abp.Localization;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.Face.Settings;

public class FaceSettingDefinitionProvider : SettingDefinitionProvider
{
    /// <summary>
    /// The setting is marked inherited, so a level without its own value uses the value from the
    /// level above. It is also visible to clients, and its default is the TimePeriod enum value
    /// stored as integer text.
    /// </summary>
    public override void Define(ISettingDefinitionContext context)
    {
        //考勤模式
        context.AddNumberSettingDefinition(
            FaceSettings.GroupName,
            new SettingDefinition(
                name: FaceSettings.AttendanceMode,
                defaultValue: Convert.ToInt32(AttendanceMode.TimePeriod).ToString(),
                displayName: L("Setting:AttendanceMode"),
                description: L("Setting:AttendanceModeDescription"),
                isVisibleToClients: true,
                isInherited: true,
                isEncrypted: false));
    }

    /// <summary>
    /// Builds localizable display text that is resolved against FaceResource keys.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<FaceResource>(name);
    }
}
