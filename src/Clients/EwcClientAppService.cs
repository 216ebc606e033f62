/*
 * CRUD service for devices, plus a per-tenant list and a separate setter for PenWuTime.
 */
namespace Zalvotia.Ics.Ewc.Clients;

public class EwcClientAppService(EwcDbContext dbContext)
    : EwcCrudAppService<EwcClient, EwcClientDto, CreateUpdateEwcClientDto>(dbContext), IEwcClientAppService, ITransientDependency
{
    /// <summary>
    /// A null tenantId matches clients whose TenantId is null, because EF Core compares with C#
    /// null semantics.
    /// </summary>
    public Task<List<EwcClientDto>> GetAllListAsync(Guid? tenantId) =>
        ToListAsync(DbContext.Clients.Where(c => c.TenantId == tenantId));

    public Task<PagedResultDto<EwcClientDto>> GetListAsync(PagedAndSortedResultRequestDto input) =>
        GetPagedListAsync(DbContext.Clients, input, nameof(EwcClient.Name));

    /// <summary>
    /// An unknown id throws EntityNotFoundException before anything is written.
    /// </summary>
    public async Task PenWuSettingAsync(Guid id, int time)
    {
        (await FindAsync(id)).PenWuTime = time;
        await DbContext.SaveChangesAsync();
    }

    protected override void MapToEntity(CreateUpdateEwcClientDto input, EwcClient entity) => Mapper.Map(input, entity);
}
