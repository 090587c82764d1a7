// Stand-in for ABP's Volo.Abp.Data package.
using System;
using System.Collections.Immutable;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Data;

public class ConnectionStringNameAttribute : Attribute
{
    public string Name { get; }

    public ConnectionStringNameAttribute(string name)
    {
        Name = name;
    }
}

public interface IDataFilter
{
    IDisposable Disable<TFilter>() where TFilter : class;

    bool IsEnabled<TFilter>() where TFilter : class;
}

/// <summary>
/// Every filter is on unless disabled in the current async flow; disposing restores the previous state.
/// </summary>
public class DataFilter : IDataFilter, ISingletonDependency
{
    private readonly AsyncLocal<ImmutableHashSet<Type>> _disabled = new();

    public IDisposable Disable<TFilter>() where TFilter : class
    {
        var previous = _disabled.Value ?? ImmutableHashSet<Type>.Empty;
        _disabled.Value = previous.Add(typeof(TFilter));
        return new DisposeAction(() => _disabled.Value = previous);
    }

    public bool IsEnabled<TFilter>() where TFilter : class
    {
        return !(_disabled.Value?.Contains(typeof(TFilter)) ?? false);
    }
}
