using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 红包卷区间表: a reward of [Min, Max) for a balance inside Section [low, high).
    /// </summary>
    public class RedSection : EERowData
    {
        [EEKeyField]
        public int ID;
        public int[] Section;
        public int Min;
        public int Max;
    }
}
