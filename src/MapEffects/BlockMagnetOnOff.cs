/*
 * Switches a magnet block on and off every TimerSet seconds. Start applies the inspector value of
 * On, and Update then flips it once per period. Each state sets the UVscroll and MeshRenderer of
 * both lighting children. It also sets the block colour, grey when on and black when off. Finally
 * it reparents the block under _Map or _Map_no_magnet, so both children and both scene objects
 * must exist.
 */
using UnityEngine;

public class BlockMagnetOnOff : MonoBehaviour {
	
	public bool On;
	/// <summary>
	/// Seconds since the last switch; with TimerSet 1.0 the state flips about once per second.
	/// </summary>
	float timer;
	
	public float TimerSet = 1.0f;
	
	//myMagnet setupColor
	Color MagnetColor;
	
	void Start () 
	{
		// Grey used for the on state; the off state uses black.
		MagnetColor=new Color(0.7f,0.7f,0.7f);
		
		if(On==false)
		{
			
		
		/*------OFF------*/
		
		//Выключить Побочные эффекты блока магнита
		GameObject setupLighting = gameObject.transform.FindChild("CubeLighting1").gameObject;
		setupLighting.GetComponent<UVscroll>().enabled=false;
		setupLighting.GetComponent<MeshRenderer>().enabled=false;
		
		setupLighting = gameObject.transform.FindChild("CubeLighting2").gameObject;
		setupLighting.GetComponent<UVscroll>().enabled=false;
		setupLighting.GetComponent<MeshRenderer>().enabled=false;
		
		
		//Поменять цвет блока магнита
		renderer.material.SetColor("_Color",Color.black);
		gameObject.transform.parent = GameObject.Find("_Map_no_magnet").transform;
	 
		
		}
		
		
		if(On==true)
		{
		
		/*------ON------*/	
			
		//Включить Побочные эффекты блока магнита
		GameObject setupLighting = gameObject.transform.FindChild("CubeLighting1").gameObject;
		setupLighting.GetComponent<UVscroll>().enabled=true;
		setupLighting.GetComponent<MeshRenderer>().enabled=true;
		
		setupLighting = gameObject.transform.FindChild("CubeLighting2").gameObject;
		setupLighting.GetComponent<UVscroll>().enabled=true;
		setupLighting.GetComponent<MeshRenderer>().enabled=true;
		
		//Поменять цвет блока магнита
		renderer.material.SetColor("_Color",MagnetColor);
		
		gameObject.transform.parent = GameObject.Find("_Map").transform;
		}
	}
	
	void Update () 
	{
		
		bool O=true;
		
		timer+=Time.deltaTime;
		
		
		//Количество секунд до переключения
		if(timer>=TimerSet)
		{
			
			// On is read once here, so each period does exactly one flip: false becomes true, or
			// true becomes false.
			switch(On)
			{
				//Включить магниты
				case false:
				{
					
					//Включить Побочные эффекты блока магнита
					GameObject setupLighting = gameObject.transform.FindChild("CubeLighting1").gameObject;
					setupLighting.GetComponent<UVscroll>().enabled=true;
					setupLighting.GetComponent<MeshRenderer>().enabled=true;
					
					setupLighting = gameObject.transform.FindChild("CubeLighting2").gameObject;
					setupLighting.GetComponent<UVscroll>().enabled=true;
					setupLighting.GetComponent<MeshRenderer>().enabled=true;
					
					//Поменять цвет блока магнита
					GetComponent<MeshRenderer>().material.SetColor("_Color",MagnetColor);
					transform.parent = GameObject.Find("_Map").transform;
					On=true;
					
				}
				break;
				
				//Выключить магниты
				case true:
				{
					if(On==O)
					{
					//Выключить Побочные эффекты блока магнита
					GameObject setupLighting = gameObject.transform.FindChild("CubeLighting1").gameObject;
					setupLighting.GetComponent<UVscroll>().enabled=false;
					setupLighting.GetComponent<MeshRenderer>().enabled=false;
					
					setupLighting = gameObject.transform.FindChild("CubeLighting2").gameObject;
					setupLighting.GetComponent<UVscroll>().enabled=false;
					setupLighting.GetComponent<MeshRenderer>().enabled=false;
					
					//Поменять цвет блока магнита
					GetComponent<MeshRenderer>().material.SetColor("_Color",Color.black);
					transform.parent = GameObject.Find("_Map_no_magnet").transform;
					On=false;
					}
				}
				
				break;
			
			}
			
		// Reset follows either branch and drops leftover time: a frame ending at 1.03 s with
		// TimerSet 1.0 starts the next period from 0, not 0.03.
		timer=0;
	}
	}
}
