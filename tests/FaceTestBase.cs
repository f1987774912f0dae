/*
 * Gives each test a full application started from FaceExampleModule, pointed at a fresh temporary
 * SQLite file through a command-line connection string. It also offers helpers to resolve
 * services, insert entities in a short-lived scope and build records. xUnit calls InitializeAsync
 * before each test and DisposeAsync after it, so the module's delete-and-create runs on that file
 * every time.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Data;
using Xunit;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.Face.Example;
using Zalvotia.Ics.Face.Records;

namespace Zalvotia.Ics.Face.Tests;

/// <summary>
/// Starts the example's application for each test, on a database file of its own.
/// </summary>
public abstract class FaceTestBase : IAsyncLifetime
{
    /// <summary>
    /// A new Guid per instance keeps each test on its own file.
    /// </summary>
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"face-test-{Guid.NewGuid()}.db");

    protected IAbpApplicationWithInternalServiceProvider Application { get; private set; } = default!;

    /// <summary>
    /// Resolves from the application's root provider, not from a test scope.
    /// </summary>
    protected T GetRequiredService<T>() where T : notnull
    {
        return Application.ServiceProvider.GetRequiredService<T>();
    }

    protected async Task InsertAsync(params object[] entities)
    {
        // The scope and its DbContext are disposed after saving, so later reads run a new query.
        using var scope = Application.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<FaceDbContext>();
        dbContext.AddRange(entities);
        await dbContext.SaveChangesAsync();
    }

    protected static FaceRecord NewRecord(string deviceNo, ExtraPropertyDictionary? extraProperties = null)
    {
        return new FaceRecord(Guid.NewGuid(), null, Guid.NewGuid(), Guid.NewGuid(), DateTime.Now, deviceNo, "Gate",
            "E001", "Employee", "", "", "Face", "", "", default, default, DateTime.Now, "", 36.5, Guid.Empty,
            Guid.Empty, default, DateTime.Now, null, false, extraProperties ?? new ExtraPropertyDictionary());
    }

    public async Task InitializeAsync()
    {
        // Command-line arguments supply the connection string under the module's name and switch
        // telemetry off.
        Application = await AbpApplicationFactory.CreateAsync<FaceExampleModule>(options =>
            options.Configuration.CommandLineArgs =
            [
                $"--ConnectionStrings:{FaceDbProperties.ConnectionStringName}=Data Source={_databasePath}",
                "--Abp:Telemetry:IsEnabled=false"
            ]);
        await Application.InitializeAsync();
    }

    public async Task DisposeAsync()
    {
        // The application shuts down and is disposed before its database file is deleted.
        await Application.ShutdownAsync();
        Application.Dispose();
        File.Delete(_databasePath);
    }
}
