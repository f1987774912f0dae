/*
 * Enum of the face module that declares no named members.
 */
namespace Zalvotia.Ics.Face.Enums;

public enum FaceHealthCode
{
}
