using Zalvotia.Ics.SettingUi;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Face;

/// <summary>
/// The module depends on the setting UI domain module because the attendance-mode setting is
/// registered through its number-setting helper.
/// </summary>
[DependsOn(
    typeof(AbpDddDomainModule)
    , typeof(FaceDomainSharedModule)
)]
[DependsOn(
    typeof(SettingUiDomainModule)
)]
public class FaceDomainModule : AbpModule
{
    /// <summary>
    /// The repositories keep groups, attendance settings and each device's last record in memory.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddMemoryCache();
    }
}
