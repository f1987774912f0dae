// Stand-in for Volo.Abp.Settings (not served): the definition side of the settings system. The
// definition manager does the host's work: it collects every SettingDefinitionProvider of the
// loaded modules, calls Define with one context and hands out the definitions by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.Settings;

public abstract class SettingDefinitionProvider : ITransientDependency
{
    public abstract void Define(ISettingDefinitionContext context);
}

/// <summary>
/// ABP's ISettingDefinitionContext also offers GetOrNull and GetAll for reading other providers'
/// definitions; this stub has only Add.
/// </summary>
public interface ISettingDefinitionContext
{
    void Add(params SettingDefinition[] definitions);
}

public class SettingDefinition
{
    public string Name { get; }

    public string? DefaultValue { get; set; }

    public LocalizableString? DisplayName { get; set; }

    public LocalizableString? Description { get; set; }

    public bool IsVisibleToClients { get; set; }

    public bool IsInherited { get; set; }

    public bool IsEncrypted { get; set; }

    public Dictionary<string, object> Properties { get; } = new();

    public SettingDefinition(
        string name,
        string? defaultValue = null,
        LocalizableString? displayName = null,
        LocalizableString? description = null,
        bool isVisibleToClients = false,
        bool isInherited = true,
        bool isEncrypted = false)
    {
        Name = name;
        DefaultValue = defaultValue;
        DisplayName = displayName;
        Description = description;
        IsVisibleToClients = isVisibleToClients;
        IsInherited = isInherited;
        IsEncrypted = isEncrypted;
    }

    public SettingDefinition WithProperty(string key, object value)
    {
        Properties[key] = value;
        return this;
    }
}

public class SettingDefinitionContext : ISettingDefinitionContext
{
    public Dictionary<string, SettingDefinition> Settings { get; } = new();

    public void Add(params SettingDefinition[] definitions)
    {
        foreach (var definition in definitions)
        {
            Settings[definition.Name] = definition;
        }
    }
}

public interface ISettingDefinitionManager
{
    Task<SettingDefinition> GetAsync(string name);
}

public class SettingDefinitionManager : ISettingDefinitionManager, ISingletonDependency
{
    private readonly Lazy<Dictionary<string, SettingDefinition>> _settings;

    public SettingDefinitionManager(IModuleContainer moduleContainer, IServiceProvider serviceProvider)
    {
        _settings = new Lazy<Dictionary<string, SettingDefinition>>(() =>
        {
            var context = new SettingDefinitionContext();
            // Providers are found here by scanning the types of each loaded module's assembly. ABP
            // instead takes them from AbpSettingOptions.DefinitionProviders, which its settings
            // module fills as providers are registered.
            foreach (var providerType in moduleContainer.Modules
                         .Select(module => module.Assembly).Distinct()
                         .SelectMany(assembly => assembly.GetTypes())
                         .Where(type => !type.IsAbstract && typeof(SettingDefinitionProvider).IsAssignableFrom(type)))
            {
                ((SettingDefinitionProvider)serviceProvider.GetRequiredService(providerType)).Define(context);
            }

            return context.Settings;
        });
    }

    public Task<SettingDefinition> GetAsync(string name)
    {
        return _settings.Value.TryGetValue(name, out var definition)
            ? Task.FromResult(definition)
            : throw new AbpException("Undefined setting: " + name);
    }
}
