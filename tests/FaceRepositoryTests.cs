/*
 * Checks the EF Core repositories and mapping against a real SQLite file: client lookup with and
 * without type, employee authorization lists and pair lookups, and records, extra properties and
 * copies round-tripping through prefixed tables. Seeding goes through InsertAsync's own
 * short-lived scope, so repository reads query the database rather than returning tracked
 * instances.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Xunit;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.Face.Enums;
using Zalvotia.Ics.Face.Records;

namespace Zalvotia.Ics.Face.Tests;

public class FaceRepositoryTests : FaceTestBase
{
    private static FaceClient NewClient(FaceClientType clientType, string deviceNo)
    {
        // Only type and device number vary; the rest is fixed filler such as Guid.Empty and 0.
        return new FaceClient(Guid.NewGuid(), null, "Gate", clientType, default, deviceNo, "Face", Guid.Empty, null, 0, DateTime.Now);
    }

    [Fact]
    public async Task Finds_a_client_by_device_number_and_tells_types_apart()
    {
        var gate = NewClient((FaceClientType)1, "D001");
        var turnstile = NewClient((FaceClientType)2, "D001");
        // The third client is type 1 on D002, so type 2 on D002 finds nothing.
        await InsertAsync(gate, turnstile, NewClient((FaceClientType)1, "D002"));
        var clients = GetRequiredService<IFaceClientRepository>();

        // Only DeviceNo is asserted, since either D001 client may be returned.
        Assert.Equal("D001", (await clients.GetAsync("D001")).DeviceNo);
        Assert.Equal(gate.Id, (await clients.GetAsync((FaceClientType)1, "D001")).Id);
        Assert.Equal(turnstile.Id, (await clients.GetAsync((FaceClientType)2, "D001")).Id);
        Assert.Null(await clients.GetAsync("D404"));
        // D002 exists, but not with type 2, so the combined filter gives null.
        Assert.Null(await clients.GetAsync((FaceClientType)2, "D002"));
    }

    [Fact]
    public async Task Lists_the_clients_of_one_employee_only_and_finds_the_pair()
    {
        Guid employeeId = Guid.NewGuid(), otherEmployeeId = Guid.NewGuid();
        Guid firstClientId = Guid.NewGuid(), secondClientId = Guid.NewGuid(), otherClientId = Guid.NewGuid();
        var first = new FaceEmployeeAuthorization(Guid.NewGuid(), null, firstClientId, 0, 1) { EmployeeId = employeeId };
        // The other employee also holds firstClientId, so a filter on the client alone would
        // wrongly match a row.
        await InsertAsync(
            first,
            new FaceEmployeeAuthorization(Guid.NewGuid(), null, secondClientId, 0, 2) { EmployeeId = employeeId },
            new FaceEmployeeAuthorization(Guid.NewGuid(), null, otherClientId, 0, 3) { EmployeeId = otherEmployeeId },
            new FaceEmployeeAuthorization(Guid.NewGuid(), null, firstClientId, 0, 4) { EmployeeId = otherEmployeeId });
        var authorizations = GetRequiredService<IFaceEmployeeAuthorizationRepository>();

        // Both sides are sorted because query order is not fixed; exactly these two ids must come
        // back.
        Assert.Equal(new[] { firstClientId, secondClientId }.Order(), (await authorizations.GetClientIdListAsync(employeeId)).Order());
        Assert.Equal(first.Id, (await authorizations.GetAsync(firstClientId, employeeId)).Id);
        // otherClientId belongs only to the other employee, so this pair has no row.
        Assert.Null(await authorizations.GetAsync(otherClientId, employeeId));
    }

    [Fact]
    public async Task Stores_records_with_extra_properties_and_copies_in_prefixed_tables()
    {
        await InsertAsync(
            NewRecord("D001", new ExtraPropertyDictionary { ["Mask"] = "yes" }),
            new FaceClientCopy(Guid.NewGuid(), null, "Copy", default, "D001", "D002"));

        // A new scope gives a new DbContext, so values come back from SQLite through the JSON
        // conversion.
        using var scope = Application.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<FaceDbContext>();
        // The extra property reads back as a JsonElement, and ToString yields yes.
        Assert.Equal("yes", (await dbContext.Set<FaceRecord>().SingleAsync()).ExtraProperties["Mask"]?.ToString());
        Assert.Equal("D002", (await dbContext.Set<FaceClientCopy>().SingleAsync()).ToDeviceNo);
        // Six entity types are mapped; adding one to the model changes this count.
        Assert.Equal(6, dbContext.Model.GetEntityTypes().Count());
        Assert.All(dbContext.Model.GetEntityTypes(), type => Assert.StartsWith(FaceDbProperties.DbTablePrefix, type.GetTableName()));
        Assert.Equal(64, dbContext.Model.FindEntityType(typeof(FaceRecord))!.FindProperty(nameof(FaceRecord.DeviceNo))!.GetMaxLength());
    }
}
