using UnityEngine;

public class AlphaColorFlash : MonoBehaviour {
	
	public Color Col1;
	public Color Col2;
	float TimerG; 
	public float Timer = 1.0f;
	/// <summary>
	/// Starts at 2, so the first tween heads to Col2. After that the target alternates every Timer
	/// seconds.
	/// </summary>
	int Kuda=2;
	
	void Start () 
	{
		transform.renderer.material.color = Col1;
	}
	
	void Update () 
	{
		TimerG+=Time.deltaTime;
		
		//Задаеться пул-учитывая цвета(Col1-Col2) и скорость(1 или 2)
		if(TimerG>=Timer)
		{
			// Timer is both the switch interval and the tween duration, so each fade ends as the
			// next one begins.
			switch(Kuda)
			{
				case 1: 
				{
					//Цвет и его скорость
					iTween.ColorTo(gameObject,Col1,Timer);
					Kuda=2;
					TimerG=0;
				}
				
				break;
			
				case 2:  
				{
					//Цвет и его скорость
					iTween.ColorTo(gameObject,Col2,Timer);
					Kuda=1;
					TimerG=0;
				}
				break;
			}
		}
	}
}
