/*
 * Shows a texture in a UI Image as a sprite and saves or reloads that texture under one key. After
 * a load, the sprite is rebuilt from the texture that was read.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGamePro;
using BayatGames.SaveGamePro.Examples;

namespace BayatGames.SaveGamePro.Examples
{
	public class SaveTexture2D : MonoBehaviour
	{

		#region Variables

		public Texture2D texture;
		public Image image;

		#endregion

		#region Methods
        void Awake()
        {
            // The sprite covers the whole texture, with its pivot at the centre.
            image.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        public void ClearImage()
        {
            // Emptying the image lets a later Load visibly bring it back.
            image.sprite = null;
        }

		public void Save()
		{
			SaveGame.Save( "texture", texture );
		}

		public void Load()
		{
			texture = SaveGame.Load<Texture2D>( "texture" );
			image.sprite = Sprite.Create( texture, new Rect( 0, 0, texture.width, texture.height ), new Vector2( 0.5f, 0.5f ) );
		}

        #endregion

    }

}
