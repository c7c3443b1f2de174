/*
 * Turns a pooled torch into a rupee when a touch lands on it, but only once the gold hand has been
 * bought.
 */
using UnityEngine;

public class TorchLoot : MonoBehaviour {

	public GameObject rupee;

	public virtual void  Update (){
		RaycastHit hit = new RaycastHit();
		
		if(Input.touchCount > 0)
		{
			//Track all possible touches (fingers/stylus) that are interacting with the screen
			for (var i = 0; i < Input.touches.Length; ++i)
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.touches[i].position);
				
				// The ray starts at the touch point and is cast straight along +z, not along the
				// camera ray's own direction.
				if(Physics.Raycast(ray.origin, Vector3.forward, out hit))
				{
				 	if(hit.collider)
				 	{
				 		if(hit.transform == transform)
				 			HitTorch();
					}
				}
			}
		}
	}
	
	public virtual void HitTorch()
	{
		if(Shop.goldHand){
			PathologicalGames.PoolManager.Pools["Treasures"].Spawn(rupee.transform, transform.position, Quaternion.identity);
			PathologicalGames.PoolManager.Pools["Treasures"].Despawn(transform);
		}
	}
}
