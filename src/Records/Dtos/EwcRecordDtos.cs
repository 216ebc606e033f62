/*
 * Data shapes for readings and alerts. EwcRecordBaseDto holds one reading with its Id; the
 * current-record DTO adds TenantId, and the history DTO adds ClientName looked up by DeviceNo.
 * EwcRecordReportDto is a reading without Id or DeviceNo, and the current-record input extends it
 * with the device key and tenant. The request DTOs carry optional filters, where a null field
 * applies no filter.
 */
namespace Zalvotia.Ics.Ewc.Records.Dtos;

public abstract class EwcRecordBaseDto : EntityDto<Guid>
{
    public string DeviceNo { get; set; }
    public DateTime ClientTime { get; set; }
    public double Pm25 { get; set; }
    public double Pm10 { get; set; }
    public double Noise { get; set; }
    public double Temperature { get; set; }
    public double Humidity { get; set; }
    public double WindSpeed { get; set; }
    public int WindLevel { get; set; }
    public int WindDirection { get; set; }
}

public class EwcCurrentRecordDto : EwcRecordBaseDto
{
    public Guid? TenantId { get; set; }
}

public class CreateUpdateEwcCurrentRecordDto : EwcRecordReportDto
{
    public Guid? TenantId { get; set; }
    /// <summary>
    /// The key CreateUpdateAsync matches on to find the device's single current record.
    /// </summary>
    public string DeviceNo { get; set; }
}

public class EwcRecordDto : EwcRecordBaseDto
{
    public string ClientName { get; set; }
}

public class EwcRecordReportDto
{
    public DateTime ClientTime { get; set; }
    public double Pm25 { get; set; }
    public double Pm10 { get; set; }
    public double Noise { get; set; }
    public double Temperature { get; set; }
    public double Humidity { get; set; }
    public double WindSpeed { get; set; }
    public int WindLevel { get; set; }
    public int WindDirection { get; set; }
}

public class EwcRecordAlertDto : EntityDto<Guid>
{
    public string DeviceNo { get; set; }
    public string ClientName { get; set; }
    public EwcNodeTypeEnum NodeType { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
    public double MaxAlertValue { get; set; }
    public int MaxAlertLevel { get; set; }
    public bool IsClosed { get; set; }
    public Guid? Closer { get; set; }
    /// <summary>
    /// Filled from the user lookup when Closer is set; otherwise null.
    /// </summary>
    public string CloserName { get; set; }
    public DateTime? CloseTime { get; set; }
    public string ClosedContent { get; set; }
}

public class EwcRecordReportRequestDto
{
    public string DeviceNo { get; set; }
    /// <summary>
    /// Both bounds are inclusive; for alerts they are compared with the alert's BeginTime, and for
    /// records with ClientTime.
    /// </summary>
    public DateTime? BeginTime { get; set; }
    public DateTime? EndTime { get; set; }
}

public class EwcRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public string DeviceNo { get; set; }
    public DateTime? BeginTime { get; set; }
    public DateTime? EndTime { get; set; }
}

/// <summary>
/// Adds no members; it gives the alert endpoints their own input types.
/// </summary>
public class EwcRecordAlertRequestDto : EwcRecordReportRequestDto
{
}

public class EwcRecordAlertPagedAndSortedResultRequestDto : EwcRecordPagedAndSortedResultRequestDto
{
}
