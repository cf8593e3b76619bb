/*
 * Each frame, sphere-casts with radius 2 up to 2 units ahead of the main camera. It broadcasts
 * enablePickUp or disablePickUp, which receivers such as PlayerGUIControls handle, depending on
 * whether a PickUp-tagged collider was hit.
 */
using UnityEngine;


public class PickUpButtonStatic : MonoBehaviour {
	private GameObject pickableObject;
	
	void Start () {
	
	}
	
	
	void Update () {
	
		RaycastHit[] hits = Physics.SphereCastAll(new Ray(Camera.main.transform.position,Camera.main.transform.forward),2,2);
        int index = -1;
        for(int i=0;i<hits.Length;i++)
        {
            if(hits[i].collider.gameObject.tag=="PickUp")
            {
                // Only the first PickUp hit in array order is kept; SphereCastAll results are not
                // sorted by distance.
                index=i;
                break;
            }
        }
        if(index!=-1){
            if(hits[index].collider.gameObject.tag=="PickUp")
            {
                gameObject.BroadcastMessage("enablePickUp",SendMessageOptions.DontRequireReceiver);
                pickableObject=hits[index].collider.gameObject;
            }else{
                gameObject.BroadcastMessage("disablePickUp",SendMessageOptions.DontRequireReceiver);
            }
        }else{
            gameObject.BroadcastMessage("disablePickUp",SendMessageOptions.DontRequireReceiver);
        }
    }
	
	/// <summary>
	/// Sends PickUpItem upward from the last remembered object, which stays set after
	/// disablePickUp.
	/// </summary>
	void PickItem(){
		pickableObject.SendMessageUpwards("PickUpItem",SendMessageOptions.DontRequireReceiver);
	}
	
	

}
