/*
 * Reacts to what the flight touches. OnTriggerEnter dispatches on the other collider's tag to
 * scoring, pickups and per-level handlers on GameManager. OnTriggerStay repeats the landing check
 * for LandIt, and OnCollisionEnter turns a hard hit into a crash. Collected rings, stars and
 * boosters are destroyed, dropped from RadarDisplay's target list, and marked by a particle
 * parented to an anchor.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class TriggerScript : MonoBehaviour 
{
	static Dictionary<string,int> dictionaryRingsDirections;
	static Dictionary<string, int> dictionaryStars;
	void OnTriggerEnter(Collider _obj)
	{
		Debug.Log("Collided Tag " + _obj.tag);
		switch(_obj.tag)
		{
			case "Circle":
				RadarDisplay._instance.totalTargets.Remove(_obj.gameObject);
				Destroy(_obj.gameObject);
				// The ring's name must parse as an integer, or int.Parse throws. Reading the name
				// after Destroy works because Unity destroys objects at the end of the frame.
				GameManager._manager._level1.SetNextRing(int.Parse(_obj.name));
				GameObject _ringParticle = Instantiate(GameManager._manager.ringCollectParticle,transform.position ,Quaternion.identity) as GameObject;
				// Parenting the particle and then zeroing its localPosition puts it on the anchor
				// object rather than at the contact point.
				_ringParticle.transform.parent = GameManager._manager.ringParticlePos.transform;
				_ringParticle.transform.localPosition = Vector3.zero;
				break;

		case "Finish":
				Destroy(_obj.gameObject);
				// There is no win once the level has already failed.
				if(GameManager._gameState != GameState.gameFailed)
				{
					GameManager._manager.OnLevelWIn();
				}
				break;
		// for star

			case "Star":
				Destroy(_obj.gameObject);
			GameManager._manager.starsScore += 200;
			StaticVariables.totalcollectedStarsIngame += 1;
			// The running star count is saved on every pickup.
			PlayerPrefs.SetInt("TotalstarsCollectedInGame",StaticVariables.totalcollectedStarsIngame);
			Achivements._instance.CheckStarCollectingAchivement();
			GameObject _starParticle = Instantiate(GameManager._manager.starCollectParticle,transform.position ,Quaternion.identity) as GameObject;
			_starParticle.transform.parent = GameManager._manager.starParticlePos.transform;
			_starParticle.transform.localPosition = Vector3.zero;

				// Contains still works on the just-destroyed object, since destruction waits until
				// the frame ends.
				if(RadarDisplay._instance.totalTargets.Contains(_obj.gameObject))
				{
					RadarDisplay._instance.totalTargets.Remove(_obj.gameObject);
				}
			AudioSource.PlayClipAtPoint(SoundsManager._soundManager.collectionStar,Vector3.zero);

				break;

		//for boosters

			case "Booster":
			Destroy(_obj.gameObject);
			// An extraForce of 2 and the enabled trail mark the boost; nothing here turns them
			// off.
			StaticVariables.extraForce = 2;
			GameManager._manager.trailRendereObjs.SetActive(true);
				if(RadarDisplay._instance.totalTargets.Contains(_obj.gameObject))
				{
					RadarDisplay._instance.totalTargets.Remove(_obj.gameObject);
				}
			GameObject _boostParticle = Instantiate(GameManager._manager.boostCollectParticle,transform.position ,Quaternion.identity) as GameObject;
			_boostParticle.transform.parent = GameManager._manager.boostParticelPos.transform;
			_boostParticle.transform.localPosition = Vector3.zero;
			AudioSource.PlayClipAtPoint(SoundsManager._soundManager.collectionStar,Vector3.zero);

			break;

			case "Target":
			GameManager._manager._level3.SetDropButton(_obj.gameObject);
				break;

			case "Rescue":
				Destroy(_obj.gameObject);
				GameManager._manager._level5.FlightReached();
				break;

			case "FireRescue":
				GameManager._manager._level5.FireRescue();
				break;

			case "RescueDrop":
				GameManager._manager._level5.RescueDrop();
				break;
				
			case "LevelStar":
				Destroy(_obj.gameObject);
				GameManager._manager._level4.OnStarCollection();
				GameObject _levelStarParticle = Instantiate(GameManager._manager.starCollectParticle,transform.position ,Quaternion.identity) as GameObject;
				_levelStarParticle.transform.parent = GameManager._manager.starParticlePos.transform;
				_levelStarParticle.transform.localPosition = Vector3.zero;
				break;

			case "RocksRing":
				GameManager._manager._level4.CheckWin(_obj.gameObject);
				break;

			// LandIt is checked on entry and again on every physics step inside the zone through
			// OnTriggerStay, so CheckWin keeps getting calls while the flight stays there.
			case "LandIt":
				GameManager._manager._level2.CheckWin(_obj.gameObject);
				break;
		}
	}
	// Hitting anything in play crashes the flight, unless it is a landing: gear down and under the
	// speed of 30 that Level2 counts as landed.
	void OnCollisionEnter(Collision _collision)
	{
		// Hits outside play, or after death, do nothing, so a crash is handled only once.
		if (GameManager._gameState != GameState.gamePlaying || GameManager._flightState == FlightState.dead
			|| (GameManager._manager.landingGearTrigger.activeInHierarchy && GameManager._manager.flightSpeed < 30))
		{
			return;
		}
		GameManager._flightState = FlightState.dead;
		Instantiate(GameManager._manager.blastParticle, transform.position, Quaternion.identity);
		AudioSource.PlayClipAtPoint(SoundsManager._soundManager.crash, Vector3.zero);
		// The fail follows a second later, so the dead flight falls and tumbles first.
		GameManager._manager.Invoke("OnLevelFail", 1);
	}
	void OnTriggerStay(Collider _obj)
	{
		Debug.Log("Collided Tag " + _obj.tag);
		switch(_obj.tag)
		{
			case "LandIt":
				GameManager._manager._level2.CheckWin(_obj.gameObject);
				break;
		}
	}
}
