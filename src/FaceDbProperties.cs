/*
 * Holds database naming settings for the Face module, plus the shared maximum string lengths used
 * by the entities' MaxLength attributes.
 */
namespace Zalvotia.Ics.Face;

public static class FaceDbProperties
{
    public static string DbTablePrefix { get; set; } = "Ics";

    public static string? DbSchema { get; set; } = null;

    public const string ConnectionStringName = "Face";

    #region MaxLength

    public const int MaxLength_Code = 64;
    public const int MaxLength_Name = 256;
    public const int MaxLength_Remark = 1024;

    #endregion
}
