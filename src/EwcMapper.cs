/*
 * Mapperly generates these bodies at build time. RequiredMappingStrategy.Source makes every source
 * member need a target, so MapToReport ignores Id and DeviceNo, which the report DTO lacks. Extra
 * parameters such as clientName fill the DTO members of the same name, and the void overloads
 * write onto an existing entity.
 */
using Riok.Mapperly.Abstractions;
using Zalvotia.Ics.Ewc.Clients;
using Zalvotia.Ics.Ewc.Records;
namespace Zalvotia.Ics.Ewc;

[Mapper(RequiredMappingStrategy = RequiredMappingStrategy.Source)]
public partial class EwcMapper
{
    public partial TTarget Map<TSource, TTarget>(TSource source);
    public partial EwcClientDto Map(EwcClient source);
    public partial void Map(CreateUpdateEwcClientDto source, EwcClient target);
    public partial EwcClientAlertDto Map(EwcClientAlert source);
    public partial void Map(CreateUpdateEwcClientAlertDto source, EwcClientAlert target);
    public partial EwcCurrentRecordDto Map(EwcCurrentRecord source);
    public partial void Map(CreateUpdateEwcCurrentRecordDto source, EwcCurrentRecord target);
    public partial EwcRecordDto Map(EwcRecord source, string clientName);
    [MapperIgnoreSource(nameof(EwcRecord.Id))]
    [MapperIgnoreSource(nameof(EwcRecord.DeviceNo))]
    public partial EwcRecordReportDto MapToReport(EwcRecord source);
    public partial EwcRecordAlertDto Map(EwcRecordAlert source, string clientName, string closerName);
}
