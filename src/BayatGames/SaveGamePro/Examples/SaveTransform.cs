/*
 * Saves and restores a Transform under one key, defaulting to the object's own transform. It can
 * also destroy the whole hierarchy that holds the target.
 */
using UnityEngine;
using BayatGames.SaveGamePro;
using BayatGames.SaveGamePro.Examples;

namespace BayatGames.SaveGamePro.Examples
{
	public class SaveTransform : MonoBehaviour
	{

		#region Variables

		public Transform target;

        #endregion


        private void Awake()
        {
            if (!target)
            {
                target = transform;
            }
        }
		#region Methods

        public void DestroyTarget()
        {
            Transform parent=target.parent;
            // Climbs to the topmost ancestor, so the Destroy below removes the entire tree and not
            // just target. For this, target must have a parent.
            while (parent.parent)
            {
                parent = parent.parent;
            }

            Destroy(parent.gameObject);
        }

		public void Save()
		{
			SaveGame.Save( "transform", target );
		}
		public void Load()
		{
			// A null target loads a new Transform; an existing one is overwritten in place.
			if(target == null)
            {
                target = SaveGame.Load<Transform>("transform");
            }
            else
            {
                SaveGame.LoadInto<Transform>("transform", target);
            }
        }

        #endregion

    }

}
