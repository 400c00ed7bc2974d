using UnityEngine;

public class SelectMenuElement : MonoBehaviour {
	//Переменные для анимации кнопки option
	private bool Active;
	public Texture2D Normal;
	public Texture2D MouseOver;
	public Texture2D MouseClick;
	private float timer;

	void Start () 
	{
		//Переменная анимации и блока анимации кнопки optionы
		Active=false;
		
		renderer.material.SetTexture("_MainTex", Normal);
	}
	
	void Update () 
	{
		//Анимация кнопки Обработка времени
	
		if(Active==true){timer+=Time.deltaTime;}
		
		// The click texture is held for about 0.15 s after a click, then hover or normal takes
		// over again.
		if(timer>=0.15f) 
		{
			Active=false;
			timer=0;
		}
		//Анимация кнопки Обработка времени END
		
		//Обработка Главного меню
		Ray raycast = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit raycastHit;
		
		//Анимация при обноружении мышкой или курсором
		if (collider.Raycast (raycast, out raycastHit, 50.0F)) 
		{
			
			// Clicks are ignored while MenuSelected is "start". Otherwise this object's name
			// becomes MenuActive.
			if ((Input.GetMouseButtonDown (0)) && (Camera.mainCamera.GetComponent<MainMenuScript>().MenuSelected!="start") )
			{
				//Звук
				GameObject.Find("_Sound").GetComponent<AudioSource>().Play();
				
				//Активация состояния MENU
				Camera.mainCamera.GetComponent<MainMenuScript>().MenuActive=transform.name;
			
				//Активация маркера
				Active=true;
				
				
				renderer.material.SetTexture("_MainTex", MouseClick);
			}
				// Skipped while Active, so the click texture set above is not replaced in the same
				// frame.
				if(!Active)
				{
					renderer.material.SetTexture("_MainTex", MouseOver);
				}
			
		}
	
		//Анимация при удалении мышкой или курсором
		else if(!Active)
		{
			renderer.material.SetTexture("_MainTex", Normal);
		}
		//Обработка Главного меню END
	}
}
