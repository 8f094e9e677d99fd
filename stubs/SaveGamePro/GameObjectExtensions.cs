// Stand-in for BayatGames Save Game Pro's extension methods (BayatGames.SaveGamePro.Extensions).
using UnityEngine;

namespace BayatGames.SaveGamePro.Extensions
{
    public static class GameObjectExtensions
    {
        /// <summary>
        /// Destroys every child of the object (Object.Destroy: gone at the end of the frame).
        /// </summary>
        public static void DestroyChilds(this GameObject gameObject)
        {
            Transform transform = gameObject.transform;
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Object.Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
