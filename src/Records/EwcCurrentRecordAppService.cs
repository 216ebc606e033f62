/*
 * Reads and upserts the one current reading per device, stored in CurrentRecords and mapped with
 * the base class's plain mapping.
 */
namespace Zalvotia.Ics.Ewc.Records;

public class EwcCurrentRecordAppService(EwcDbContext dbContext)
    : EwcAppService<EwcCurrentRecord, EwcCurrentRecordDto>(dbContext), IEwcCurrentRecordAppService, ITransientDependency
{
    public Task<List<EwcCurrentRecordDto>> GetAllListAsync() =>
        ToListAsync(DbContext.CurrentRecords);

    /// <summary>
    /// Returns null when no record matches, instead of throwing as GetAsync does.
    /// </summary>
    public async Task<EwcCurrentRecordDto> GetByDeviceNoAsync(string deviceNo) =>
        (await ToListAsync(DbContext.CurrentRecords.Where(r => r.DeviceNo == deviceNo))).FirstOrDefault();

    /// <summary>Updates the current record of the input's device, or creates it.</summary>
    public async Task<EwcCurrentRecordDto> CreateUpdateAsync(CreateUpdateEwcCurrentRecordDto input)
    {
        // The record is found by DeviceNo or added new; either way the mapping below overwrites
        // every reading, DeviceNo and TenantId. Posting D1 with pm25 10 and then 20 leaves one D1
        // row holding 20.
        var record = await DbContext.CurrentRecords.FirstOrDefaultAsync(r => r.DeviceNo == input.DeviceNo)
            ?? DbContext.Add(new EwcCurrentRecord()).Entity;
        Mapper.Map(input, record);
        return await SaveAsync(record);
    }

    public async Task<EwcCurrentRecordDto> GetByTenantIdAsync(string deviceNo, Guid? tenantId) =>
        (await ToListAsync(DbContext.CurrentRecords.Where(r => r.DeviceNo == deviceNo && r.TenantId == tenantId))).FirstOrDefault();

    public Task<PagedResultDto<EwcCurrentRecordDto>> GetListAsync(PagedAndSortedResultRequestDto input) =>
        GetPagedListAsync(DbContext.CurrentRecords, input, nameof(EwcCurrentRecord.DeviceNo));
}
