/*
 * Drives a patrolling enemy along a loop of waypoints with its nav mesh agent. The model spins
 * about its local X axis at 30 degrees per second, and a rolling clip replays every 4 seconds.
 * Once the enemy is within 2.5 units of the current waypoint, it moves on to the next one.
 */
using UnityEngine;

public class EnemyOnmyoudamaScript : EnemyBasicClass {

	int index;
	float korogaruTimeStart;
	
	public GameObject[] targetPosition;
	
	public int size;
		
	void Awake(){
		Initialize0();
	}
	
	// Use this for initialization
	void Start () {
		model = transform.Find("Onmyoudama_model").gameObject;		
		hp = 10;
		Initialize();		
		navMeshAgent.speed = 1.5f;		
				
		if(GameSystemScript.seKorogaru == null){
			string readFileName1 = "Se/94161__sampleuser__roll2";
			GameSystemScript.seKorogaru = Resources.Load(readFileName1, typeof(AudioClip))as AudioClip;		
		}
		
		korogaruTimeStart = Time.time;
				
	}
	
	// Update is called once per frame
	void Update () {
		if(Update2()){
			return;
		}
		
		if(GameSystemScript.isControllable == false){
			navMeshAgent.enabled = false;
			return;
		}				
		
		damegeTimeCount += Time.deltaTime;
		if(korogaruTimeStart + 4.0f < Time.time){
			AudioSource.PlayClipAtPoint(GameSystemScript.seKorogaru, transform.position, SystemScript.volumeSE);
			korogaruTimeStart = Time.time;
		}
		
		model.transform.Rotate(new Vector3(30 * Time.deltaTime, 0, 0));
		
		navMeshAgent.enabled = true;
				
		navMeshAgent.SetDestination(targetPosition[index].transform.position);
		
		var pointPosition = transform.position - targetPosition[index].transform.position;
		
		var distance = pointPosition.magnitude;
		
		if(distance < 2.5f){
			index++;	
						
			// The wrap uses size rather than the array length, so size must be at least 1 and no
			// more than targetPosition.Length.
			if(index == size){
				index = 0;
			}
		}    
	}
}
