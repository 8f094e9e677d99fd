/*
 * Starts the shared utility modules in one fixed order at game start. GameClock is initialised
 * first, then the input, ad, online-time, log, red-dot and lifecycle listeners, and server-time
 * reckoning runs last.
 */
using UnityEngine;
using Tool.Utils;
namespace Tool.Utils
{
    public class UtilsInit
    {
        /// <summary>
        /// 自动运行的公共的工具。在游戏开始前加载游戏
        /// </summary>
        public static void AutoRunInit()
        {
            GameClock.Init();

            //监听屏幕是否被点下
            ListenScreenBeClick.AutoInit();

            //监听是否开启客户端请求
            ListenAutoShowInitAD.AutoCreat();

            //统一设备在线时间
            GameOnLine.AutoRun();

            //加载日志信息模块
            GameLoginfoMgr.AutoInit();

            //读取日志信息文件
            PublicLogInfo.Init();

            //红点数据信息加载
            RedPanel_DataMgr.AutoRun();

            //监听应用是否死亡
            ListenGameBeDestroy.AutoInit();

            //监听游戏运行状态
            ListenGameRunState.AutoInit();

            //计算服务器时间
            Utils.Time.ReckonTime.AutoRun();
        }
    }
}
