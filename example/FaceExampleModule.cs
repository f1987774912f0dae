using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Face.EntityFrameworkCore;

namespace Zalvotia.Ics.Face.Example;

/// <summary>
/// The host's part: an application module that loads the Face module and picks its database,
/// SQLite with the connection string named FaceDbProperties.ConnectionStringName.
/// </summary>
[DependsOn(typeof(FaceDomainModule))]
public class FaceExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration().GetConnectionString(FaceDbProperties.ConnectionStringName);
        context.Services.AddDbContext<FaceDbContext>(options => options.UseSqlite(connectionString));
    }

    public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        // Each start begins with an empty database.
        using var scope = context.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<FaceDbContext>();
        await dbContext.Database.EnsureDeletedAsync();
        await dbContext.Database.EnsureCreatedAsync();
    }
}
