/*
 * Exercises helpers from Common: QR codes are read back with a ZXing reader, emoji and QQ-face
 * markup is checked, and enum attributes are read. Excel export is checked twice, once as an HTTP
 * download and once as an upload whose file is fetched back. The download test runs a handmade
 * request inside a second AppDomain. WebHost, a proxy object, hands the captured headers and body
 * back across that domain. CapturingWorkerRequest keeps what the response writes. Both export
 * tests share the Headers and Rows lists. Parallel runs are switched off for the whole assembly,
 * because these tests share static state such as Session and the server store.
 */
using Common;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using Xunit;
using ZXing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomClient.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// In carries a Description and an EnumDescription, Out only an EnumDescription, and Lost
        /// neither, so each EnumKit lookup meets both a hit and a fallback.
        /// </summary>
        public enum Shelf
        {
            [Description("入库"), EnumDescription("入库", 2, "in")]
            In = 1,
            [EnumDescription("出库", 1, "out")]
            Out = 2,
            Lost = 3
        }

        /// <summary>
        /// Count is a long so that one row can hold a value above int.MaxValue.
        /// </summary>
        public class Row
        {
            public string Name { get; set; }
            public long Count { get; set; }
        }

        /// <summary>
        /// dataIndex names the Row property each column reads. Only the first column sets a width.
        /// </summary>
        private static readonly List<DataExport.ExportColumn> Headers = new List<DataExport.ExportColumn>
        {
            new DataExport.ExportColumn { text = "名称", dataIndex = "Name", width = 100 },
            new DataExport.ExportColumn { text = "数量", dataIndex = "Count" }
        };

        /// <summary>
        /// Five records. With two records per sheet they fill three sheets (2 + 2 + 1). The
        /// 5000000000 count checks that a long survives as a numeric cell.
        /// </summary>
        private static readonly List<Row> Rows = new List<Row>
        {
            new Row { Name = "手机", Count = 3 },
            new Row { Name = "平板", Count = 5000000000 },
            new Row { Name = "电脑", Count = 1 },
            new Row { Name = "耳机", Count = 2 },
            new Row { Name = "音箱", Count = 4 }
        };

        [Fact]
        public void QrCodeGenerateDecodesBackToItsText()
        {
            // The text mixes Chinese and ASCII, so the round trip also checks how the encoding is
            // handled.
            var uri = QrCode.Generate("客服 https://127.0.0.1/a");
            Assert.StartsWith("data:image/png;base64,", uri);
            // The PNG bytes are the base64 part after the data-URI prefix.
            var bytes = Convert.FromBase64String(uri.Substring("data:image/png;base64,".Length));
            using (var bmp = new Bitmap(new MemoryStream(bytes)))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, bmp.RawFormat);
                var reader = new BarcodeReader();
                // The reader is told the text is UTF-8 so that the Chinese part decodes as
                // written.
                reader.Options.CharacterSet = "UTF-8";
                Assert.Equal("客服 https://127.0.0.1/a", reader.Decode(bmp).Text);
            }
        }

        [Fact]
        public void ReplaceUtilsMarksEmojiAndQqFaces()
        {
            // The private-use emoji character and the bracketed [嘿哈] both become anchors. "[ 嘿哈]",
            // which has a space inside the bracket, is left as plain text at the end.
            var emoji = ReplaceUtils.RepaceEmojo("hi \uE415 [嘿哈] [ 嘿哈]");
            Assert.Contains("title=\"笑脸\"", emoji);
            Assert.Contains("class=\"face ssemoji1-9\">嘿哈</a>", emoji);
            Assert.EndsWith("[ 嘿哈]", emoji);
            // A recognised [微笑] becomes an anchor inside a qq_face span, while the unclosed "[撇嘴"
            // stays as written.
            var qq = ReplaceUtils.ReplaceQQFace("[微笑][撇嘴");
            Assert.StartsWith("<span class='qq_face' >", qq);
            Assert.Contains("class=' face qqface0'>微笑</a></span>", qq);
            Assert.EndsWith("[撇嘴", qq);
        }

        [Fact]
        public void EnumKitReadsDescriptionsAndTexts()
        {
            // GetEnumDescription reads the Description attribute and falls back to the member
            // name, so Out answers "Out".
            Assert.Equal("入库", EnumKit.GetEnumDescription(Shelf.In));
            Assert.Equal("Out", EnumKit.GetEnumDescription(Shelf.Out));
            // GetText looks up the EnumDescription text by the numeric value. Lost has no
            // attribute, so value 3 answers an empty string.
            Assert.Equal("出库", EnumKit.GetText(typeof(Shelf), 2));
            Assert.Equal(string.Empty, EnumKit.GetText(typeof(Shelf), 3));
            // Out (order 1) comes before In (order 2), so the second EnumDescription argument sets
            // the order. The third argument is the key that the filtered call matches: "in" keeps
            // only value 1.
            Assert.Equal(new[] { "Out", "In" }, EnumKit.GetDescriptions(typeof(Shelf)).Select(d => d.FieldName));
            Assert.Equal(new[] { 1 }, EnumKit.GetDescriptions(typeof(Shelf), "in").Select(d => d.Value));
        }

        [Fact]
        public void ExportProductListWritesEveryRecordTheCountsAndTheTitleToTheResponse()
        {
            // The web host gets a domain of its own: once a request runs, its settings replace the
            // program's for the whole domain.
            var domain = AppDomain.CreateDomain("web", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The host is created inside the new domain, and Export runs there through the
                // proxy. Only the returned tuple of string and bytes comes back.
                var host = (WebHost)domain.CreateInstanceAndUnwrap(typeof(WebHost).Assembly.FullName, typeof(WebHost).FullName);
                var response = host.Export();
                Assert.Contains("application/vnd.ms-excel", response.Item1);
                // The download file name arrives URL-encoded in the headers.
                Assert.Contains("filename=%e5%ba%93%e5%ad%98.xls", response.Item1);
                // Two records a sheet: five records fill three sheets, each with its title and headers.
                var workbook = new HSSFWorkbook(new MemoryStream(response.Item2));
                var sheet = workbook.GetSheet("Sheet1");
                // The first row of the first sheet holds the two numbers passed to
                // ExportProductList (7 and 2), in cells 1 and 3.
                Assert.Equal(7, sheet.GetRow(0).GetCell(1).NumericCellValue);
                Assert.Equal(2, sheet.GetRow(0).GetCell(3).NumericCellValue);
                Assert.Equal(3, workbook.NumberOfSheets);
                // On each sheet, row 0 holds the numbers, row 1 the title, row 2 the headers, and
                // rows 3 and 4 the records. The third sheet has only row 3, so the null row 4 is
                // dropped.
                var rows = Enumerable.Range(0, 3).Select(workbook.GetSheetAt)
                    .SelectMany(s => new[] { s.GetRow(3), s.GetRow(4) }).Where(r => r != null).ToList();
                Assert.Equal(Rows.Select(r => r.Name), rows.Select(r => r.GetCell(0).StringCellValue));
                // Cells are doubles, so the longs are compared as doubles. 5000000000 is exactly
                // representable as a double.
                Assert.Equal(Rows.Select(r => (double)r.Count), rows.Select(r => r.GetCell(1).NumericCellValue));
                Assert.All(Enumerable.Range(0, 3).Select(workbook.GetSheetAt), s =>
                {
                    Assert.Equal("库存报表", s.GetRow(1).GetCell(0).StringCellValue);
                    Assert.Equal("名称", s.GetRow(2).GetCell(0).StringCellValue);
                });
            }
            finally
            {
                // Unloading in finally discards the web settings even when an assertion fails.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Derives from MarshalByRefObject so that it lives in the web domain and is called through
        /// a proxy.
        /// </summary>
        private class WebHost : MarshalByRefObject
        {
            public Tuple<string, byte[]> Export()
            {
                var worker = new CapturingWorkerRequest();
                var context = new HttpContext(worker);
                // Setting Current lets code that reaches the response through HttpContext.Current
                // write into this worker request.
                HttpContext.Current = context;
                try
                {
                    // Two records per sheet spreads the five rows over three sheets. The 7 and 2
                    // are the numbers checked in the first row.
                    new CustomExcelHelper { RowPerSheet = 2, HeaderText = "库存报表" }.ExportProductList(Rows, Headers, 7, 2, "库存");
                    // The web host flushes the response when the request ends.
                    context.Response.Flush();
                }
                catch (ThreadAbortException)
                {
                    // If the export ends the response, the thread abort this raises is cancelled
                    // here, so Export can still return what was captured.
                    Thread.ResetAbort();
                }
                // Headers is the accumulated text. Body is copied out as an array so it can cross
                // the domain boundary.
                return Tuple.Create(worker.Headers, worker.Body.ToArray());
            }
        }

        [Fact]
        public void ExportForQiNiuUploadsTheSheetAndAnswersItsAddress()
        {
            // Outside a "\bin" folder the export writes under bin/data of the program's folder.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "data"));
            Session.Backend();
            {
                // The answer is the files address followed by 32 lowercase hex digits, the header
                // text and ".xls".
                var url = new CustomExcelHelper { HeaderText = "报表" }.ExportForQiNiu(Rows, Headers);
                Assert.Matches("^http://127.0.0.1:5080/files/[0-9a-f]{32}报表.xls$", url);
                var key = url.Substring("http://127.0.0.1:5080/files/".Length);
                // The stored file's key is the part of the URL after the files prefix. No
                // RowPerSheet is set, so all records sit on one sheet.
                var sheet = new HSSFWorkbook(new MemoryStream(Backend.Server.Store.Files[key])).GetSheetAt(0);
                // On this sheet the title is on row 0 and the records start at row 2, so row 3 is
                // the second record, the 5000000000 one.
                Assert.Equal("报表", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("手机", sheet.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal(5000000000, sheet.GetRow(3).GetCell(1).NumericCellValue);
                var local = Path.GetTempFileName();
                // DownloadFile answers true and writes the stored bytes. For an unknown key it
                // answers false.
                Assert.True(QiNiuProvider.DownloadFile(url, local));
                Assert.Equal(Backend.Server.Store.Files[key], File.ReadAllBytes(local));
                Assert.False(QiNiuProvider.DownloadFile(url + "-none", local));
            }
        }

        /// <summary>
        /// A request of the web host that keeps what the page writes.
        /// </summary>
        private class CapturingWorkerRequest : HttpWorkerRequest
        {
            /// <summary>
            /// Collects every byte the response sends from memory.
            /// </summary>
            public readonly MemoryStream Body = new MemoryStream();
            /// <summary>
            /// Header lines are appended as "name: value\n".
            /// </summary>
            public string Headers = "";

            /// <summary>
            /// A fixed GET of /export over HTTP/1.0 from the local address.
            /// </summary>
            public override string GetUriPath() => "/export";
            public override string GetQueryString() => "";
            public override string GetRawUrl() => "/export";
            public override string GetHttpVerbName() => "GET";
            public override string GetHttpVersion() => "HTTP/1.0";
            public override string GetRemoteAddress() => "127.0.0.1";
            public override int GetRemotePort() => 0;
            public override string GetLocalAddress() => "127.0.0.1";
            public override int GetLocalPort() => 80;
            public override void SendStatus(int statusCode, string statusDescription) { }
            /// <summary>
            /// Known headers arrive by index and are turned into names with
            /// GetKnownResponseHeaderName.
            /// </summary>
            public override void SendKnownResponseHeader(int index, string value) => Headers += GetKnownResponseHeaderName(index) + ": " + value + "\n";
            public override void SendUnknownResponseHeader(string name, string value) => Headers += name + ": " + value + "\n";
            public override void SendResponseFromMemory(byte[] data, int length) => Body.Write(data, 0, length);
            /// <summary>
            /// Output sent from files is dropped, and flushes and the end of the request do
            /// nothing. Only SendResponseFromMemory fills Body.
            /// </summary>
            public override void SendResponseFromFile(string filename, long offset, long length) { }
            public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
            public override void FlushResponse(bool finalFlush) { }
            public override void EndOfRequest() { }
        }
    }
}
