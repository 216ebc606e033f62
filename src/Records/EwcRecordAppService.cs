/*
 * Reads stored readings with device and time filters; the full DTOs carry the client name from one
 * lookup per call.
 */
namespace Zalvotia.Ics.Ewc.Records;

public class EwcRecordAppService(EwcDbContext dbContext)
    : EwcAppService<EwcRecord, EwcRecordDto>(dbContext), IEwcRecordAppService, ITransientDependency
{
    public Task<List<EwcRecordDto>> GetReportListAsync(EwcRecordReportRequestDto input) =>
        ToListAsync(Filter(input.DeviceNo, input.BeginTime, input.EndTime).OrderBy(r => r.ClientTime));

    /// <summary>The device's records from today's local midnight on.</summary>
    public async Task<List<EwcRecordReportDto>> GetTodayListAsync(string deviceNo)
    {
        // DateTime.Today is the server's local midnight and there is no upper bound, so later
        // ClientTimes are also included.
        var records = await Filter(deviceNo, DateTime.Today, null).OrderBy(r => r.ClientTime).ToListAsync();
        // MapToReport drops Id, DeviceNo and the client name, so this path skips the client lookup
        // in MapAsync.
        return records.Select(Mapper.MapToReport).ToList();
    }

    public Task<PagedResultDto<EwcRecordDto>> GetListAsync(EwcRecordPagedAndSortedResultRequestDto input) =>
        GetPagedListAsync(Filter(input.DeviceNo, input.BeginTime, input.EndTime), input, nameof(EwcRecord.ClientTime));

    protected override async Task<List<EwcRecordDto>> MapAsync(List<EwcRecord> entities)
    {
        var clientNames = await GetClientNamesAsync();
        return entities.Select(r => Mapper.Map(r, clientNames[r.DeviceNo].FirstOrDefault())).ToList();
    }

    /// <summary>
    /// A null argument adds no condition; both time bounds are inclusive on ClientTime.
    /// </summary>
    private IQueryable<EwcRecord> Filter(string deviceNo, DateTime? beginTime, DateTime? endTime) => DbContext.Records
        .WhereIf(deviceNo != null, r => r.DeviceNo == deviceNo)
        .WhereIf(beginTime.HasValue, r => r.ClientTime >= beginTime)
        .WhereIf(endTime.HasValue, r => r.ClientTime <= endTime);
}
