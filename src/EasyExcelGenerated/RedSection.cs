using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 红包卷区间表: 持有的红包卷在 Section [下限, 上限) 内时, 奖励取 [Min, Max)。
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
