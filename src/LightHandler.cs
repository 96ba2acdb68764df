/*
 * When a Truck enters the trigger, darkens the scene for about two seconds, with the directional
 * light off and ambient at 0.3. It then sets both to 0.6 and resets the timer.
 */
using UnityEngine;

public class LightHandler : MonoBehaviour {
	bool IsEnter;float Timer;
	public Light DirectionalLight;

		// Use this for initialization
		void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (IsEnter == true) {
			Timer += Time.deltaTime;
			DirectionalLight.intensity = 0;
			RenderSettings.ambientIntensity=0.3f;
			if(Timer>2){
				DirectionalLight.intensity=0.6f;
				RenderSettings.ambientIntensity=0.6f;
				IsEnter=false;
				Timer=0;
			}
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Truck") {
			IsEnter =true;
		}
	}
}
