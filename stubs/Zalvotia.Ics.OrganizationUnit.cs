// Stand-in for the sibling module Zalvotia.Ics.OrganizationUnit (not served): the employee gender
// that a new FaceEmployeeAuthorization starts with.
namespace Zalvotia.Ics.OrganizationUnit.Enums;

public enum EmployeeGender
{
    Famale
}
