using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 关卡表: one row per level (ConfigMgr.GetLevelInfo(level)).
    /// </summary>
    public class LevelInfo : EERowData
    {
        /// <summary>
        /// 关卡
        /// </summary>
        [EEKeyField]
        public int Level;
        /// <summary>
        /// 僵尸数量; 1 marks a boss level
        /// </summary>
        public int Creats;
        /// <summary>
        /// boss关卡的僵尸ID (ZombieInfo)
        /// </summary>
        public int BoseID;
        /// <summary>
        /// 出怪节奏 {count, seconds}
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
