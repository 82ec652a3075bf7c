/*
 * Runs a healing zone. While the player is inside, an area effect is kept alive at a fixed world
 * position and the player regains one HP per second up to GameSystemScript.playerHpMax. Dolls that
 * enter are tracked in a list, and each second every listed doll that is in the party and below
 * its HpMax regains one HP. The trigger callbacks only record who is inside, and Update does the
 * timed healing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RestAreaScript : MonoBehaviour
{
    /// <summary>
    /// Set on the player's trigger enter and cleared on exit; it drives both the player healing and
    /// the area effect.
    /// </summary>
    private bool playerFlg;
    private bool dollFlg;

    private float playerTime;
    private float dollTime;

    public GameObject healPlayerEffect;
    public GameObject healAreaEffect;
    public GameObject healDollEffect;

    /// <summary>
    /// The spawned instance of healAreaEffect. It is null while the player is outside, so it is
    /// created once per visit and destroyed on exit.
    /// </summary>
    private GameObject healAreaEffect2;

    /// <summary>
    /// Dolls currently inside the zone, with no duplicates; dolls of kind GOLYAT or OEDO are never
    /// added.
    /// </summary>
    private ArrayList doll = new ArrayList();
    private ArrayList dollDelete = new ArrayList();
    
	void Start ()
    {
	
	}
	
	void Update ()
    {
        if (playerFlg)
        {
            if (healAreaEffect2 == null)
            {
                healAreaEffect2 = Instantiate(healAreaEffect, new Vector3(369.4953f, 29.99451f, 269.1207f), Quaternion.identity) as GameObject;
            }

            playerTime += Time.deltaTime;
            // One tick per accumulated second. playerTime is not cleared when the player leaves,
            // so a partial second carries over to the next visit. Example: with HP 8 of 10,
            // staying 2.5 s gives two ticks and reaches 10.
            if (playerTime >= 1f)
            {
                if (GameDataScript.playerHp < GameSystemScript.playerHpMax)
                {
                    GameObject effect = Instantiate(healPlayerEffect, GameSystemScript.player.transform.position, Quaternion.identity) as GameObject;
                    effect.transform.parent = GameSystemScript.player.transform;

                    GameDataScript.playerHp++;
                }
                playerTime = 0f;
            }
        }
        else
        {
            if (healAreaEffect2 != null)
            {
                Destroy(healAreaEffect2);
                healAreaEffect2 = null;
            }
        }

        if (doll.Count > 0)
        {
            dollTime += Time.deltaTime;
            if (dollTime >= 1f)
            {
                foreach (GameObject hitDoll in doll)
                {
                    // パーティーにいるドール以外はHP回復、作成残弾回復しない
                    if (!GameSystemScript.dollPlayerIDArray.Contains(hitDoll.GetInstanceID())) continue;
                    
                    DollScript script = hitDoll.GetComponent<DollScript>();

                    int hpMax = script.HpMax;
                    // The heal effect spawns only when HP actually rises, so dolls already at full
                    // HP show nothing.
                    if (script.Hp < hpMax)
                    {

                        GameObject effect = Instantiate(healDollEffect, hitDoll.transform.position, Quaternion.identity) as GameObject;
                        effect.transform.parent = hitDoll.transform;

                        script.Hp++;
                    }
                }
                dollTime = 0f;
            }
        }        
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            playerFlg = true;
        }
        if (other.tag == "Doll")
        {
            DollScript script = other.gameObject.GetComponent<DollScript>();
            if (script.dollKind != GameSystemScript.DOLLKIND.GOLYAT && script.dollKind != GameSystemScript.DOLLKIND.OEDO)
            {
                if (!doll.Contains(other.gameObject))
                {
                    doll.Add(other.gameObject);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            playerFlg = false;
        }
        if (other.tag == "Doll")
        {
            DollScript script = other.gameObject.GetComponent<DollScript>();
            if (script.dollKind != GameSystemScript.DOLLKIND.GOLYAT && script.dollKind != GameSystemScript.DOLLKIND.OEDO)
            {
                if (doll.Contains(other.gameObject))
                {
                    doll.Remove(other.gameObject);
                }
            }
        }
    }
}
