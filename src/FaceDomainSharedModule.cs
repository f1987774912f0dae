using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Face;

/// <summary>
/// Holds the module's enums and texts (FaceResource), which the domain module builds on.
/// </summary>
public class FaceDomainSharedModule : AbpModule
{

}
