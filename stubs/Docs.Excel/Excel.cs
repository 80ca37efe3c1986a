// Replacement of the Docs.Excel library behind the members that CertificateGenerator calls; not the
// original library, which no package registry serves. It hands the work on to NPOI (HSSF, .xls).
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Docs.Excel
{
    public class ExcelWorkbook
    {
        internal readonly HSSFWorkbook workbook = new HSSFWorkbook();

        public ExcelWorkbook()
        {
            Worksheets = new ExcelWorksheetCollection(this);
        }

        public ExcelWorksheetCollection Worksheets { get; private set; }

        public void WriteXLS(string fileName)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(file);
            }
        }
    }

    public class ExcelWorksheetCollection
    {
        private readonly ExcelWorkbook workbook;
        private readonly List<ExcelWorksheet> sheets = new List<ExcelWorksheet>();

        internal ExcelWorksheetCollection(ExcelWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public ExcelWorksheet this[int index]
        {
            get { return sheets[index]; }
        }

        public void Add(string name)
        {
            sheets.Add(new ExcelWorksheet(workbook.workbook.CreateSheet(name)));
        }
    }

    public class ExcelWorksheet
    {
        internal ExcelWorksheet(ISheet sheet)
        {
            Cells = new ExcelCellCollection(sheet);
        }

        public ExcelCellCollection Cells { get; private set; }
    }

    public class ExcelCellCollection
    {
        private readonly ISheet sheet;

        internal ExcelCellCollection(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public ExcelCell this[int row, int column]
        {
            get
            {
                IRow sheetRow = sheet.GetRow(row) ?? sheet.CreateRow(row);
                return new ExcelCell(sheetRow.GetCell(column) ?? sheetRow.CreateCell(column));
            }
        }
    }

    public class ExcelCell
    {
        private readonly ICell cell;

        internal ExcelCell(ICell cell)
        {
            this.cell = cell;
        }

        /// <summary>Numbers are stored as numbers, anything else as its text.</summary>
        public object Value
        {
            set
            {
                if (value is int || value is double)
                {
                    cell.SetCellValue(System.Convert.ToDouble(value));
                }
                else
                {
                    cell.SetCellValue(value == null ? "" : value.ToString());
                }
            }
        }
    }
}
