using UnityEngine;

public class ParticleCollision : MonoBehaviour {
	
	public GameObject hitSpark;
	
	/// <summary>
	/// Sends 10 damage to whatever the particles hit; DontRequireReceiver means objects without
	/// "ApplyDamage" are skipped silently.
	/// </summary>
	private void OnParticleCollision(GameObject other) {
		
		other.SendMessage("ApplyDamage", 10, SendMessageOptions.DontRequireReceiver);
		
		if(other.tag != "Player"){
			RaycastHit hit;
			// The spark is placed by a 100-unit ray along this object's forward axis, not at the
			// particle contact point.
			if(Physics.Raycast(transform.position, transform.forward, out hit, 100)){
				
				ParticleEmitter[] particleEmitters = hitSpark.GetComponentsInChildren<ParticleEmitter>();
				Debug.DrawLine(transform.position, hit.point, Color.blue);
				
				hitSpark.transform.position = hit.point;
				
				foreach (ParticleEmitter particle in particleEmitters){
					particle.Emit();
				}
			}
		}
	}
}
