// Stand-in for DinaFramework (the maker's framework, not served), written from OneLife's calls only.
using System.Collections.Generic;

namespace DinaFramework.Services;

/// <summary>A typed key: two keys of the same tag are equal when their values are; default is no key.</summary>
public readonly record struct Key<T>(string Value)
{
    public static Key<T> FromString(string value) => new(value);
    public override string ToString() => Value;
}

public sealed class ServiceTag;

public static class ServiceKeys
{
    public static readonly Key<ServiceTag> FontManager = Key<ServiceTag>.FromString("FontManager");
    public static readonly Key<ServiceTag> SoundManager = Key<ServiceTag>.FromString("SoundManager");
}

public static class ServiceLocator
{
    private static readonly Dictionary<Key<ServiceTag>, object> _services = [];

    public static void Register(Key<ServiceTag> key, object service) => _services[key] = service;

    /// <summary>The service registered under the key, null when there is none.</summary>
    public static T Get<T>(Key<ServiceTag> key) where T : class => _services.GetValueOrDefault(key) as T;
}
