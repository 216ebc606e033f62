/*
 * Builds Excel downloads of environment readings and alert records. Each action loads a report
 * list from its app service and defines the sheet as a localized title plus ordered columns with
 * widths. It passes these, the row count and a cell callback to GetExportDataAsync. The callback
 * maps a row index and a column index to one cell value, and the column indexes must match the
 * order of the column list. The returned bytes are sent as a file named after the title and the
 * current time.
 */
using NPOI.SS.UserModel;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Linq;
using System.IO;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Volo.Abp;
using static Zalvotia.Abp.ExcelTool.Exports.ExcelHelper;
using Zalvotia.Abp.ExcelTool.Exports;
using Zalvotia.Ics.Ewc.Records;
using Zalvotia.Ics.Ewc.Records.Dtos;
namespace Zalvotia.Ics.Ewc.Ewc.Records
{
    [RemoteService]
    [Route("ics/ewc/records/export")]
    public class ExportExcelController : EwcController
    {
        private readonly IEwcRecordAppService _ewcRecordAppService;

        private readonly IEwcRecordAlertAppService _ewcRecordAlertAppService;

        /// <summary>
        /// Eight compass labels in clockwise order from north: north, northeast, east, southeast,
        /// south, southwest, west, northwest. A record's WindDirection is used directly as the
        /// index, so it must lie in 0 to 7.
        /// </summary>
        private string[] windDirection = new[]
        {
            "北",
            "东北",
            "东",
            "东南",
            "南",
            "西南",
            "西",
            "西北"
        };

        public ExportExcelController(
        IEwcRecordAppService ewcRecordAppService,
        IEwcRecordAlertAppService ewcRecordAlertAppService
            )
        {
            _ewcRecordAppService = ewcRecordAppService;

            _ewcRecordAlertAppService = ewcRecordAlertAppService;
        }

        /// <summary>
        /// 导出历史数据Excel
        /// </summary>
        [HttpGet("record-excel")]
        public async Task<IActionResult> GetRecordExcelAsync(EwcRecordReportRequestDto input)
        {
            var list = await _ewcRecordAppService.GetReportListAsync(input);
            var fileName = "\\Ewc\\Records\\EwcRecord.xlsx";
            fileName = AppDomain.CurrentDomain.BaseDirectory + fileName;
            Logger.LogInformation("fileName={0}", fileName);
            // The same localized title is used as the sheet title and as the prefix of the
            // download name.
            var title = L["Menu:Record"];
            var exportData = await GetExportDataAsync(title,
            new List<Column>
            {
                new Column{Title=L["EwcRecordClientTime"],Width=10},
                new Column{Title=L["EwcRecordDeviceNo"],Width=10},
                new Column{Title=L["EwcClientName"],Width=10},
                new Column{Title=L["EwcRecordPm25"],Width=6},
                new Column{Title=L["EwcRecordPm10"],Width=6},
                new Column{Title=L["EwcRecordNoise"],Width=6},
                new Column{Title=L["EwcRecordTemperature"],Width=6},
                new Column{Title=L["EwcRecordHumidity"],Width=6},
                new Column{Title=L["EwcRecordWindLevel"],Width=6},
                new Column{Title=L["EwcRecordWindSpeed"],Width=6},
                new Column{Title=L["EwcRecordWindDirection"],Width=6},
            },
            list.Count(),
            (iRow, iCol) =>
            {
                // Called once per cell. iRow indexes the fetched list, and iCol follows the eleven
                // columns declared above.
                var item = list[iRow];
                switch (iCol)
                {
                    // The timestamp is written as text rather than as an Excel date.
                    case 0: return item.ClientTime.ToString("yyyy-MM-dd HH:mm:ss");
                    case 1: return item.DeviceNo;
                    case 2: return item.ClientName;
                    case 3: return item.Pm25;
                    case 4: return item.Pm10;
                    case 5: return item.Noise;
                    case 6: return item.Temperature;
                    case 7: return item.Humidity;
                    case 8: return item.WindLevel;
                    case 9: return item.WindSpeed;
                    // Turns the numeric direction into its label, so for example 2 becomes east.
                    case 10: return windDirection[item.WindDirection];
                }
                // A column index with no matching case gets an empty (null) cell.
                return null;
            });
            // The download name is the title, an underscore and a timestamp to the second, such as
            // "<title>_yyyyMMddHHmmss.xlsx".
            return File(exportData, "application/vnd.ms-excel", $"{title}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xlsx");
        }

        /// <summary>
        /// 导出报警数据Excel
        /// </summary>
        [HttpGet("alert-record-excel")]
        public async Task<IActionResult> GetAlertRecordExcelAsync(EwcRecordAlertRequestDto input)
        {
            // Alert records use a separate app service, but they follow the same export flow as
            // the history export above.
            var list = await _ewcRecordAlertAppService.GetReportListAsync(input);
            var title = L["EwcRecordAlert"];
            var exportData = await GetExportDataAsync(title,
            new List<Column>
            {
                new Column{Title=L["EwcRecordAlertBeginTime"],Width=10},
                new Column{Title=L["EwcRecordAlertAlertSecond"],Width=10},
                new Column{Title=L["EwcRecordAlertDeviceNo"],Width=10},
                new Column{Title=L["EwcClientName"],Width=10},
                new Column{Title="报警类型",Width=10},
                new Column{Title="最大值",Width=10},
                new Column{Title="最大报警等级",Width=10},
                new Column{Title="处置状态",Width=10},
                new Column{Title="处置人",Width=10},
                new Column{Title="处置结果",Width=10},
            },
            list.Count(),
            (iRow, iCol) =>
            {
                var item = list[iRow];
                switch (iCol)
                {
                    case 0: return item.BeginTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // This is the alert duration in minutes, kept to one decimal. For 125 seconds
                    // it is 2.0833 minutes, times 10 is 20.833, and Convert.ToInt32 rounds that to
                    // 21, giving 2.1. Convert.ToInt32 rounds to the nearest integer rather than
                    // truncating.
                    case 1: return Convert.ToInt32((item.EndTime - item.BeginTime).TotalMinutes * 10) / 10.0;
                    case 2: return item.DeviceNo;
                    case 3: return item.ClientName;
                    // The localization key is built from the enum's integer value. A NodeType
                    // whose value is 2 looks up "EwcNodeTypeEnum_2".
                    case 4: return L["EwcNodeTypeEnum_" + Convert.ToInt32(item.NodeType)];
                    case 5: return item.MaxAlertValue;
                    // The level is appended as it is, so each possible level needs its own
                    // localized key.
                    case 6: return L["EwcRecordAlertMaxAlertLevel_" + item.MaxAlertLevel];
                    // The bool becomes 0 or 1, so the key always ends in _0 or _1.
                    case 7: return L["EwcRecordAlertIsClosed_" + Convert.ToInt32(item.IsClosed)];
                    case 8: return item.CloserName;
                    case 9: return item.ClosedContent;
                }
                return null;
            });
            return File(exportData, "application/vnd.ms-excel", $"{title}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.xlsx");
        }

    }
}
