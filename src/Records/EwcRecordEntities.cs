namespace Zalvotia.Ics.Ewc.Records;

/// <summary>A device's readings at ClientTime.</summary>
public abstract class EwcRecordBase
{
    public Guid Id { get; set; }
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

/// <summary>The latest reading of a device, one per DeviceNo.</summary>
public class EwcCurrentRecord : EwcRecordBase
{
    public Guid? TenantId { get; set; }
}

/// <summary>Written by the device data collector.</summary>
public class EwcRecord : EwcRecordBase
{
}

/// <summary>Written by the device data collector, closed here.</summary>
public class EwcRecordAlert
{
    public Guid Id { get; set; }
    public string DeviceNo { get; set; }
    public EwcNodeTypeEnum NodeType { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
    public double MaxAlertValue { get; set; }
    public int MaxAlertLevel { get; set; }
    public bool IsClosed { get; set; }
    public Guid? Closer { get; set; }
    public DateTime? CloseTime { get; set; }
    public string ClosedContent { get; set; }
}
