using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// The level table: one row per level (ConfigMgr.GetLevelInfo(level)).
    /// </summary>
    public class LevelInfo : EERowData
    {
        /// <summary>
        /// 关卡
        /// </summary>
        [EEKeyField]
        public int Level;
        /// <summary>
        /// 僵尸数量; 1 表示boss关卡
        /// </summary>
        public int Creats;
        /// <summary>
        /// boss关卡的僵尸ID (ZombieInfo)
        /// </summary>
        public int BoseID;
        /// <summary>
        /// 出怪节奏 {数量, 秒数}
        /// </summary>
        public int[] CreatEnemyByTime;
        /// <summary>
        /// 普通关卡随机出现的僵尸ID (ZombieInfo)
        /// </summary>
        public int[] EnemyType;
        /// <summary>
        /// 血量倍率 (ZombieInfo.BaseHP * LevelHpRatio)
        /// </summary>
        public float LevelHpRatio;
    }
}
