/*
 * Stored rows for devices and alert thresholds; DeviceNo is the key the record and alert services
 * use to look up a client's name.
 */
namespace Zalvotia.Ics.Ewc.Clients;

public class EwcClient
{
    public Guid Id { get; set; }
    public Guid? TenantId { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public int PenWuTime { get; set; }
}

public class EwcClientAlert
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public EwcNodeTypeEnum NodeType { get; set; }
    public int AlertLevel { get; set; }
    public double AlertValue { get; set; }
}
