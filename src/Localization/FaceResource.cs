namespace Zalvotia.Ics.Face.Localization;

/// <summary>
/// The module's texts, in FaceResource.resx beside this class.
/// </summary>
public class FaceResource
{
}
