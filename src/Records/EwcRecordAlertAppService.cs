/*
 * Lists alert records with filters, closes them, and maps each one with its client name and its
 * closer's user name.
 */
using Volo.Abp.Identity;
namespace Zalvotia.Ics.Ewc.Records;

public class EwcRecordAlertAppService(EwcDbContext dbContext, IdentityUserLookupAppService userLookup)
    : EwcAppService<EwcRecordAlert, EwcRecordAlertDto>(dbContext), IEwcRecordAlertAppService, ITransientDependency
{
    public async Task SetClose(Guid id, bool IsClosed, Guid closer, DateTime closeTime, string closeContent)
    {
        // An unknown id throws. The four close fields are overwritten whatever IsClosed is, so
        // reopening an alert still records the closer and time.
        var alert = await FindAsync(id);
        alert.IsClosed = IsClosed;
        alert.Closer = closer;
        alert.CloseTime = closeTime;
        alert.ClosedContent = closeContent;
        await DbContext.SaveChangesAsync();
    }

    public Task<List<EwcRecordAlertDto>> GetReportListAsync(EwcRecordAlertRequestDto input) =>
        ToListAsync(Filter(input.DeviceNo, input.BeginTime, input.EndTime).OrderBy(a => a.BeginTime));

    public Task<PagedResultDto<EwcRecordAlertDto>> GetListAsync(EwcRecordAlertPagedAndSortedResultRequestDto input) =>
        GetPagedListAsync(Filter(input.DeviceNo, input.BeginTime, input.EndTime), input, nameof(EwcRecordAlert.BeginTime));

    protected override async Task<List<EwcRecordAlertDto>> MapAsync(List<EwcRecordAlert> entities)
    {
        // Runs one client query per batch, shared by every alert in it.
        var clientNames = await GetClientNamesAsync();
        // Each alert's user lookup starts at once; WhenAll returns the results in input order, so
        // the list keeps the query's order.
        var dtos = entities.Select(async a => Mapper.Map(a, clientNames[a.DeviceNo].FirstOrDefault(),
            a.Closer.HasValue ? await userLookup.FindUserNameAsync(a.Closer.Value) : null));
        return (await Task.WhenAll(dtos)).ToList();
    }

    /// <summary>
    /// Every bound tests BeginTime, so an alert that began at 08:00 is left out of a range starting
    /// at 09:00, even if it ended at 10:00.
    /// </summary>
    private IQueryable<EwcRecordAlert> Filter(string deviceNo, DateTime? beginTime, DateTime? endTime) => DbContext.RecordAlerts
        .WhereIf(deviceNo != null, a => a.DeviceNo == deviceNo)
        .WhereIf(beginTime.HasValue, a => a.BeginTime >= beginTime)
        .WhereIf(endTime.HasValue, a => a.BeginTime <= endTime);
}
