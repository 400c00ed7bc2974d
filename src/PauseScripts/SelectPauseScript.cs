using UnityEngine;

public class SelectPauseScript : MonoBehaviour {
	
	//Переменные для анимации кнопки
	private bool Active;
	public Texture2D Normal;
	public Texture2D MouseOver;
	public Texture2D MouseClick;
	private float timer;
		
	void Start () 
	{
		//Переменная анимации и блока анимации кнопки
		timer=0f;
		Active=false;
		
		//Кнопки->Главное меню->Выключаем кнопки
		renderer.material.SetTexture("_MainTex", Normal);
			
		
		//Выключаем скрипт
		enabled=false;
	}
	
	void Update () 
	{
	
	//Анимация кнопки Обработка времени
	
		if(Active==true){timer+=Time.time;}
		
		if(timer>=0.2f) 
		{
			timer=0f;
			renderer.material.SetTexture("_MainTex", Normal);	
			Active=false;
		}
	//Анимация кнопки Обработка времени END
	
		//Обработка кнопок
		Ray raycast = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit raycastHit;
		
		//Анимация при обноружении мышкой или курсором
		if (collider.Raycast (raycast, out raycastHit, 50.0F)) 
		{
			//Кнопки->GameState pause
			string st = Camera.mainCamera.GetComponent<MainGameScript>().GameState;
			if (Input.GetMouseButtonDown (0))
			{
				// These are pause menu states. mBack, mRestart and mExit map to _Back, _Restart
				// and _MainMenu; other names get only the click texture.
				if(((st=="pause") || (st=="_Back") || (st=="_Restart")|| (st=="_MainMenu")))
				{
					
					//объект Active=да
					Active=true;
					
					//Кнопки -> Текстура кнопок
					renderer.material.SetTexture("_MainTex", MouseClick);
				
					//Имя объекта с которым столкнулись в мыши
					string objectName=transform.name;
					
					switch(objectName)
					{
					//Состояния кнопок на паузе
					case "mBack":
					{
						Camera.mainCamera.GetComponent<MainGameScript>().GameState="_Back";
					}
					break;
					
					case "mRestart":
					{
						Camera.mainCamera.GetComponent<MainGameScript>().GameState="_Restart";
					}
					break;
					
					case "mExit":
					{
						Camera.mainCamera.GetComponent<MainGameScript>().GameState="_MainMenu";
					}
					break;
					}
					
				}
			}
			if (Input.GetMouseButtonDown (0))
			{
				// These are end-of-level states. Here mRestart2, mExit2 and mNext2 map to
				// _Restart2, _MainMenu2 and _Next2.
				if(((st=="wingame") || (st=="_Next2") || (st=="_Restart2")|| (st=="_MainMenu2"))|| (st=="gameover"))
				{
					Active=true;
					renderer.material.SetTexture("_MainTex", MouseClick);
					// StateSelected is written only while the state is still wingame or gameover.
					// A later click, after GameState has changed, keeps the earlier value.
					if(st=="wingame"){Camera.mainCamera.GetComponent<MainGameScript>().StateSelected="win";}
					if(st=="gameover"){Camera.mainCamera.GetComponent<MainGameScript>().StateSelected="loose";}
					
					string objectName=transform.name;
					
					switch(objectName)
					{
					//Состояния кнопок на паузе
					case "mRestart2":
					{
						Camera.mainCamera.GetComponent<MainGameScript>().GameState="_Restart2";
					}
					break;
					
					case "mExit2":
					{
						Camera.mainCamera.GetComponent<MainGameScript>().GameState="_MainMenu2";
					}
					break;
					
					case "mNext2":
					{
						Camera.mainCamera.GetComponent<MainGameScript>().GameState="_Next2";
					}
					break;
					
					
					}
					
				}
			}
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
	}
}
