/*
 * Runs the player's aiming camera and decides what each shot hits. A static aim flag, set by the
 * static zoom methods, picks the field of view on every physics step. Shoot casts a ray through
 * the centre of the view, and the tag on the collider it hits decides what follows: death or hit
 * animations, tutorial completion, counting hits, alerting other characters, and blood, dust, rock
 * or water effects. A heart, head or body hit is stored in hitTransformRef, and LastAnimationHit
 * later uses that stored hit to finish the character. Start can also schedule thunder and rain.
 */
using UnityEngine;
using System.Collections;

public class SoldierCameraCS : MonoBehaviour {
	/// <summary>
	/// Until a hit has been stored here, this holds a default RaycastHit with no transform, so
	/// LastAnimationHit needs a stored hit first.
	/// </summary>
	private RaycastHit hitTransformRef;
	/// <summary>
	/// LastAnimationHit refills this on every call, so it holds only the tagged enemies found by
	/// the most recent call.
	/// </summary>
	public GameObject[] charactersInLoadedLevel;

	public GameObject bloodParticles,dirtParticles,concreteParticles,waterParticles;
	public ParticleSystem rain;
	/// <summary>
	/// One flag is shared by every instance. It keeps its value across scene loads, because Start
	/// does not reset it.
	/// </summary>
	private static bool aim = false;

	// Use this for initialization
	void Start ()
	{
		// The rain coroutine starts only in a raining mission.
		if(MissionManager.currentMission.IsRainingInMission==MissionController.IsRainingInMission.YES)
			StartCoroutine(WaitBeforeRain());
		MissionManager.currentMission.toggleAimSensitivity(false);
	}

   	/// <summary>
   	/// Runs every physics step and uses 35 degrees when not aiming; the zoomed angle comes from the
   	/// current weapon, so it can differ from one weapon to the next.
   	/// </summary>
   	void FixedUpdate()
	{
		if(aim)
		{
			camera.fieldOfView = WeaponController.currentWeapon.tempZoomValue;
		}
		else
		{
			camera.fieldOfView = 35f;
		}
	}

	public static void ZoomOn()
	{
		aim = true;
	}
	
	public static void ZoomOff()
	{
		aim = false;
	}

	public static bool isZoomActive()
	{
		return aim;
	}

	/// <summary>
	/// This flips the current state instead of setting it, so two calls restore the original state.
	/// </summary>
	public static void toggleZoom()
	{
		aim = !aim;
	}

	public void HitTarget()
	{
			// Viewport point (0.5, 0.5) is the centre of the view at any resolution. The raycast
			// has no distance limit, while the yellow ray drawn in the editor is only 100 units
			// long; if nothing is hit, the method does nothing.
			Ray ray = camera.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
			Debug.DrawRay(ray.origin,ray.direction * 100,Color.yellow);
			RaycastHit hitPoint;
			if(Physics.Raycast(ray,out hitPoint)){

				UserPrefs.hitRaycastPoint = hitPoint.point;

				// FindWithTag returns a single active object, so at most one marker is hidden per
				// shot.
				GameObject MarkRef=GameObject.FindWithTag(ConstantStrings.AttackPosition);
				if(MarkRef != null)
				MarkRef.SetActive(false);

				// The CivilianController is taken from the root when the root has an
				// AnimalController, and otherwise from the hit object itself. Either way, shooting
				// a civilian starts the level-ending coroutine.
				if(hitPoint.collider.transform.tag==ConstantStrings.Civilian)
				{
				
					if(	hitPoint.transform.root.GetComponent<AnimalController>()!=null)
					{
						hitPoint.transform.root.GetComponent<CivilianController>().Animate(AnimationController.CharacterAnimationEnum.DIE);
						}
					else
					{
						hitPoint.transform.GetComponent<CivilianController>().Animate(AnimationController.CharacterAnimationEnum.DIE);
						}			
					MissionManager.currentMission.IsPlayerAlive=true;
					StartCoroutine(MissionManager.currentMission.WaitBeforeLevelTermination(gameObject));
				}

				// A horse is handled exactly like a civilian, so hitting one also ends the level.
				if(hitPoint.collider.transform.tag == ConstantStrings.Horse)
				{
				
					if(	hitPoint.transform.root.GetComponent<AnimalController>()!=null)
					{
						hitPoint.transform.root.GetComponent<CivilianController>().Animate(AnimationController.CharacterAnimationEnum.DIE);
						}
					else
					{
						hitPoint.transform.GetComponent<CivilianController>().Animate(AnimationController.CharacterAnimationEnum.DIE);
						}			
					MissionManager.currentMission.IsPlayerAlive=true;
					StartCoroutine(MissionManager.currentMission.WaitBeforeLevelTermination(gameObject));
				}
				
				// The hit animation plays and the soft spot is switched off only when no enemy is
				// attacking, but the hit count goes up in both cases. Blood and the death sound
				// are skipped while the last-bullet animation is running.
				if(hitPoint.collider.transform.tag==ConstantStrings.Body)
				{
					if(MissionManager.isEnemyAttacking==false)
					{
							hitTransformRef = hitPoint; 
							Debug.Log("hitting");
							if(hitPoint.transform.root.GetComponent<AnimalController>()!=null)
								{		
									hitPoint.transform.root.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.HIT);	
									if(hitPoint.transform.root.GetComponent<AnimalController>().softSpot!=null)
									{
											hitPoint.transform.root.GetComponent<AnimalController>().softSpot.SetActive(false);
									}
								}
							else
								{
									hitPoint.transform.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.HIT);
									if(hitPoint.transform.GetComponent<AnimalController>().softSpot!=null)
									{
											hitPoint.transform.GetComponent<AnimalController>().softSpot.SetActive(false);
									}
								}
				
					}
					if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION)
					{	
						Instantiate(bloodParticles,hitPoint.point,Quaternion.identity);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ENEMYDEATHSOUND);	//*****SOUND*****//
					}	
						MissionManager.IncrimentTotalHits();	
								
						
				}
	
				if(hitPoint.collider.transform.tag==ConstantStrings.Heart)
				{				
						hitTransformRef = hitPoint;
						Debug.Log("Heart shot");				
		
						// A shot to the heart or head in the DUMMY or SHOOTTOEND tutorial step
						// moves the tutorial to DONE.
						if(SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.DUMMY || SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.SHOOTTOEND)
						{
							SingeltonBase<TutorialControl>.Instance.SetState(TutorialControl.TutorialState.DONE);
						}
						MissionManager.IncrimentTotalHits();
						
						// Without an attached rigidbody, this camera's own object, which is no
						// character, is what RunCharaters receives, so every character runs.
						GameObject parentAnimal=gameObject;
						if(hitPoint.collider.attachedRigidbody!=null) 
							{
								parentAnimal=hitPoint.collider.attachedRigidbody.gameObject;
							}
						
						// A silenced weapon skips RunCharaters, so the shot does not make the
						// other characters run.
						if(!WeaponController.currentWeapon.isSilenced)
						{				
							MissionManager.currentMission.RunCharaters(parentAnimal);					
						}
				
						if(hitPoint.transform.root.GetComponent<AnimalController>()!=null)
							{
								hitPoint.transform.root.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.SOFTSPOT);
								hitPoint.transform.root.GetComponent<AnimalController>().softSpot.SetActive(false);
							}
						else
							{
								hitPoint.transform.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.SOFTSPOT);
								hitPoint.transform.GetComponent<AnimalController>().softSpot.SetActive(false);
							}
						if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION)
						{	
							Instantiate(bloodParticles,hitPoint.point,Quaternion.identity);
							SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ENEMYDEATHSOUND);	//*****SOUND*****//
						}			
				}
				// Head joins the Heart test's else-if chain, so a heart shot runs the characters
				// once; Body and every other tag reach the final else.
				else if(hitPoint.collider.transform.tag==ConstantStrings.Head)	
				{		
						hitTransformRef = hitPoint;
						Debug.Log("Headshot");				
					
						if(SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.DUMMY || SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.SHOOTTOEND)
						{
							SingeltonBase<TutorialControl>.Instance.SetState(TutorialControl.TutorialState.DONE);
						}
					
						MissionManager.IncrimentTotalHits();
						
						GameObject parentAnimal=gameObject;
						if(hitPoint.collider.attachedRigidbody!=null) 
							{
								parentAnimal=hitPoint.collider.attachedRigidbody.gameObject;
							}
						
						if(!WeaponController.currentWeapon.isSilenced)
						{				
							MissionManager.currentMission.RunCharaters(parentAnimal);					
						}
				
						if(hitPoint.transform.root.GetComponent<AnimalController>()!=null)
							{
								hitPoint.transform.root.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.HEADSHOT);
								if(hitPoint.transform.root.GetComponent<AnimalController>().softSpot!=null)
								{
									hitPoint.transform.root.GetComponent<AnimalController>().softSpot.SetActive(false);
								}
							}
						else
							{
								hitPoint.transform.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.HEADSHOT);
								if(hitPoint.transform.GetComponent<AnimalController>().softSpot!=null)
								{
									hitPoint.transform.GetComponent<AnimalController>().softSpot.SetActive(false);
								}
							}
						if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION)
						{	
							Instantiate(bloodParticles,hitPoint.point,Quaternion.identity);
						}
				}
				else if(hitPoint.collider.transform.tag==ConstantStrings.Explosion)	
				{
					hitPoint.transform.gameObject.GetComponent<Explosion>().explode();
				}
				else if(hitPoint.collider.transform.tag==ConstantStrings.ShootingTarget)	
				{
					// Applies a single force of 100 along world X and Z with the default force
					// mode, a one-step push.
					hitPoint.transform.gameObject.rigidbody.AddForce(100,0,100);
				}
				else
				{

					// Check a single animal is shot
					if(!WeaponController.currentWeapon.isSilenced)
					{
						// For an unsilenced shot on an object with a rigidbody, the rigidbody's
						// object is passed when its AnimalController health is 0 or less;
						// otherwise the collider's object is passed. For example, a health of 0
						// passes the rigidbody's object.
						if(hitPoint.collider.attachedRigidbody != null) {
							if(hitPoint.collider.attachedRigidbody.gameObject.GetComponent<AnimalController>().health <= 0)
							{
								MissionManager.currentMission.RunCharaters(hitPoint.collider.attachedRigidbody.gameObject);	
							} else {
								MissionManager.currentMission.RunCharaters(hitPoint.collider.gameObject);
							}
						} else {
							MissionManager.currentMission.RunCharaters(hitPoint.collider.gameObject);
						}
					}
					else if(WeaponController.currentWeapon.isSilenced)
					{
						// For a silenced shot, only a living animal with a rigidbody reacts, by
						// running, showing the HUD alert and changing the background sound; a dead
						// animal or a collider without a rigidbody does nothing.
						if(hitPoint.collider.attachedRigidbody!=null)
						{

							if(hitPoint.collider.attachedRigidbody.gameObject.GetComponent<AnimalController>().health > 0)
							{
								hitPoint.collider.attachedRigidbody.gameObject.GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.RUN);
							
								// Alert GUI and make call in background
								GameObject.FindWithTag("Hud").GetComponent<HudControl>().ShowAlertSprite();

								SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LIONATTACKBG);

							}
						}
					}
				
				}



				// These checks sit outside the else-if chain, so they run after it; a collider has
				// only one tag, so at most one of the three fires.
				if(hitPoint.collider.transform.tag == ConstantStrings.Ground)		//***DUST PARTICLE***//
				{
						GameObject DustRef= (GameObject)Instantiate(dirtParticles,hitPoint.point,Quaternion.Euler(0,90,0));
						// Dust and water effects are destroyed after 2 seconds.
						Destroy(DustRef,2);			
				}
				
				
				if(hitPoint.collider.transform.tag == ConstantStrings.Rock)			//***ROCK PARTICLE***//
				{
						Instantiate(concreteParticles,hitPoint.point,Quaternion.Euler(0,90,0));
				}
				
				if(hitPoint.collider.transform.tag == ConstantStrings.Water)		//***WATER PARTICLE***//
				{
						GameObject WaterRef= (GameObject)Instantiate(waterParticles,hitPoint.point,Quaternion.Euler(0,90,0));
						Destroy(WaterRef,2);
				}
				
				
			
			}									//**END**OF**RAYCAST*****************//
	}


	/// <summary>
	/// Shoot only calls HitTarget, so both give the same result.
	/// </summary>
	public void Shoot()
		{
			
			HitTarget();
		}
	

	
	/// <summary>
	/// This depends on the hit last stored by HitTarget: it finishes that character, spawns blood
	/// at the stored point, and then changes every EnemyTag object. Assigning FreezeRotation
	/// replaces the whole constraints mask, so any position freezes on those rigidbodies are
	/// cleared.
	/// </summary>
	public void LastAnimationHit()
		{
			if(hitTransformRef.transform.root.GetComponent<AnimalController>()!=null)
				{			
					hitTransformRef.transform.root.GetComponent<AnimalController>().LastDeath();				
			}
			else
				{
					hitTransformRef.transform.GetComponent<AnimalController>().LastDeath();					
				}
			
		
				Instantiate(bloodParticles,hitTransformRef.point,Quaternion.identity);
		charactersInLoadedLevel=GameObject.FindGameObjectsWithTag(ConstantStrings.EnemyTag);
			
		
		for(int i=0;i<charactersInLoadedLevel.Length;i++)
			{
					charactersInLoadedLevel[i].rigidbody.constraints =RigidbodyConstraints.FreezeRotation;
					charactersInLoadedLevel[i].GetComponent<AnimalController>().setSpeed(AnimationEnums.EnemySpeed.MODERATE);
			}
		
	}
	
	/// <summary>
	/// Thunder plays after 1 second, and rain starts 2.5 seconds later, 3.5 seconds after Start in
	/// total. WaitForSeconds counts scaled time, so a timeScale of 0 holds the coroutine still.
	/// </summary>
	public IEnumerator WaitBeforeRain()
	{
		yield return new WaitForSeconds(1);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDER);
		yield return new WaitForSeconds(2.5f);
		// This flag is set before the rain sound and particles start.
		LastBulletAnimation.startRainOnLastBullet =true;
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERANDRAIN);
		rain.Play();
		
		
	}
	

}
