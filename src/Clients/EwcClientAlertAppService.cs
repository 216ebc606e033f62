/*
 * CRUD service for alert thresholds; paged lists sort by ClientId then NodeType unless the request
 * names another sort.
 */
namespace Zalvotia.Ics.Ewc.Clients;

public class EwcClientAlertAppService(EwcDbContext dbContext)
    : EwcCrudAppService<EwcClientAlert, EwcClientAlertDto, CreateUpdateEwcClientAlertDto>(dbContext), IEwcClientAlertAppService, ITransientDependency
{
    public Task<PagedResultDto<EwcClientAlertDto>> GetListAsync(PagedAndSortedResultRequestDto input) =>
        GetPagedListAsync(DbContext.ClientAlerts, input, $"{nameof(EwcClientAlert.ClientId)}, {nameof(EwcClientAlert.NodeType)}");

    /// <summary>
    /// Copies every DTO member onto the entity, so a member left out of an update falls back to its
    /// default.
    /// </summary>
    protected override void MapToEntity(CreateUpdateEwcClientAlertDto input, EwcClientAlert entity) => Mapper.Map(input, entity);
}
