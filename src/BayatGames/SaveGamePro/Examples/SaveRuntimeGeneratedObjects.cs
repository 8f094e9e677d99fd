/*
 * Fills a container object with _count prefab copies at random points inside a cube 40 units wide.
 * Save and Load store and restore that container, with its children, under one shared key.
 */
using UnityEngine;
using BayatGames.SaveGamePro;
using BayatGames.SaveGamePro.Examples;
using BayatGames.SaveGamePro.Extensions;

namespace BayatGames.SaveGamePro.Examples
{
	public class SaveRuntimeGeneratedObjects : MonoBehaviour
	{

		#region Variables

		public GameObject prefab;
		public GameObject container;
        [SerializeField]
		private int _count;

		#endregion

		#region Properties

		/// <summary>
		/// Text form of the count. A null or empty string sets zero; any other text goes through
		/// int.Parse, which throws on non-numeric input.
		/// </summary>
		public string count
		{
			get
			{
				return _count.ToString();
			}
			set
			{
				if ( string.IsNullOrEmpty( value ) )
				{
					_count = 0;
				}
				else
				{
					_count = int.Parse( value );
				}
			}
		}

		#endregion

		#region Methods

		public void Spawn()
		{
			// Clearing first makes each spawn replace the previous set rather than add to it.
			DestroyAll();
			for ( int i = 0; i < _count; i++ )
			{
				Vector3 position = new Vector3();
				position.x = Random.Range( -20f, 20f );
				position.y = Random.Range( -20f, 20f );
				position.z = Random.Range( -20f, 20f );
				// Parenting each copy to the container lets a single Save call capture all of
				// them.
				Instantiate( prefab, position, Quaternion.identity, container.transform );
			}
		}

		public void DestroyAll()
		{
			container.DestroyChilds();
		}

		public void Save()
		{
			SaveGame.Save( "instantiatedGameObjects", container );
		}

		public void Load()
		{
            // With no container, a new object is loaded. Otherwise the saved data is loaded into
            // the existing one.
            if (!container)
            {
                container = SaveGame.Load<GameObject>("instantiatedGameObjects");
            }
            else
            {
                SaveGame.LoadInto<GameObject>("instantiatedGameObjects", container);
            }
        }

        #endregion

    }

}
