/*
 * Checks module wiring and setting definitions. Starting from FaceExampleModule must load the face
 * domain module, its shared module, ABP's DDD domain module and the SettingUi domain module, and
 * every repository interface must resolve. The attendance-mode setting must be a number setting in
 * the face group whose texts resolve through the localizer.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using Volo.Abp.Settings;
using Xunit;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Records;
using Zalvotia.Ics.Face.Settings;
using Zalvotia.Ics.SettingUi;
using Zalvotia.Ics.SettingUi.Settings;

namespace Zalvotia.Ics.Face.Tests;

public class FaceModuleTests : FaceTestBase
{
    [Fact]
    public void Starts_with_the_face_module_and_its_dependencies()
    {
        // The container lists every module reached through DependsOn, not only the ones declared
        // directly.
        var modules = GetRequiredService<IModuleContainer>().Modules.Select(module => module.Type).ToList();

        Assert.Contains(typeof(FaceDomainModule), modules);
        Assert.Contains(typeof(FaceDomainSharedModule), modules);
        Assert.Contains(typeof(AbpDddDomainModule), modules);
        Assert.Contains(typeof(SettingUiDomainModule), modules);
        foreach (var repositoryType in new[]
                 {
                     typeof(IFaceClientRepository), typeof(IFaceClientGroupRepository), typeof(IFaceAttendanceSettingRepository),
                     typeof(IFaceEmployeeAuthorizationRepository), typeof(IFaceRecordRepository)
                 })
        {
            // GetService returns null rather than throwing, so a missing registration fails as an
            // assertion.
            Assert.NotNull(Application.ServiceProvider.GetService(repositoryType));
        }
    }

    [Fact]
    public async Task Defines_the_attendance_mode_as_a_number_setting_with_texts()
    {
        // GetAsync throws for an undefined name, so this fails if no provider defined the setting.
        var setting = await GetRequiredService<ISettingDefinitionManager>().GetAsync(FaceSettings.AttendanceMode);
        var localizerFactory = GetRequiredService<IStringLocalizerFactory>();

        // Setting defaults are strings, hence "0".
        Assert.Equal("0", setting.DefaultValue);
        Assert.Equal(FaceSettings.GroupName, setting.Properties[SettingDefinitionContextExtensions.GroupProperty]);
        Assert.Equal(SettingDefinitionContextExtensions.NumberType, setting.Properties[SettingDefinitionContextExtensions.TypeProperty]);
        // The constructor defaults IsVisibleToClients to false, so true shows the provider set it.
        // The next two checks match the defaults, true and false.
        Assert.True(setting.IsVisibleToClients);
        Assert.True(setting.IsInherited);
        Assert.False(setting.IsEncrypted);
        // The display name resolves through the face resource to its English text.
        Assert.Equal("Attendance mode", setting.DisplayName!.Localize(localizerFactory).Value);
        // ResourceNotFound is false only when the description's key exists in the resource.
        Assert.False(setting.Description!.Localize(localizerFactory).ResourceNotFound);
    }
}
