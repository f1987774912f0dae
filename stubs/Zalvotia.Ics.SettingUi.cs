// Stand-in for the sibling module Zalvotia.Ics.SettingUi (not served): its domain module and the
// helper that adds a setting definition marked as a number setting of a group.
using Volo.Abp.Modularity;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.SettingUi
{
    public class SettingUiDomainModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.SettingUi.Settings
{
    public static class SettingDefinitionContextExtensions
    {
        public const string GroupProperty = "Group";
        public const string TypeProperty = "Type";
        public const string NumberType = "Number";

        public static void AddNumberSettingDefinition(
            this ISettingDefinitionContext context,
            string groupName,
            SettingDefinition definition)
        {
            context.Add(definition
                .WithProperty(GroupProperty, groupName)
                .WithProperty(TypeProperty, NumberType));
        }
    }
}
