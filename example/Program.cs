using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Zalvotia.Ics.Face.Example;
using Zalvotia.Ics.Face.Settings;

using var application = await AbpApplicationFactory.CreateAsync<FaceExampleModule>();
await application.InitializeAsync();
var services = application.ServiceProvider;

Console.WriteLine("Modules: " + string.Join(", ",
    services.GetRequiredService<IModuleContainer>().Modules.Select(module => module.Type.Name)));

var setting = await services.GetRequiredService<ISettingDefinitionManager>().GetAsync(FaceSettings.AttendanceMode);
var localizerFactory = services.GetRequiredService<IStringLocalizerFactory>();
Console.WriteLine($"{setting.Name} = {setting.DefaultValue} ({string.Join(", ", setting.Properties)})");
Console.WriteLine($"  {setting.DisplayName!.Localize(localizerFactory)}: {setting.Description!.Localize(localizerFactory)}");

await application.ShutdownAsync();
