/*
 * Contracts of the three record services; GetAsync in each comes from the shared base and throws
 * for an unknown id.
 */
namespace Zalvotia.Ics.Ewc.Records;

public interface IEwcCurrentRecordAppService
{
    Task<List<EwcCurrentRecordDto>> GetAllListAsync();
    /// <summary>
    /// Returns null when the device has no current record.
    /// </summary>
    Task<EwcCurrentRecordDto> GetByDeviceNoAsync(string deviceNo);
    Task<EwcCurrentRecordDto> CreateUpdateAsync(CreateUpdateEwcCurrentRecordDto input);
    Task<EwcCurrentRecordDto> GetByTenantIdAsync(string deviceNo, Guid? tenantId);
    Task<EwcCurrentRecordDto> GetAsync(Guid id);
    Task<PagedResultDto<EwcCurrentRecordDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public interface IEwcRecordAppService
{
    Task<List<EwcRecordDto>> GetReportListAsync(EwcRecordReportRequestDto input);
    /// <summary>
    /// Returns readings since local midnight, oldest first, in the slim report shape.
    /// </summary>
    Task<List<EwcRecordReportDto>> GetTodayListAsync(string deviceNo);
    Task<EwcRecordDto> GetAsync(Guid id);
    Task<PagedResultDto<EwcRecordDto>> GetListAsync(EwcRecordPagedAndSortedResultRequestDto input);
}

public interface IEwcRecordAlertAppService
{
    /// <summary>
    /// The only member of the alert service that changes stored alerts.
    /// </summary>
    Task SetClose(Guid id, bool IsClosed, Guid closer, DateTime closeTime, string closeContent);
    Task<List<EwcRecordAlertDto>> GetReportListAsync(EwcRecordAlertRequestDto input);
    Task<EwcRecordAlertDto> GetAsync(Guid id);
    Task<PagedResultDto<EwcRecordAlertDto>> GetListAsync(EwcRecordAlertPagedAndSortedResultRequestDto input);
}
