// Stand-in for the entity types of ABP's Volo.Abp.Ddd.Domain package.
namespace Volo.Abp.Domain.Entities;

public interface IEntity<TKey>
{
    TKey Id { get; }
}

public abstract class AggregateRoot<TKey> : IEntity<TKey>
{
    public virtual TKey Id { get; protected set; }
}
