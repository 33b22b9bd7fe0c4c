/*
 * Drops this object onto the player's character from 3.2 units above, then stops the screen shake,
 * shows game over panel 1 and plays the optional sound. Awake caches the character and hides the
 * object, so the placement runs each time it is enabled later.
 */
using UnityEngine;

public class csEventController_2_30_SpiderKing : MonoBehaviour {

	private csCharacter mTarget;

	private Transform mTransform;

	public float mSpeed = 10;

	public string mSoundTag = string.Empty;

	private void Awake () {
		mTransform = GetComponent<Transform>();

		mTarget = GameObject.Find ("PlayGameController").GetComponent<csCharacterController>().mCharacter;

		this.gameObject.SetActive (false);
	}

	private void OnEnable () {
		Vector3 tPosition = mTarget.mTransform.position;
		tPosition.y += 3.1999998f;
		tPosition.z -= 0.1f;
		mTransform.position = tPosition;
	}

	private void Update () {
		// Falls about 3.0 units before this holds, so at the default speed of 10 it lands in
		// roughly 0.3 seconds.
		if ( mTransform.position.y <= mTarget.mTransform.position.y + 0.2f ) {

			GameObject.Find ("PlayGameController").GetComponent<csPlayGameController>().ShakeScreen(false);
			GameObject.Find ("PlayGameController").GetComponent<csPlayGameController>().ShowGameOverPanel ( 1 );
			if ( mSoundTag != string.Empty ) {
				GameObject.Find ("PlayGameController").GetComponent<csPlayGameController>().AudioPlay(mSoundTag);
			}

			// Removes only this script, so Update stops but the object stays in the scene.
			Destroy (this);
		} else {
			mTransform.position += Vector3.down * Time.deltaTime * mSpeed;
		}
	}
}
