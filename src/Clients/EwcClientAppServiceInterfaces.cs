/*
 * Contracts for the two client services; the create, update, delete, get and unfiltered list
 * members are met by the shared CRUD base class, and the rest by each service.
 */
namespace Zalvotia.Ics.Ewc.Clients;

public interface IEwcClientAppService
{
    Task<EwcClientDto> CreateAsync(CreateUpdateEwcClientDto input);
    Task<EwcClientDto> UpdateAsync(Guid id, CreateUpdateEwcClientDto input);
    /// <summary>
    /// Returns every client of every tenant; the overload below narrows the list to one tenant,
    /// where null means clients with no tenant.
    /// </summary>
    Task<List<EwcClientDto>> GetAllListAsync();
    Task<List<EwcClientDto>> GetAllListAsync(Guid? tenantId);
    Task DeleteAsync(Guid id);
    Task<EwcClientDto> GetAsync(Guid id);
    Task<PagedResultDto<EwcClientDto>> GetListAsync(PagedAndSortedResultRequestDto input);
    Task PenWuSettingAsync(Guid id, int time);
}

public interface IEwcClientAlertAppService
{
    Task<List<EwcClientAlertDto>> GetAllListAsync();
    Task<EwcClientAlertDto> CreateAsync(CreateUpdateEwcClientAlertDto input);
    Task<EwcClientAlertDto> UpdateAsync(Guid id, CreateUpdateEwcClientAlertDto input);
    Task DeleteAsync(Guid id);
    Task<EwcClientAlertDto> GetAsync(Guid id);
    Task<PagedResultDto<EwcClientAlertDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}
