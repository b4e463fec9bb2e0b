using DisplayWidgetCenter.CalibrationReport;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Tells whether a monitor has a factory colour report on the report service.
    /// </summary>
    public class ColorReportChecker
    {
        #region Fields
        /// <summary>
        /// Reset to false at the start of each check.
        /// </summary>
        public bool isDataValid = false;
        #endregion

        #region Methods
        // A report is looked up by the monitor's serial number: a monitor without a name or serial has none.
        public bool IsSupportColorReport(string upperName, string serial)
        {
            // The name only has to be non-empty, but the serial needs at least one non-whitespace
            // character.
            return !string.IsNullOrEmpty(upperName) && !string.IsNullOrWhiteSpace(serial);
        }

        // Sets isDataValid: the service answered 200 with at least one report for the serial.
        public async Task CheckIfColorReportDataValid(string serial)
        {
            // Reset first, so a failed or non-200 lookup reports false rather than an earlier
            // result.
            isDataValid = false;

            try
            {
                using HttpResponseMessage response = await FactoryReportHelper.GetReportResponse(new List<string>() { serial });

                // 404 (no report) and every other non-200 status leave false.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var reportDatas = await FactoryReportHelper.ParsingReportFromResponse(response);
                    isDataValid = reportDatas != null && reportDatas.Any();
                }
            }
            catch (Exception ex)
            {
                // Network and JSON errors end here, with isDataValid still false.
                Trace.WriteLine("[DisplayWidgetCenter::CheckIfColorReportDataValid] " + ex.Message);
            }
        }
        #endregion
    }
}
