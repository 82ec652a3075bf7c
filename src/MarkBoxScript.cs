/*
 * A breakable box that holds counts of three pickup kinds and optionally one archive memo. Each
 * Pop spawns a single pickup, checking ten, then p, then b, then the memo, and the box breaks only
 * once all of them are spent. When it breaks, its key is recorded in a shared list. Awake checks
 * that list to hide or empty boxes that were already broken, except in stage places and for boxes
 * numbered 0.
 */
using UnityEngine;

public class MarkBoxScript : MonoBehaviour
{
	public int no;

	public int ten_MarkNum;
	public int p_MarkNum;
	public int b_MarkNum;
	public int archiveItemNo = -1;
	public int archiveGroupNo = -1;
	
	/// <summary>
	/// Save key built from level, object name and no, so identical boxes in different levels or
	/// with different numbers are tracked separately.
	/// </summary>
	private string name = string.Empty;

	void Awake()
	{
		name = Application.loadedLevelName +"_"+ gameObject.name+"_"+no;
		
		
		// Boxes numbered 0 and all boxes in stage places always come back full.
		if(GameDataScript.areaMarkBoxDestroyList.Contains(name) &&
			no != 0 && 
			GameDataScript.placeKind != GameSystemScript.PLACEKIND.STAGE)
		{
			// A broken box whose memo has not been collected comes back holding only the memo, so
			// the memo can still be obtained.
			if(archiveItemNo != -1)
			{
				if(GameDataScript.archiveItemList.Contains(archiveItemNo))
				{
					gameObject.SetActive(false);
				}
				else
				{
					ten_MarkNum = 0;
					p_MarkNum = 0;
					b_MarkNum = 0;
				}
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
	
	void Update()
	{
		// If the memo is collected somewhere else, the box stops offering it, and Pop can then
		// finish the box.
		if(GameDataScript.archiveItemList.Contains(archiveItemNo))
		{
			archiveItemNo = -1;
		}
		
		if(!GameSystemScript.P_MarkEnable())
		{
			p_MarkNum = 0;
		}
	}

	public void Pop()
	{
		// Sparkle effect spawns 1.5 units above the box; the pickup itself spawns at the box's
		// origin.
		Vector3 pos = new Vector3(transform.position.x,transform.position.y+1.5f,transform.position.z);
		if(ten_MarkNum > 0)
		{
			float angleX = Random.Range(0,360);
			float angleY = Random.Range(0,360);
			float angleZ = Random.Range(0,360);
			Quaternion rot = Quaternion.Euler(angleX,angleY,angleZ);
			// Each pickup gets a random orientation and an upward impulse of 2 so it pops out of
			// the box.
			GameObject pickup = Instantiate(GameSystemScript.ten_Mark,transform.position,rot) as GameObject;
			print("rigidbody");
			pickup.rigidbody.AddForce(Vector3.up * 2.0f,ForceMode.Impulse);
			ten_MarkNum--;
			AudioSource.PlayClipAtPoint(GameSystemScript.seKira,transform.position,SystemScript.volumeSE);
			Instantiate(GameSystemScript.starsUpEffect,pos,Quaternion.identity);
			// Breaks the box only when every count is zero. For example, ten=2 and p=1 takes three
			// Pops: two ten drops, then the p drop breaks it.
			boxDestroy();
			return;
		}

		// Checked again here because Pop can be called before Update has cleared the count this
		// frame.
		if(!GameSystemScript.P_MarkEnable())
		{
			p_MarkNum = 0;
		}

		if(p_MarkNum > 0)
		{
			float angleX = Random.Range(0,360);
			float angleY = Random.Range(0,360);
			float angleZ = Random.Range(0,360);
			Quaternion rot = Quaternion.Euler(angleX,angleY,angleZ);
			GameObject pickup = Instantiate(GameSystemScript.p_Mark,transform.position,rot) as GameObject;
			pickup.rigidbody.AddForce(Vector3.up * 2.0f,ForceMode.Impulse);
			p_MarkNum--;
			AudioSource.PlayClipAtPoint(GameSystemScript.seKira,transform.position,SystemScript.volumeSE);
			Instantiate(GameSystemScript.starsUpEffect,pos,Quaternion.identity);
			boxDestroy();
			return;
		}
		else if(b_MarkNum > 0)
		{
			float angleX = Random.Range(0,360);
			float angleY = Random.Range(0,360);
			float angleZ = Random.Range(0,360);
			Quaternion rot = Quaternion.Euler(angleX,angleY,angleZ);
			GameObject pickup = Instantiate(GameSystemScript.b_Mark,transform.position,rot) as GameObject;
			pickup.rigidbody.AddForce(Vector3.up * 2.0f,ForceMode.Impulse);
			b_MarkNum--;
			AudioSource.PlayClipAtPoint(GameSystemScript.seKira,transform.position,SystemScript.volumeSE);
			Instantiate(GameSystemScript.starsUpEffect,pos,Quaternion.identity);
			boxDestroy();
			return;
		}
		else if(archiveItemNo != -1)
		{
			if(!GameDataScript.archiveItemList.Contains(archiveItemNo))
			{
				float angleX = Random.Range(0,360);
				float angleY = Random.Range(0,360);
				float angleZ = Random.Range(0,360);
				Quaternion rot = Quaternion.Euler(angleX,angleY,angleZ);
				GameObject pickup = Instantiate(GameSystemScript.archiveMemo,transform.position,rot) as GameObject;
				pickup.rigidbody.AddForce(Vector3.up * 2.0f,ForceMode.Impulse);
				
				ArchiveScript archiveScript = pickup.GetComponent<ArchiveScript>();
				archiveScript.itemNo = archiveItemNo;
				archiveScript.groupNo = archiveGroupNo;
				
				AudioSource.PlayClipAtPoint(GameSystemScript.seKira,transform.position,SystemScript.volumeSE);
				Instantiate(GameSystemScript.starsUpEffect,pos,Quaternion.identity);
				
				// Cleared whether or not a memo was spawned, so the boxDestroy call below can
				// break the box when the counts are zero.
				archiveItemNo = -1;
			}
			else
			{
				archiveItemNo = -1;
			}
		}
		boxDestroy();
	}
	
	void boxDestroy()
	{
		if(ten_MarkNum == 0 && b_MarkNum ==0 && p_MarkNum == 0 && archiveItemNo == -1)
		{
			Instantiate(GameSystemScript.enemyDestroyEffect,transform.position,Quaternion.identity);
			GameDataScript.areaMarkBoxDestroyList.Add(name);
			Destroy(gameObject);
		}
	}
}
