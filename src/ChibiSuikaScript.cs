/*
 * A small minion that heads for the spot where the player stood when it spawned and vanishes on
 * arrival. Start links it to the BossSuika object's SuikaScript, whose ChibiSuikaArray lists live
 * minions, and every exit path takes it out of that list before Destroy. Within 5 units it runs at
 * five times its speed, and touching a Doll or the Player deals 5 damage and removes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChibiSuikaScript : MonoBehaviour {

    public AnimationClip idleAnimation;
    public AnimationClip moveAnimation;
    public AnimationClip runAnimation;

    Animation _animation;

    enum ACTIONSTATUS { MOVE_PLAYER, MOVE_RUN };

    ACTIONSTATUS actionStatus;



    NavMeshAgent navMeshAgent;
    NavMeshPath path = new NavMeshPath();
	GameObject target;
	GameObject player;
	GameObject chibiSuika;
	float navSpeedBk;
	float dis;

	public GameObject enemyDamageEffectPrefab;

    GameObject bossSuika;
    SuikaScript suikaScript;

	public GameObject destroyEffect;

    Vector3 targetPosition;

	// Use this for initialization
	void Start () {

		player = GameSystemScript.player;
		chibiSuika = gameObject.transform.Find("Suika_Model").gameObject;

        bossSuika = GameObject.Find("BossSuika").gameObject;
        suikaScript = bossSuika.GetComponent<SuikaScript>();

		target = player;
		actionStatus = ChibiSuikaScript.ACTIONSTATUS.MOVE_PLAYER;

		navMeshAgent = this.gameObject.GetComponent<NavMeshAgent>();
		
		_animation = chibiSuika.GetComponent<Animation>();


        // Captured once, so later player movement does not change where it heads.
        targetPosition = player.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameSystemScript.isControllable){
			navMeshAgent.enabled = false;
			return;
		}

		navMeshAgent.enabled = true;

        navMeshAgent.SetDestination(targetPosition);

		switch (actionStatus){
			case ChibiSuikaScript.ACTIONSTATUS.MOVE_PLAYER:
			dis = navMeshAgent.remainingDistance;
			// dis is set only here and starts at 0, so the checks needing dis != 0 wait until a
			// real distance has been read; at 4.2 units a speed of 3 becomes 15.
			if (dis < 5 && dis != 0){
				actionStatus = ChibiSuikaScript.ACTIONSTATUS.MOVE_RUN;
				navSpeedBk = navMeshAgent.speed;
				navMeshAgent.speed *= 5;
			}
			_animation.CrossFade(moveAnimation.name);
			break;
			
			
			
			case ChibiSuikaScript.ACTIONSTATUS.MOVE_RUN:
			navMeshAgent.enabled = true;
			// navSpeedBk holds the pre-run speed so it can be restored here.
			if (navMeshAgent.remainingDistance < 0.5f && dis != 0){
				navMeshAgent.Stop();
				navMeshAgent.speed = navSpeedBk;
				actionStatus = ChibiSuikaScript.ACTIONSTATUS.MOVE_PLAYER;
			}
			_animation.CrossFade(runAnimation.name);
			break;
		}



		// Arriving within 0.1 of the point ends the minion with its effect.
		if(navMeshAgent.remainingDistance < 0.1f && dis != 0){
			Instantiate(destroyEffect,transform.position,transform.rotation);
            suikaScript.ChibiSuikaArray.Remove(this.gameObject);
			Destroy(this.gameObject);
		}


	}



	void  OnTriggerEnter ( Collider other  ){


		if(other.gameObject.tag == "Doll"){
            // IndexOf returns -1 if the list no longer holds it, and RemoveAt is then skipped.
            int index = suikaScript.ChibiSuikaArray.IndexOf(this.gameObject);
            if (index != -1)
            {

                suikaScript.ChibiSuikaArray.RemoveAt(index);
            }

			Destroy(this.gameObject);
			GameSystemScript.DollDamage(other.gameObject,5,null,enemyDamageEffectPrefab,other.transform);
		}
		if(other.gameObject.tag == "Player"){
            int index = suikaScript.ChibiSuikaArray.IndexOf(this.gameObject);
            if (index != -1)
            {

                suikaScript.ChibiSuikaArray.RemoveAt(index);
            }

			Destroy(this.gameObject);
			GameSystemScript.PlayerDamage(other.gameObject,5,null,enemyDamageEffectPrefab,other.transform);
		}
	}


}
