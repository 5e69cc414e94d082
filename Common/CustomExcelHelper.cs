/*
 * Builds .xls workbooks with NPOI from a list of objects. Each column's value is read by
 * reflection from the property named in an ExportColumn. The file is then either streamed to the
 * current ASP.NET response or saved under a data folder and passed to QiNiuProvider. Both public
 * generic methods follow the same steps: look up properties, create six shared cell styles through
 * GetCellStyle, write header and data rows with a new sheet every RowPerSheet records, size the
 * columns, then call the matching private output method. RowPerSheet and HeaderText are instance
 * state read during an export, so set them before calling.
 */
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

namespace Common
{
    public class CustomExcelHelper
    {
        /// <summary>
        /// Each value picks a number format, font and alignment in GetCellStyle.
        /// </summary>
        public enum ExcelStyle
        {
            Header, //头部样式
            Title, //标题样式
            Url, //超链接样式
            Date, //日期
            Number, //整数
            Decimal, //保留2位小数
            Percentage, //百分数
            ScientificNotation, //科学记数
            Default //常规（字符串）
        }
        /// <summary>
        /// Counts data records per sheet only; the title, header and counts rows come on top of
        /// this.
        /// </summary>
        private int _rowPerSheet = 2000;//一个sheet中默认包含两千条记录
        private const int MaxRowPerSheet = 65535;
        /// <summary>
        /// 每一个sheet中最大行数，最大值65535条
        /// </summary>
        public int RowPerSheet
        {
            get
            {
                return _rowPerSheet;
            }
            set
            {
                // Negative values and values above 65535 become 65535. Zero is stored as is, and
                // both export loops then take r % 0, which throws DivideByZeroException.
                if (value < 0 || value > MaxRowPerSheet)
                {
                    _rowPerSheet = MaxRowPerSheet;
                }
                else
                {
                    _rowPerSheet = value;
                }
            }
        }
        /// <summary>
        /// Sheet头部标题
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// 根据指定model列表导出excel。不支持多级权限，id代表ToString()方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="records"></param>
        /// <param name="headers"></param>
        public void ExportProductList<T>(System.Collections.Generic.IList<T> records, System.Collections.Generic.IList<DataExport.ExportColumn> headers, int inNum, int outNum, string fileName = null)
        {
            #region 参数检查

            // Writes "Sheet1", with the stock-in and stock-out counts in row 0, and a new sheet
            // every RowPerSheet records, then streams the workbook to the current response.
            // Records must be non-null and headers non-empty; an empty record list is allowed.
            if (records == null)
            {
                throw new ArgumentNullException("records");
            }
            if (headers == null || headers.Count == 0)
            {
                throw new ArgumentNullException("headers");
            }

            #endregion
            // One PropertyInfo per header, in header order, looked up once for the whole export.
            // The name match is case-sensitive, and a dataIndex naming no public property of T
            // gives null, so that column gets no cells in any data row.
            System.Reflection.PropertyInfo[] pfs = new System.Reflection.PropertyInfo[headers.Count];
            for (int i = 0; i < headers.Count; i++)
            {
                pfs[i] = typeof(T).GetProperty(headers[i].dataIndex);
            }
            // Styles are made once and shared by every cell, because GetCellStyle adds a new style
            // and new fonts to the workbook on each call.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = null;
            ICellStyle headStyle = GetCellStyle(workbook, ExcelStyle.Header);
            ICellStyle title = GetCellStyle(workbook, ExcelStyle.Title);
            ICellStyle defaultStyle = GetCellStyle(workbook, ExcelStyle.Default);
            ICellStyle dateStyle = GetCellStyle(workbook, ExcelStyle.Date);
            ICellStyle numberStyle = GetCellStyle(workbook, ExcelStyle.Number);
            ICellStyle decimalStyle = GetCellStyle(workbook, ExcelStyle.Decimal);

            // Row 0 holds the counts, row 1 holds HeaderText or stays blank, headers go in row 2,
            // and record r goes in row r % RowPerSheet + 3. For example, record 5 lands in row 8.
            sheet = workbook.CreateSheet("Sheet1");

            // Only Sheet1 gets this counts row; later sheets leave row 0 empty. With no records,
            // Sheet1 holds just this row and no column header row, since headers are written
            // inside the record loop.
            IRow row0 = sheet.CreateRow(0);
            row0.CreateCell(0).SetCellValue("入库设备数量：");
            row0.GetCell(0).CellStyle = title;
            row0.CreateCell(1).SetCellValue(inNum);
            row0.GetCell(1).CellStyle = title;
            row0.CreateCell(2).SetCellValue("出库设备数量：");
            row0.GetCell(2).CellStyle = title;
            row0.CreateCell(3).SetCellValue(outNum);
            row0.GetCell(3).CellStyle = title;

            #region 填充数据
            int headerRow = 2;
            for (int r = 0; r < records.Count; r++)
            {
                IRow row = null;
                if (r % RowPerSheet == 0)//表头
                {
                    // Sheet1 already exists, so only later blocks create a sheet, named by block
                    // number. For example, with RowPerSheet 2000, record 4000 opens "Sheet3".
                    if (r > 0)
                        sheet = workbook.CreateSheet("Sheet" + (r / RowPerSheet + 1));
                    if (!String.IsNullOrEmpty(HeaderText))
                    {
                        // With HeaderText set, the title goes in row 1 and is merged across all
                        // header columns.
                        IRow firstRow = sheet.CreateRow(1);//sheet名称（报表标题行）
                        // The taller row makes room for the 20-point bold font of the Header
                        // style.
                        firstRow.HeightInPoints = 25;
                        firstRow.CreateCell(0).SetCellValue(HeaderText);//创建一个单元格
                        firstRow.GetCell(0).CellStyle = headStyle;//设置单元格样式
                                                                  //Cell合并
                        sheet.AddMergedRegion(new CellRangeAddress(1, 1, 0, headers.Count - 1));//合并指定的单元格
                    }
                    // Column captions are repeated on every sheet.
                    row = sheet.CreateRow(headerRow);//字段名称表头
                    for (int i = 0; i < headers.Count; i++)
                    {
                        row.CreateCell(i).SetCellValue(headers[i].text);
                        row.GetCell(i).CellStyle = title;
                    }
                }
                if (sheet != null)
                {
                    row = sheet.CreateRow(r % RowPerSheet + headerRow + 1);//填充一行数据
                }

                for (int fieldIndex = 0; fieldIndex < pfs.Length; fieldIndex++)
                {
                    if (pfs[fieldIndex] != null)
                    {
                        // Any exception thrown by the property getter propagates out of the
                        // export.
                        object value = pfs[fieldIndex].GetValue(records[r], null);
                        // A null value gets no cell at all, so that cell also has no border or
                        // style.
                        if (value != null)
                        {
                            string strValue = value.ToString();
                            if (row != null)
                            {
                                ICell cell = row.CreateCell(fieldIndex);
                                // The switch keys on the runtime type's full name. A Nullable<int>
                                // holding a value boxes as Int32 and lands in the integer case;
                                // unlisted types such as Single, enums or Guid become empty text
                                // cells.
                                string cellTypeName = value.GetType().FullName;
                                #region 格式判断
                                switch (cellTypeName)
                                {
                                    case "System.String"://字符串类型

                                        cell.SetCellValue(strValue);
                                        cell.CellStyle = defaultStyle;
                                        break;
                                    case "System.DateTime"://日期类型
                                        DateTime dateV;
                                        // The value round-trips through its own ToString. The cell
                                        // receives text in yyyy-MM-dd form, not a numeric date. If
                                        // parsing fails, dateV is DateTime.MinValue.
                                        DateTime.TryParse(strValue, out dateV);
                                        cell.SetCellValue(dateV.ToString("yyyy-MM-dd"));//日期

                                        cell.CellStyle = dateStyle;//格式化显示
                                        break;
                                    case "System.Boolean"://布尔型
                                        bool boolV = false;
                                        // Boolean.ToString gives "True" or "False", which TryParse
                                        // reads back.
                                        bool.TryParse(strValue, out boolV);
                                        cell.SetCellValue(boolV);//布尔型

                                        cell.CellStyle = defaultStyle;
                                        break;
                                    case "System.Int16":
                                    case "System.Int32":
                                    case "System.Int64":
                                    case "System.Byte":
                                        // The long goes to NPOI's double overload, so Int64 values
                                        // beyond 2^53 lose precision.
                                        long intV = 0;
                                        Int64.TryParse(strValue, out intV);
                                        cell.SetCellValue(intV);

                                        cell.CellStyle = numberStyle;
                                        break;
                                    case "System.Decimal":
                                    case "System.Double":
                                        // Decimal passes through its string into a double. For
                                        // example, 1234.5m is stored as 1234.5 and shown as
                                        // 1,234.50 by the Decimal style.
                                        double doubV = 0;
                                        double.TryParse(strValue, out doubV);
                                        cell.SetCellValue(doubV);//数值型

                                        cell.CellStyle = decimalStyle;//保留2位小数
                                        break;
                                    // Reached when records carry DBNull.Value, as from database
                                    // rows.
                                    case "System.DBNull"://空值处理
                                        cell.SetCellValue("");
                                        cell.CellStyle = defaultStyle;
                                        break;
                                    default:
                                        //无法识别的数据类型
                                        cell.SetCellValue("");
                                        cell.CellStyle = defaultStyle;
                                        break;
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            #endregion
            //列宽自适应
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                sheet = workbook.GetSheetAt(i);
                for (int j = 0; j < headers.Count; j++)
                {
                    // Width is multiplied by 40 in NPOI's 1/256-character units. For example,
                    // width 100 gives 4000 units, about 15.6 characters. A width of 0 or less
                    // falls back to auto-sizing.
                    if (headers[j].width > 0)
                    {
                        sheet.SetColumnWidth(j, headers[j].width * 40);
                    }
                    else
                    {
                        // Auto-sizing measures the cells already on that sheet; on Sheet1 this
                        // includes the counts row in columns 0–3.
                        sheet.AutoSizeColumn(j);
                    }
                }
            }
            // Export ends the HTTP response, so this is the method's last step.
            this.Export(workbook, fileName);
        }

        /// <summary>
        /// 直接把文件刘输出给客户端
        /// </summary>
        /// <param name="workbook"></param>
        private void Export(IWorkbook workbook, string fileName)
        {
            // The caller's name wins; otherwise HeaderText names the download. The ".xls"
            // extension is added below.
            if (fileName == null)
                fileName = HeaderText;
            using (MemoryStream ms = new MemoryStream())
            {
                // The whole workbook is serialised into memory first, so the response gets one
                // complete byte array.
                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                // HttpContext.Current is only set on an ASP.NET request thread, so this method
                // must run inside a request.
                HttpContext curContext = HttpContext.Current;
                curContext.Response.ContentType = "application/vnd.ms-excel";
                curContext.Response.ContentEncoding = Encoding.UTF8;
                curContext.Response.Charset = "";

                // URL-encoding in UTF-8 keeps non-ASCII file names, such as Chinese titles, intact
                // in the header.
                curContext.Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName, Encoding.UTF8) + ".xls");
                curContext.Response.BinaryWrite(ms.ToArray());
                // Response.End ends the request by throwing ThreadAbortException, so code after
                // the export call in the same request does not run.
                curContext.Response.End();
            }
        }

        /// <summary>
        /// Unlike ExportProductList, there is no counts row. A new sheet starts every RowPerSheet
        /// records. Returns the result of uploading the saved file.
        /// </summary>
        public string ExportForQiNiu<T>(IList<T> records, IList<DataExport.ExportColumn> headers, string fileName = null)
        {
            #region 参数检查

            // Same argument rules as ExportProductList.
            if (records == null)
            {
                throw new ArgumentNullException("records");
            }
            if (headers == null || headers.Count == 0)
            {
                throw new ArgumentNullException("headers");
            }

            #endregion
            System.Reflection.PropertyInfo[] pfs = new System.Reflection.PropertyInfo[headers.Count];
            for (int i = 0; i < headers.Count; i++)
            {
                pfs[i] = typeof(T).GetProperty(headers[i].dataIndex);
            }
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = null;
            ICellStyle headStyle = GetCellStyle(workbook, ExcelStyle.Header);
            ICellStyle title = GetCellStyle(workbook, ExcelStyle.Title);
            ICellStyle defaultStyle = GetCellStyle(workbook, ExcelStyle.Default);
            ICellStyle dateStyle = GetCellStyle(workbook, ExcelStyle.Date);
            ICellStyle numberStyle = GetCellStyle(workbook, ExcelStyle.Number);
            ICellStyle decimalStyle = GetCellStyle(workbook, ExcelStyle.Decimal);
            #region 填充数据
            // headerRow is 0 without HeaderText (data at r % RowPerSheet + 1) and 1 with it (data
            // at r % RowPerSheet + 2). For example, with RowPerSheet 2000 and HeaderText set,
            // record 2001 goes to Sheet2, row 3.
            int headerRow = 0;
            for (int r = 0; r < records.Count; r++)
            {
                IRow row = null;
                if (r % RowPerSheet == 0)//表头
                {
                    // Every block, the first included, creates its sheet here, so with no records
                    // the workbook has no sheets. For example, record 0 opens "Sheet1".
                    int sheetIndex = r/RowPerSheet+1;
                    sheet = workbook.CreateSheet("Sheet" + sheetIndex);
                    if (!String.IsNullOrEmpty(HeaderText))
                    {
                        // HeaderText does not change during the loop, so once set to 1 this offset
                        // holds for all later sheets.
                        headerRow = 1;
                        IRow firstRow = sheet.CreateRow(0);//sheet名称（报表标题行）
                        firstRow.HeightInPoints = 25;
                        firstRow.CreateCell(0).SetCellValue(HeaderText);//创建一个单元格
                        firstRow.GetCell(0).CellStyle = headStyle;//设置单元格样式
                                                                  //Cell合并
                        sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, headers.Count - 1));//合并指定的单元格
                    }
                    row = sheet.CreateRow(headerRow);//字段名称表头
                    for (int i = 0; i < headers.Count; i++)
                    {
                        row.CreateCell(i).SetCellValue(headers[i].text);
                        row.GetCell(i).CellStyle = title;
                    }
                }
                if (sheet != null)
                {
                    row = sheet.CreateRow(r % RowPerSheet + headerRow + 1);//填充一行数据
                }

                // Values are converted to cells exactly as in ExportProductList.
                for (int fieldIndex = 0; fieldIndex < pfs.Length; fieldIndex++)
                {
                    if (pfs[fieldIndex] != null)
                    {
                        object value = pfs[fieldIndex].GetValue(records[r], null);
                        if (value != null)
                        {
                            string strValue = value.ToString();
                            if (row != null)
                            {
                                ICell cell = row.CreateCell(fieldIndex);
                                string cellTypeName = value.GetType().FullName;
                                #region 格式判断
                                switch (cellTypeName)
                                {
                                    case "System.String"://字符串类型

                                        cell.SetCellValue(strValue);
                                        cell.CellStyle = defaultStyle;
                                        break;
                                    case "System.DateTime"://日期类型
                                        DateTime dateV;
                                        DateTime.TryParse(strValue, out dateV);
                                        cell.SetCellValue(dateV.ToString("yyyy-MM-dd"));//日期

                                        cell.CellStyle = dateStyle;//格式化显示
                                        break;
                                    case "System.Boolean"://布尔型
                                        bool boolV = false;
                                        bool.TryParse(strValue, out boolV);
                                        cell.SetCellValue(boolV);//布尔型

                                        cell.CellStyle = defaultStyle;
                                        break;
                                    case "System.Int16":
                                    case "System.Int32":
                                    case "System.Int64":
                                    case "System.Byte":
                                        long intV = 0;
                                        Int64.TryParse(strValue, out intV);
                                        cell.SetCellValue(intV);

                                        cell.CellStyle = numberStyle;
                                        break;
                                    case "System.Decimal":
                                    case "System.Double":
                                        double doubV = 0;
                                        double.TryParse(strValue, out doubV);
                                        cell.SetCellValue(doubV);//数值型

                                        cell.CellStyle = decimalStyle;//保留2位小数
                                        break;
                                    case "System.DBNull"://空值处理
                                        cell.SetCellValue("");
                                        cell.CellStyle = defaultStyle;
                                        break;
                                    default:
                                        //无法识别的数据类型
                                        cell.SetCellValue("");
                                        cell.CellStyle = defaultStyle;
                                        break;
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            #endregion
            //列宽自适应
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                sheet = workbook.GetSheetAt(i);
                for (int j = 0; j < headers.Count; j++)
                {
                    if (headers[j].width > 0)
                    {
                        sheet.SetColumnWidth(j, headers[j].width * 40);
                    }
                    else
                    {
                        sheet.AutoSizeColumn(j);
                    }
                }
            }
            // Hands the finished workbook to the private overload, which saves and uploads it.
            return this.ExportForQiNiu(workbook, fileName);
        }

        /// <summary>
        /// 导出文件上传到七牛
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="fileName"></param>
        private string ExportForQiNiu(IWorkbook workbook, string fileName)
        {
            if (fileName == null)
                fileName = HeaderText;
            // Guid.ToString without hyphens leaves 32 hex digits as a prefix, e.g. 32 digits +
            // "report" + ".xls". This keeps repeated file names from colliding under
            // FileMode.CreateNew, which throws IOException if the file exists.
            var name =  Guid.NewGuid().ToString().Replace("-", "")+fileName+".xls";
            // The data folder must already exist; FileStream does not create directories.
            var path = GetBinPath() + "/data/" + name;
            using (MemoryStream ms = new MemoryStream())
            {
                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                //创建文件
                FileStream fs = new FileStream(path, FileMode.CreateNew);
                // MemoryStream.WriteTo copies the whole buffer, whatever its Position.
                ms.WriteTo(fs);
                // The file is closed before the upload, so QiNiuProvider reads a complete file
                // from the path.
                fs.Dispose();
                ms.Dispose();
                //上传七牛
                return QiNiuProvider.UploadFile(path, name);
            }
        }

        /// <summary>
        /// Chooses the base folder for saved exports. A base directory containing \bin, such as
        /// C:\app\bin\Debug\, is returned unchanged. So is one equal to the working directory plus
        /// a backslash. Otherwise bin is appended, e.g. C:\site\ becomes C:\site\bin.
        /// </summary>
        private string GetBinPath()
        {
            var basePath = AppDomain.CurrentDomain.BaseDirectory;
            if (basePath.Contains("\\bin"))
            {
                return basePath;
            }
            else
            {
                if (basePath == (Environment.CurrentDirectory + @"\"))
                {
                    return basePath;
                }
                else
                {
                    return System.IO.Path.Combine(basePath, "bin");
                }
            }
        }

        /// <summary>
        /// 根据类型获取样式
        /// </summary>
        /// <param name="wb"></param>
        /// <param name="sty"></param>
        /// <returns></returns>
        private static ICellStyle GetCellStyle(IWorkbook wb, ExcelStyle sty)
        {
            // Each call adds a new style and two or three new fonts to the workbook, so callers
            // should reuse the result.
            ICellStyle style = wb.CreateCellStyle();
            //设置单元格边框
            IFont font = wb.CreateFont();
            font.FontName = "微软雅黑";
            font.FontHeightInPoints = 11;
            // FontHeight is in twentieths of a point and overrides the previous line: 200 gives a
            // 10-point font.
            font.FontHeight = 200;
            //超级链接样式
            IFont urlFont = wb.CreateFont();
            urlFont.Color = HSSFColor.Blue.Index;
            urlFont.IsItalic = true;
            urlFont.FontName = "微软雅黑";

            style.BorderBottom = BorderStyle.Thin;//下边框
            style.BorderLeft = BorderStyle.Thin;//左边框
            style.BorderRight = BorderStyle.Thin;//右边框
            style.BorderTop = BorderStyle.Thin;//上边框
            // Only the bottom and top border colors are set here.
            style.BottomBorderColor = HSSFColor.Black.Index;//单元格边框颜色
            style.TopBorderColor = HSSFColor.Black.Index;

            style.Alignment = HorizontalAlignment.Left;//左右方向上的对齐方式
            style.VerticalAlignment = VerticalAlignment.Center;//上下方向上的对齐方式

            style.WrapText = true;//单元格内容自动换行
            style.Indention = 0;
            switch (sty)
            {
                case ExcelStyle.Header://标题样式
                    style.Alignment = HorizontalAlignment.Center;
                    IFont headFont = wb.CreateFont();
                    headFont.FontHeightInPoints = 20;
                    // The Header and Title fonts set no font name, unlike the shared font.
                    headFont.Boldweight = (short)FontBoldWeight.Bold;
                    style.SetFont(headFont);
                    break;
                case ExcelStyle.Title://标题样式
                    style.Alignment = HorizontalAlignment.Center;
                    IFont titleFont = wb.CreateFont();
                    titleFont.FontHeightInPoints = 11;
                    titleFont.Boldweight = (short)FontBoldWeight.Bold;
                    style.SetFont(titleFont);
                    break;
                case ExcelStyle.Date://日期格式
                    IDataFormat format = wb.CreateDataFormat();
                    // A custom format string is registered through CreateDataFormat, not taken
                    // from the built-in list.
                    style.DataFormat = format.GetFormat("yyyy/MM/dd HH:mm");
                    style.SetFont(font);
                    break;
                case ExcelStyle.Number://整数
                    style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0");
                    style.SetFont(font);
                    break;
                case ExcelStyle.Decimal://保留2位小数
                    IDataFormat dataformat = wb.CreateDataFormat();
                    // Thousands separators and two decimals: 1234.5 shows as 1,234.50.
                    style.DataFormat = dataformat.GetFormat("#,##0.00");
                    style.Alignment = HorizontalAlignment.Right;
                    style.SetFont(font);
                    break;
                case ExcelStyle.Url://超链接
                    urlFont.Underline = FontUnderlineType.Single;//下划线
                    style.SetFont(urlFont);
                    break;
                case ExcelStyle.Percentage://百分数
                    // 0.125 shows as 12.50%.
                    style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00%");
                    style.SetFont(font);
                    break;
                case ExcelStyle.ScientificNotation://科学记数
                    // 12345 shows as 1.23E+04.
                    style.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00E+00");
                    style.SetFont(font);
                    break;
                default://常规样式(字符串)
                    // 10-point font, as FontHeight 200 again overrides the point size; no font
                    // name is set.
                    IFont defaultFont = wb.CreateFont();
                    defaultFont.FontHeightInPoints = 11;
                    defaultFont.FontHeight = 200;
                    style.SetFont(defaultFont);
                    break;
            }
            return style;
        }
    }
}
