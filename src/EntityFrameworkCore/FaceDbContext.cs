/*
 * Defines the EF Core model for the face module. Six entity types are each mapped to a table named
 * with the shared prefix in the configured schema. FaceRecord's extra properties are converted to
 * and from a single JSON text column.
 */
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Records;

namespace Zalvotia.Ics.Face.EntityFrameworkCore;

/// <summary>
/// Maps the module's entities to tables named with FaceDbProperties.DbTablePrefix, in
/// FaceDbProperties.DbSchema. The application picks the database provider when it registers this.
/// </summary>
public class FaceDbContext(DbContextOptions<FaceDbContext> options) : DbContext(options)
{
    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        // The context declares no DbSet properties, so these calls put the entity types in the
        // model; Set<T>() in the repositories relies on that.
        builder.Entity<FaceClient>(b => b.ToTable(FaceDbProperties.DbTablePrefix + "FaceClients", FaceDbProperties.DbSchema));
        builder.Entity<FaceClientGroup>(b => b.ToTable(FaceDbProperties.DbTablePrefix + "FaceClientGroups", FaceDbProperties.DbSchema));
        builder.Entity<FaceClientCopy>(b => b.ToTable(FaceDbProperties.DbTablePrefix + "FaceClientCopies", FaceDbProperties.DbSchema));
        builder.Entity<FaceAttendanceSetting>(b => b.ToTable(FaceDbProperties.DbTablePrefix + "FaceAttendanceSettings", FaceDbProperties.DbSchema));
        builder.Entity<FaceEmployeeAuthorization>(b => b.ToTable(FaceDbProperties.DbTablePrefix + "FaceEmployeeAuthorizations", FaceDbProperties.DbSchema));
        // Serializing with null options uses System.Text.Json defaults. Values typed object
        // therefore read back as JsonElement: a stored "yes" comes back as a JsonElement whose
        // ToString gives yes.
        builder.Entity<FaceRecord>(b =>
        {
            b.ToTable(FaceDbProperties.DbTablePrefix + "FaceRecords", FaceDbProperties.DbSchema);
            // Stored as JSON text.
            b.Property(x => x.ExtraProperties).HasConversion(
                v => JsonSerializer.Serialize(v, (JsonSerializerOptions?)null),
                v => JsonSerializer.Deserialize<ExtraPropertyDictionary>(v, (JsonSerializerOptions?)null)!);
        });
    }
}
