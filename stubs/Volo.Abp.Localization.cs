// Stand-in for ABP's Volo.Abp.Localization (not served by the registry):
// a resource's texts come from its JSON file ({"culture":..,"texts":{..}}) in the output folder,
// then from its base resources; a key found nowhere comes back as the key itself.
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization;

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new();
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public LocalizationResource Add<TResource>(string defaultCultureName) => this[typeof(TResource)] = new(defaultCultureName);

    public LocalizationResource Get<TResource>() => this[typeof(TResource)];
}

public class LocalizationResource(string defaultCultureName)
{
    public Dictionary<string, string> Texts { get; } = new();

    public List<Type> BaseResourceTypes { get; } = new();

    public LocalizationResource AddVirtualJson(string path)
    {
        // Reads one physical file for the default culture only, whereas ABP's AddVirtualJson loads
        // every culture's file from the virtual file system.
        var file = Path.Combine(AppContext.BaseDirectory, path.Trim('/'), defaultCultureName + ".json");
        foreach (var text in JsonNode.Parse(File.ReadAllText(file))["texts"].Deserialize<Dictionary<string, string>>())
        {
            Texts[text.Key] = text.Value;
        }
        return this;
    }

    public LocalizationResource AddBaseTypes(params Type[] types)
    {
        BaseResourceTypes.AddRange(types);
        return this;
    }
}

public class JsonStringLocalizer(AbpLocalizationOptions options, Type resourceType) : IStringLocalizer
{
    /// <summary>
    /// Ignores the current culture, unlike ABP, which picks texts by the request's culture.
    /// </summary>
    public LocalizedString this[string name] =>
        Find(resourceType, name) is { } value ? new(name, value) : new(name, name, resourceNotFound: true);

    public LocalizedString this[string name, params object[] arguments] =>
        new(name, string.Format(this[name].Value, arguments));

    public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
        options.Resources[resourceType].Texts.Select(text => new LocalizedString(text.Key, text.Value));

    private string Find(Type type, string name)
    {
        if (!options.Resources.TryGetValue(type, out var resource))
        {
            return null;
        }
        return resource.Texts.GetValueOrDefault(name) ?? resource.BaseResourceTypes.Select(t => Find(t, name)).FirstOrDefault(v => v != null);
    }
}
