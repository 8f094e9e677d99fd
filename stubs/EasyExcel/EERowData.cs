// Stand-in for EasyExcel: EERowData, the base class of the generated row classes.
namespace EasyExcel
{
    /// <summary>
    /// One row of a table; derived classes (namespace EasyExcelGenerated) declare a public field per column.
    /// </summary>
    public abstract class EERowData
    {
    }
}
