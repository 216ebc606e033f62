/*
 * Integration tests that drive the client, client-alert and current-record HTTP routes and check
 * each write through a later read. The exact counts assume every test starts with no rows.
 */
using System.Net;

namespace Zalvotia.Ics.Ewc.Tests;

public class ClientTests : EwcTestBase
{
    [Fact]
    public async Task ManagesClients()
    {
        var a = await Post<EwcClientDto>("client", new { name = "A" });
        var b = await Post<EwcClientDto>("client", new { name = "B" });
        // Renames A to C, so the names are now C and B.
        await Send(HttpMethod.Put, $"client/{a.Id}", new { name = "C" });
        Assert.Equal("C", (await Get<EwcClientDto>($"client/{a.Id}")).Name);
        Assert.Equal(2, (await Get<List<EwcClientDto>>("client/list")).Count);
        // "name desc" orders C before B; SkipCount 1 leaves B, while TotalCount still counts both.
        var page = await Get<PagedResultDto<EwcClientDto>>("client?Sorting=name desc&SkipCount=1");
        Assert.Equal((2, "B"), (page.TotalCount, page.Items.Single().Name));
        await Send(HttpMethod.Delete, $"client/{b.Id}");
        // FindAsync throws EntityNotFoundException for the deleted id, which is answered as 404.
        Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Get, $"client/{b.Id}")).StatusCode);
    }

    [Fact]
    public async Task ListsOneTenantsClients()
    {
        var tenantId = Guid.NewGuid();
        await Send(HttpMethod.Post, "client", new { name = "A", tenantId });
        await Send(HttpMethod.Post, "client", new { name = "B", tenantId = Guid.NewGuid() });
        // Only the client with the first tenantId is listed.
        Assert.Equal("A", (await Get<List<EwcClientDto>>($"client/list/{tenantId}")).Single().Name);
    }

    [Fact]
    public async Task SetsPenWuTime()
    {
        var client = await Post<EwcClientDto>("client", new { name = "A" });
        await Send(HttpMethod.Post, $"client/penwu-setting?id={client.Id}&time=30");
        Assert.Equal(30, (await Get<EwcClientDto>($"client/{client.Id}")).PenWuTime);
        // time is left out; the unknown id alone yields 404.
        Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Post, $"client/penwu-setting?id={Guid.NewGuid()}")).StatusCode);
    }

    [Fact]
    public async Task ManagesClientAlertSettings()
    {
        // Both alerts start with NodeType 0, which no enum member names.
        var low = await Post<EwcClientAlertDto>("client-alert", new { alertValue = 75 });
        var high = await Post<EwcClientAlertDto>("client-alert", new { alertValue = 70 });
        // The update sets NodeType 2, which is Pm10, and raises this alert's value to 150.
        await Send(HttpMethod.Put, $"client-alert/{low.Id}", new { nodeType = 2, alertValue = 150 });
        Assert.Equal(EwcNodeTypeEnum.Pm10, (await Get<EwcClientAlertDto>($"client-alert/{low.Id}")).NodeType);
        // Sorted ascending by alertValue, 70 comes before 150.
        Assert.Equal(high.Id, (await Get<PagedResultDto<EwcClientAlertDto>>("client-alert?Sorting=alertValue")).Items[0].Id);
        await Send(HttpMethod.Delete, $"client-alert/{high.Id}");
        Assert.Equal(low.Id, (await Get<List<EwcClientAlertDto>>("client-alert/list")).Single().Id);
    }

    [Fact]
    public async Task KeepsOneCurrentRecordPerDevice()
    {
        await Post<EwcCurrentRecordDto>("current-record/update", new { deviceNo = "D1", pm25 = 10 });
        // Same device, so this overwrites D1's row instead of adding one.
        await Post<EwcCurrentRecordDto>("current-record/update", new { deviceNo = "D1", pm25 = 20 });
        await Post<EwcCurrentRecordDto>("current-record/update", new { deviceNo = "D2" });
        var list = await Get<List<EwcCurrentRecordDto>>("current-record/list");
        // Two devices give two rows, and D1 keeps its last value.
        Assert.Equal((2, 20.0), (list.Count, list.Single(r => r.DeviceNo == "D1").Pm25));
    }

    [Fact]
    public async Task ReadsCurrentRecords()
    {
        var tenantId = Guid.NewGuid();
        var d1 = await Post<EwcCurrentRecordDto>("current-record/update", new { deviceNo = "D1", tenantId });
        await Post<EwcCurrentRecordDto>("current-record/update", new { deviceNo = "D2" });
        Assert.Equal(d1.Id, (await Get<EwcCurrentRecordDto>("current-record/by-device-no?deviceNo=D1")).Id);
        // Both the device number and the tenant must match.
        Assert.Equal(d1.Id, (await Get<EwcCurrentRecordDto>($"current-record/by-tenant-id/{tenantId}?deviceNo=D1")).Id);
        // D2 has no tenant, so no record matches; the null result comes back as 204 No Content.
        Assert.Equal(HttpStatusCode.NoContent, (await Send(HttpMethod.Get, $"current-record/by-tenant-id/{tenantId}?deviceNo=D2")).StatusCode);
        // The default sort is DeviceNo, so skipping one record leaves D2.
        Assert.Equal("D2", (await Get<PagedResultDto<EwcCurrentRecordDto>>("current-record?SkipCount=1")).Items.Single().DeviceNo);
    }
}
