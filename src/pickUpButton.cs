/*
 * Turns to face playerCamera and shows its first child as a button within 5 units. On a mouse
 * press whose ray hits that button, it sends PickUpItem upward from the button's parent.
 */
using UnityEngine;

public class pickUpButton : MonoBehaviour
{
    public Transform playerCamera;
    GameObject button;
    float dist;

    void Start()
    {
        button = transform.GetChild(0).gameObject;
        button.SetActive(false);
    }

    void Update()
    {
        transform.LookAt(playerCamera);
        dist = Vector3.Distance(transform.position, (playerCamera).position);
        if (dist<5f)
        {
            button.SetActive(true);
        }else{
            button.SetActive(false);
        }
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // The ray must hit the button child itself; hitting any other collider, including
                // the parent's, does nothing.
                if (hit.collider.transform == button.transform)
                {
                    hit.collider.transform.parent.SendMessageUpwards("PickUpItem", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
