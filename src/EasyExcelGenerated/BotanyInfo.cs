using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// The plant table: one row per plant level (ConfigMgr.GetBotanyInfo(lv)).
    /// </summary>
    public class BotanyInfo : EERowData
    {
        /// <summary>
        /// 植物等级
        /// </summary>
        [EEKeyField]
        public int Lv;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name;
        /// <summary>
        /// 攻击图标 (Resources/BotanySprite/Attack/BotanyIcon/)
        /// </summary>
        public string IconName;
        /// <summary>
        /// 攻击间隔(秒)
        /// </summary>
        public float AnimationSpeed;
        /// <summary>
        /// Bullet speed: the bullet flies 3 / BulletMoveSpeed seconds.
        /// </summary>
        public float BulletMoveSpeed;
        /// <summary>
        /// 基础伤害
        /// </summary>
        public int AttackValue;
        /// <summary>
        /// 加成伤害:比下一级多出的伤害(显示为战力)
        /// </summary>
        public int AttackAddition;
    }
}
