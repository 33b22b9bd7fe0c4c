/*
 * On each enable, hides the sprite and collider for one second, then shows them, plays a sound
 * through the play controller, slides the object along x from 0.495 to 0.7 over 0.1 seconds and
 * starts an animation. A collider tagged PLAYER takes HP and WP damage on entry, and again each
 * time its continuous contact time reaches the cool time.
 */
using UnityEngine;
using System.Collections;

public class csEventController_1_1_RedHand : csAnimationObject
{
	public	float				mHPDamage = 0;
	public	float				mWPDamage = 0;

	public	csCharacterController mCharacterController;
	/// <summary>
	/// Seconds of continuous player contact; reset to zero after each repeated hit and when the
	/// player leaves.
	/// </summary>
	private float				mTimeForCoolTime;
	public	float				mDamageCoolTime = 2;

	private Transform			mTransform;


//==================================================================
// mono
//==================================================================
	void Awake()
	{
		mSpriteRenderer				= GetComponent<SpriteRenderer>();
		mCharacterController		= GameObject.Find( "PlayGameController" ).GetComponent<csCharacterController>();

		mTransform					= transform;
	}

	void OnEnable()
	{
		StartCoroutine( RedHandLoop() );
	}

	IEnumerator RedHandLoop()
	{
		mSpriteRenderer.enabled		= false;
		GetComponent<BoxCollider>().enabled = false;

		yield return new WaitForSeconds( 1 );
		
		///////////////////
		mSpriteRenderer.enabled		= true;
		GetComponent<BoxCollider>().enabled = true;

		mCharacterController.GetComponent<csPlayGameController>().AudioPlay( "sound_3_42_attacked1" );
		
		float time					= 0;

		float startPosX				= 0.495f;
		float destPosX				= 0.7f;

		Vector3 tPosition			= mTransform.position;

		while( true )
		{
			time					+= Time.deltaTime;
			
			if( time >= 0.1f )
				break;

			// Linear interpolation over 0.1 seconds: at time 0.05, x = 0.495 + 0.205 * 0.5 =
			// 0.5975.
			tPosition.x				= startPosX + ( destPosX - startPosX ) * ( time / 0.1f );
			mTransform.position		= tPosition;
			
			yield return null;
		}
		// The loop breaks before applying the final step, so x is set to the end value here.
		tPosition.x					= destPosX;
		mTransform.position			= tPosition;
		
		///////////////////
		Start_Animation( 0.5f );
	}

	void OnTriggerEnter( Collider obj )
	{
		if( obj.tag == "PLAYER" )
		{
			mCharacterController.SetDamage_HP_WP( mHPDamage, mWPDamage );
		}
	}

	void OnTriggerStay( Collider obj )
	{
		if( obj.tag == "PLAYER" )
		{
			mTimeForCoolTime		+= Time.deltaTime;

			// With the default cool time of 2, a player who stays in contact is hit on entry, then
			// 2 seconds later, then every 2 seconds.
			if( mTimeForCoolTime >= mDamageCoolTime )
			{
				mTimeForCoolTime	= 0;
				mCharacterController.SetDamage_HP_WP( mHPDamage, mWPDamage );
			}
		}
	}

	void OnTriggerExit( Collider obj )
	{
		if( obj.tag == "PLAYER" )
		{
			mTimeForCoolTime		= 0;
		}
	}

}
