/*
 * For a class T, the first Instance read creates one T with its parameterless constructor, and
 * later reads return that same object.
 */
namespace Util
{
    /// <summary>
    /// 单例: 每个类型一个按需创建的T (AndroidControl, LanguageManager)。
    /// </summary>
    public class Singleton<T> where T : new()
    {
        private static T mInstance;
        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                }
                return mInstance;
            }
        }
    }
}
