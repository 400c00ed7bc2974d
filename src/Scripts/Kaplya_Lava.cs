using UnityEngine;

public class Kaplya_Lava : MonoBehaviour {

	public GameObject EffectPrefabFly;
	float Timer;
	public float TimerDo =2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        Timer += Time.deltaTime;
        // Timer resets to 0 and drops the overshoot, so spawns come every TimerDo seconds or a
        // little later.
        if(Timer >=TimerDo)
        {
            Instantiate(EffectPrefabFly, transform.position, Quaternion.identity); // генерация файрболов
            Timer = 0;
        }
	}
}
