/*
 * Aims the held weapon at the mouse each frame and fires a projectile on a left click, followed by
 * a cool-down. Weapon 0 means no weapon: its sprite is hidden and it cannot fire. Weapon n takes
 * its texture, cursor and projectile from index n-1 of the arrays. A click on a chest fires
 * nothing; a click on the left half of the screen fires nothing but still starts the cool-down.
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour {

	public int weaponNum;
	public Texture2D[] weaponTex = new Texture2D[1];
	public Transform textureObj;
	public Transform spawnPointObj;
	public GameObject[] projectile = new GameObject[1];
	
	private Transform player;
	
	public float coolDownTime;
	private bool coolDownOn;

	// Use this for initialization
	public virtual void Start () 
	{
		if(weaponNum == 0) textureObj.gameObject.SetActive(false);
		if(GameObject.Find("Player"))
			player = GameObject.Find("Player").transform;
		
		
		// Starting levels 2 and 3 begin with weapon 1 already equipped.
		if(Cheats.startLevel == 2 || Cheats.startLevel == 3) ChangeWeapon(1);
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		Vector3 screenPosition  = Input.mousePosition;
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(screenPosition.x, screenPosition.y, transform.position.z - Camera.main.transform.position.z));

        // The angle to the mouse is negated and shifted by 45 degrees: a mouse straight to the
        // right gives 45, and one straight above gives -45.
        float angle = Mathf.Atan2(mousePos.y - transform.position.y, mousePos.x - transform.position.x) * Mathf.Rad2Deg * -1 + 45;
        Quaternion quat = transform.rotation;
        Vector3 euler = quat.eulerAngles;  
        euler.z = angle;
        quat.eulerAngles = euler;               
        transform.rotation = quat; 
        
        if(Input.GetMouseButtonDown(0) && weaponNum != 0 && !coolDownOn){
        	RaycastHit hit = new RaycastHit();
        	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        	
        	if(Physics.Raycast(ray.origin, Vector3.forward, out hit))
        		if(hit.transform.tag == "Chest")
        			return;
			
			StartCoroutine(StartCoolDown());
			Shoot();
		}
	}
	
	public virtual void ChangeWeapon(int num)
	{
		textureObj.gameObject.SetActive(true);
		
		weaponNum = num;
		textureObj.renderer.material.mainTexture = weaponTex[weaponNum-1];
		
		GameObject.Find("GUI").GetComponent<MouseCursorDraw>().originalCursor = weaponTex[weaponNum-1];
	}
	
	public virtual void Shoot()
	{
		if(Input.mousePosition.x < Screen.width/2) return;
		GameObject newProjectile = (GameObject)Instantiate(projectile[weaponNum-1], spawnPointObj.position, Quaternion.identity);
		
		Vector3 direction = Vector3.Normalize(spawnPointObj.transform.position - transform.position);
		
		// The projectile flies at 20 units per second along the barrel direction, plus the
		// player's horizontal velocity so shots keep pace with a running player.
		newProjectile.rigidbody.velocity = direction*20 + new Vector3(player.rigidbody.velocity.x, 0, 0);
	}
	
	public virtual IEnumerator  StartCoolDown (){
		coolDownOn = true;
		if(weaponNum == 2)
			yield return new WaitForSeconds(coolDownTime*0.7f);
		else
			yield return new WaitForSeconds(coolDownTime);
		coolDownOn = false;
	}
}
