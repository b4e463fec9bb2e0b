using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace DisplayWidgetCenter.CalibrationReport
{
    /// <summary>
    /// Client of the factory calibration-report service: GET &lt;ColorReportUrl&gt;&lt;serials, comma separated&gt;.json
    /// answers a JSON array of the reports of those serials, 404 when the service has none.
    /// </summary>
    public static class FactoryReportHelper
    {
        #region Fields
        private static string reportUrl = @"https://colorreport.example/report/";
        /// <summary>
        /// One client is shared by every request rather than created per call.
        /// </summary>
        private static HttpClient httpClient = new HttpClient();
        #endregion

        #region Methods
        public static async Task<HttpResponseMessage> GetReportResponse(List<string> serials)
        {
            // A non-empty ColorReportUrl overrides the default; it must end with a separator,
            // because the serials are appended directly.
            string url = ConfigurationManager.AppSettings["ColorReportUrl"];
            if (string.IsNullOrEmpty(url))
            {
                url = reportUrl;
            }

            // Serials "S1" and "S2" give "<base>S1%2CS2.json", since the comma is escaped.
            url = url + Uri.EscapeDataString(string.Join(",", serials)) + ".json";
            Trace.WriteLine("[DisplayWidgetCenter::GetReportResponse] " + url);

            // A non-success status is returned, not thrown; callers check StatusCode.
            return await httpClient.GetAsync(url);
        }

        public static async Task<IEnumerable<CalibrationReport>> ParsingReportFromResponse(HttpResponseMessage response)
        {
            string json = await response.Content.ReadAsStringAsync();
            var options = new JsonSerializerOptions() { PropertyNameCaseInsensitive = true };

            // A JSON "null" body gives null, and malformed JSON throws.
            return JsonSerializer.Deserialize<List<CalibrationReport>>(json, options);
        }
        #endregion
    }
}
