using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 僵尸表: 按ID的普通僵尸和boss。
    /// </summary>
    public class ZombieInfo : EERowData
    {
        [EEKeyField]
        public int ID;
        /// <summary>
        /// 基础血量
        /// </summary>
        public float BaseHP;
        public float MoveSpeed;
        /// <summary>
        /// Spine动画前缀 (+ "walk" / "attack" / "die")
        /// </summary>
        public string SpineName;
    }
}
