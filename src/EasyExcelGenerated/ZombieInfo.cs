using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 僵尸表: normal zombies and bosses by ID.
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
