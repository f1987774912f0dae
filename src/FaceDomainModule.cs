using Zalvotia.Ics.SettingUi;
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

}
