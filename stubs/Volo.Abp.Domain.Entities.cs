// Stand-in for ABP's Volo.Abp.Ddd.Domain exception for an unknown id (not served by the registry).
namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException(Type entityType, object id)
    : Exception($"There is no {entityType.Name} with id {id}.");
