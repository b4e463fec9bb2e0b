/*
 * Checks the colour-calibration report client against a local server that one shared fixture
 * starts on the port of the ColorReportUrl setting. The server holds a single JSON file named
 * after a known serial. One test fetches and parses that report; the other expects
 * ColorReportChecker to mark the known serial valid and an unknown one invalid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using DisplayWidgetCenter.CalibrationReport;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // The report service's stand-in (stubs/fileserver.py, ColorReportUrl in App.config) serving one report file.
    public class ReportServerFixture : IDisposable
    {
        public const string KnownSerial = "M1LMQS000001";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "colorreport-" + Guid.NewGuid());
        private readonly Process server;

        public ReportServerFixture()
        {
            Directory.CreateDirectory(folder);
            // A JSON array with one report, so parsing must yield exactly one item, whose fields
            // the first test checks.
            File.WriteAllText(Path.Combine(folder, KnownSerial + ".json"),
                "[{\"modelName\":\"PG27AQDM\",\"serialNumber\":\"" + KnownSerial + "\",\"calibrationDate\":\"2025-03-06\","
                + "\"colorSpace\":\"sRGB\",\"deltaEAverage\":0.82,\"deltaEMax\":1.9,\"gamma\":2.2,\"colorTemperature\":6500}]");
            server = TestSetup.FileServer(new Uri(ConfigurationManager.AppSettings["ColorReportUrl"]).Port, folder);
        }

        public void Dispose()
        {
            // Kill, then wait, so the server has exited before its folder is deleted.
            server.Kill();
            server.WaitForExit();
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// IClassFixture has xUnit build one ReportServerFixture for all tests here and dispose it
    /// after the last.
    /// </summary>
    public class ColorReportTests : IClassFixture<ReportServerFixture>
    {
        [Fact]
        public void FetchesAndParsesReportOfKnownSerial()
        {
            // .Result blocks on the async call; the list holds only the serial the fixture serves.
            var response = FactoryReportHelper.GetReportResponse(new List<string>() { ReportServerFixture.KnownSerial }).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);

            var report = FactoryReportHelper.ParsingReportFromResponse(response).Result.Single();
            Assert.Equal("PG27AQDM", report.ModelName);
            Assert.Equal(ReportServerFixture.KnownSerial, report.SerialNumber);
            Assert.Equal(0.82, report.DeltaEAverage);
            Assert.Equal(6500, report.ColorTemperature);
        }

        [Theory]
        [InlineData(ReportServerFixture.KnownSerial, true)]
        [InlineData("UNKNOWN00000", false)]
        public void CheckerTellsSerialsWithReportApart(string serial, bool expected)
        {
            var checker = new ColorReportChecker();

            // Wait blocks until the check ends, since isDataValid is read straight after; the
            // unknown serial has no file on the server.
            checker.CheckIfColorReportDataValid(serial).Wait();

            Assert.Equal(expected, checker.isDataValid);
        }
    }
}
