using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Xunit;
using Zalvotia.Ics.Face.Example;

namespace Zalvotia.Ics.Face.Tests;

/// <summary>
/// Starts the example's application for each test, on a database file of its own.
/// </summary>
public abstract class FaceTestBase : IAsyncLifetime
{
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"face-test-{Guid.NewGuid()}.db");

    protected IAbpApplicationWithInternalServiceProvider Application { get; private set; } = default!;

    protected T GetRequiredService<T>() where T : notnull
    {
        return Application.ServiceProvider.GetRequiredService<T>();
    }

    public async Task InitializeAsync()
    {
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
        await Application.ShutdownAsync();
        Application.Dispose();
        File.Delete(_databasePath);
    }
}
