using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Face.Example;

/// <summary>
/// The host's part: an application module that loads the Face module.
/// </summary>
[DependsOn(typeof(FaceDomainModule))]
public class FaceExampleModule : AbpModule
{
}
