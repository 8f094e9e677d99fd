/*
 * Moves its own object on the X and Z axes every frame by speed times the Horizontal and Vertical
 * input axes, leaving Y untouched.
 */
using UnityEngine;
using BayatGames.SaveGamePro;
using BayatGames.SaveGamePro.Examples;

namespace BayatGames.SaveGamePro.Examples
{
	public class MoveTransform : MonoBehaviour
	{
		#region Variables

		public float speed = 0.1f;

        #endregion

        #region Methods

        private void Update()
        {
            // Transform.position returns a copy, so the value is edited locally and then written
            // back.
            Vector3 position = transform.position;
            position.x += speed * Input.GetAxis("Horizontal");
            position.z += speed * Input.GetAxis("Vertical");
            transform.position = position;
        }

        #endregion
    }

}
