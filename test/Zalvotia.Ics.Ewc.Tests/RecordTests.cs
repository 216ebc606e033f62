/*
 * Drives the record, alert and export endpoints end to end. The constructor seeds clients A and B
 * for devices D1 and D2, and the tests check that results carry those client names, joined in by
 * device number.
 */
using System.Net;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Zalvotia.Ics.Ewc.Tests;

public class RecordTests : EwcTestBase
{
    /// <summary>
    /// The tests expect this id to come back as the closer name 张三.
    /// </summary>
    private static readonly Guid Closer = Guid.Parse("3a0c1d2e-0000-4000-8000-000000000001");
    private static readonly DateTime Day = new(2026, 12, 11);

    public RecordTests() => Seed(new EwcClient { Name = "A", DeviceNo = "D1" }, new EwcClient { Name = "B", DeviceNo = "D2" });

    [Fact]
    public async Task FiltersHistoryRecords()
    {
        // Seeds D1 rows at 09:00, 00:00 and 09:06 plus one D2 row. With EndTime 09:00 the list
        // keeps 00:00 then 09:00, so the end bound is inclusive and results run oldest first,
        // while the paged query with no time range counts all three D1 rows.
        Seed(Record("D1", Day.AddHours(9), 2), Record("D1", Day, 1), Record("D1", Day.AddHours(9.1)), Record("D2", Day.AddHours(1)));
        var list = await Get<List<EwcRecordDto>>("record/report-list?DeviceNo=D1&BeginTime=2026-12-11&EndTime=2026-12-11T09:00");
        Assert.Equal([(1.0, "A"), (2.0, "A")], list.Select(r => (r.Pm25, r.ClientName)));
        Assert.Equal(3, (await Get<PagedResultDto<EwcRecordDto>>("record?DeviceNo=D1")).TotalCount);
    }

    [Fact]
    public async Task ListsTodaysRecords()
    {
        // A row at today's midnight is listed and a row one second earlier is not.
        Seed(Record("D1", DateTime.Today, 1), Record("D1", DateTime.Today.AddSeconds(-1)));
        Assert.Equal(1.0, (await Get<List<EwcRecordReportDto>>("record/today-list?deviceNo=D1")).Single().Pm25);
    }

    [Fact]
    public async Task FiltersAlerts()
    {
        // The BeginTime filter drops the alert from the previous day, leaving only the D2 alert
        // for client B.
        Seed(new EwcRecordAlert { DeviceNo = "D1", BeginTime = Day.AddDays(-1) }, new EwcRecordAlert { DeviceNo = "D2", BeginTime = Day });
        Assert.Equal("B", (await Get<List<EwcRecordAlertDto>>("record-alert/report-list?BeginTime=2026-12-11")).Single().ClientName);
    }

    [Fact]
    public async Task ClosesAlerts()
    {
        var alert = new EwcRecordAlert { DeviceNo = "D1" };
        Seed(alert);
        await Send(HttpMethod.Post, $"record-alert/{alert.Id}/set-close?IsClosed=true&closer={Closer}&closeTime=2026-12-11&closeContent=done");
        var closed = await Get<EwcRecordAlertDto>($"record-alert/{alert.Id}");
        Assert.Equal((true, Day, "done", "张三"), (closed.IsClosed, closed.CloseTime, closed.ClosedContent, closed.CloserName));
        // Closing an unknown id returns 404.
        Assert.Equal(HttpStatusCode.NotFound, (await Send(HttpMethod.Post, $"record-alert/{Guid.NewGuid()}/set-close")).StatusCode);
    }

    [Fact]
    public async Task ExportsRecords()
    {
        Seed(new EwcRecord { DeviceNo = "D1", ClientTime = Day.AddHours(8.5), Pm25 = 35.5, WindDirection = 3 });
        var row = await Export("record-excel?DeviceNo=D1", "历史数据", "时间");
        // 8.5 hours after midnight is shown as 08:30:00, and wind direction 3 is expected as 东南.
        Assert.Equal(("2026-12-11 08:30:00", "A", 35.5, "东南"), (row.GetCell(0).StringCellValue, row.GetCell(2).StringCellValue,
            row.GetCell(3).NumericCellValue, row.GetCell(10).StringCellValue));
    }

    [Fact]
    public async Task ExportsAlerts()
    {
        Seed(new EwcRecordAlert { DeviceNo = "D1", NodeType = EwcNodeTypeEnum.Pm10, BeginTime = Day, EndTime = Day.AddSeconds(754),
            MaxAlertLevel = 2, IsClosed = true, Closer = Closer, ClosedContent = "done" });
        var row = await Export("alert-record-excel", "报警数据", "报警时间");
        // The 754 seconds between begin and end are 12.57 minutes, which the export is expected to
        // show as 12.6.
        Assert.Equal(12.6, row.GetCell(1).NumericCellValue);
        Assert.Equal(["PM10", "二级", "已处置", "张三", "done"], new[] { 4, 6, 7, 8, 9 }.Select(i => row.GetCell(i).StringCellValue));
    }

    private static EwcRecord Record(string deviceNo, DateTime clientTime, double pm25 = 0) =>
        new() { DeviceNo = deviceNo, ClientTime = clientTime, Pm25 = pm25 };

    private async Task<IRow> Export(string url, string title, string firstHeader)
    {
        // Exports use their own route prefix, not the API base that the other helpers use.
        var response = await Factory.CreateClient().GetAsync("/ics/ewc/records/export/" + url);
        Assert.StartsWith(title + "_", response.Content.Headers.ContentDisposition.FileNameStar);
        var sheet = new XSSFWorkbook(await response.Content.ReadAsStreamAsync()).GetSheetAt(0);
        Assert.Equal((title, firstHeader), (sheet.GetRow(0).GetCell(0).StringCellValue, sheet.GetRow(1).GetCell(0).StringCellValue));
        // Row 0 holds the title and row 1 the headers, so row 2 is the first record.
        return sheet.GetRow(2);
    }
}
