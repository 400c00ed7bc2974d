/*
 * Runs the splash screen. Start hides the Screen object and picks texture detail from the shader
 * level. It applies the resolution and fullscreen flag stored in options.txt, or the desktop size
 * in fullscreen when the file is absent. It then stretches Screen to the aspect ratio, fades it in
 * and plays the sound. Update fades it out after 3 s and loads mainmenu 3 s later.
 */
using UnityEngine;
using System.IO;

public class Start_Scene : MonoBehaviour {
		
	float timer;
	string state="1";
	private int[,] ResolutionMatrix;
	
	void Start ()
	{
		//Ложим за экран
		iTween.FadeTo(GameObject.Find("Screen").gameObject,0,0);
		
		bool ScreenExistMenu=true;
		
		//Текстура
		if(SystemInfo.graphicsShaderLevel>=30){QualitySettings.masterTextureLimit = 0;}
		if(SystemInfo.graphicsShaderLevel<30){QualitySettings.masterTextureLimit = 1;}
		if(SystemInfo.graphicsShaderLevel<20){QualitySettings.masterTextureLimit = 2;}
		
		//Разрешение
		int ResolutionNumber=0;
		
		ResolutionMatrix = new int[Screen.resolutions.Length,2];
		
		for(int i=0;i<Screen.resolutions.Length;i++)
		{
			ResolutionMatrix[i,0] = Screen.resolutions[i].width;
			ResolutionMatrix[i,1] = Screen.resolutions[i].height;
			// ResolutionNumber ends at the last entry matching the desktop size, or stays 0 if
			// none matches.
			if(Screen.currentResolution.width==ResolutionMatrix[i,0] && Screen.currentResolution.height==ResolutionMatrix[i,1])
			{
				ResolutionNumber=i;
			}
		}
		
		//Чтение из файла записанного массива
		FileInfo file = new FileInfo("options.txt");
		
		
		if(file.Exists)
		{
		FileStream fs = new FileStream("options.txt", FileMode.OpenOrCreate, FileAccess.Read);
		// Byte 2 holds the fullscreen flag (0 windowed, 1 fullscreen, anything else keeps
		// fullscreen) and byte 3 an index into Screen.resolutions; ReadByte returns -1 past the
		// end, which goes to the else branch.
		fs.Seek(2, SeekOrigin.Begin);
		int R = fs.ReadByte();
		if(R==0){ScreenExistMenu=false;}
		if(R==1){ScreenExistMenu=true;}
		fs.Seek(3, SeekOrigin.Begin);
		int R2 = fs.ReadByte();
		if(R2>=0 && R2<Screen.resolutions.Length)
		{
			ResolutionNumber=R2;												//![Мой Кастыль]
			Screen.SetResolution(ResolutionMatrix[R2,0],ResolutionMatrix[R2,1],ScreenExistMenu,0);
		}
		else	
		{
		Screen.SetResolution(ResolutionMatrix[ResolutionNumber,0],ResolutionMatrix[ResolutionNumber,1],ScreenExistMenu,0);
		}


		fs.Close();
		}
		
		if(!file.Exists)
		{
			Screen.SetResolution(ResolutionMatrix[ResolutionNumber,0],ResolutionMatrix[ResolutionNumber,1],true,0);
		}
		
		
		//Растяжка видео под экран начало
		float sizeScreen = ((float)Screen.currentResolution.width/(float)Screen.currentResolution.height);
		// Ratios above 1.34 are capped at 1.35: 1920x1080 (1.78) gives 1.35, while 1024x768 (1.33)
		// is kept.
		if(sizeScreen>(1.34f)){sizeScreen=1.35f;}
			
			GameObject Screens= GameObject.Find("Screen");
			
			Screens.transform.localScale =new Vector3((sizeScreen),Screens.transform.localScale.y,Screens.transform.localScale.z);
			
		//Растяжка видео под экран конец
		
		//Анимация заставки
		timer = 0;
		iTween.FadeTo(GameObject.Find("Screen").gameObject,1,2);
		GetComponent<AudioSource>().Play ();
	}
	
	void Update () 
	{
		timer+=Time.deltaTime;
		
		// state makes each step run once: state 1 starts a 3 s fade-out, and state 2 loads the
		// menu when that fade ends.
		if(timer>=3 && state=="1")
		{
			iTween.FadeTo(GameObject.Find("Screen").gameObject,0,3);
			state="2";
			timer=0;
		} 
		
		if(timer>=3 && state=="2")
		{
			state="3";
			//Запуск видео при старте игры
			Application.LoadLevel("mainmenu");
		}
			
	}
}
