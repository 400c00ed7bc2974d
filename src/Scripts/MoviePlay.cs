/*
 * Plays the intro movie before the main menu. Start grades the card by pixel fill rate into
 * quality 1 to 5 and picks a default resolution from that grade. options.txt can override this
 * choice. Start then stretches the Video object to the screen aspect and starts MT. Update loads
 * mainmenu shortly after a key press or once the movie stops.
 */
using UnityEngine;
using System.IO;

public class MoviePlay : MonoBehaviour {
	float timerE=0;
	string state="1";
	private int[,] ResolutionMatrix;
	
	void Start ()
	{	
		//Качество
		int quality = 1;
		// Later checks override earlier ones: a fill rate of 2500 passes the 1000 and 2000 tests
		// and gives 3, and anything under 1000 stays 1.
		if(SystemInfo.graphicsPixelFillrate >= 1000) {quality = 2;}
		if(SystemInfo.graphicsPixelFillrate >= 2000) {quality = 3;}
		if(SystemInfo.graphicsPixelFillrate >= 4000) {quality = 4;}
		if(SystemInfo.graphicsPixelFillrate >= 9000) {quality = 5;}
		bool ScreenExistMenu=true;
		
		//Текстурка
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
			// Quality 1 to 2 prefers 800x600, 3 prefers 1024x768, and 4 to 5 the desktop size; if
			// that size is not listed, index 0 is used.
			if(quality<3)
			{
				if(ResolutionMatrix[i,0]==800 && ResolutionMatrix[i,1]==600)
				{
					ResolutionNumber=i;
				}
			}
			if(quality==3)
			{
				if(ResolutionMatrix[i,0]==1024 && ResolutionMatrix[i,1]==768)
				{
					ResolutionNumber=i;
				}
			}
			if(quality>3)
			{
				if(Screen.currentResolution.width==ResolutionMatrix[i,0] && Screen.currentResolution.height==ResolutionMatrix[i,1])
				{
					ResolutionNumber=i;
				}
			}
		}
		
		//Чтение из файла записанного массива
		FileInfo file = new FileInfo("options.txt");
		if(file.Exists)
		{
		FileStream fs = new FileStream("options.txt", FileMode.OpenOrCreate, FileAccess.Read);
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
		// A stored index outside the list falls back to the quality default, in windowed mode.
		Screen.SetResolution(ResolutionMatrix[ResolutionNumber,0],ResolutionMatrix[ResolutionNumber,1],false,0);
		}


		fs.Close();
		}
		
		
		// Without options.txt only quality 4 or 5 starts fullscreen.
		bool fullScreen=false;
		if(!file.Exists)
		{
			if(quality<=3)
			{
				fullScreen=false;
			}
			if(quality>=4)
			{
				fullScreen=true;
			}
			
			Screen.SetResolution(ResolutionMatrix[ResolutionNumber,0],ResolutionMatrix[ResolutionNumber,1],fullScreen,0);
		}
		
		
	
		//Растяжка видео под экран
		float sizeScreen = ((float)Screen.currentResolution.width/(float)Screen.currentResolution.height)/1.25f;
			
			GameObject Screens= GameObject.Find("Video");
			
			Screens.transform.localScale =new Vector3((Screens.transform.localScale.x*sizeScreen),(Screens.transform.localScale.y*Mathf.Sqrt(sizeScreen)),Screens.transform.localScale.z);
		
		//Запуск видео
		MT.Play();
	}
	
	void Update () 
	{
		if(Input.anyKeyDown || MT.isPlaying==false)
			{
				state="2";
			}
		if(state=="2")
			{
			timerE+=Time.deltaTime;
			} 
			
		// Once state is 2 the timer keeps running, so the menu loads about 0.05 s after the first
		// key press or stop.
		if(timerE>=0.05f)
			{
				//Запуск главного меню
				
				Application.LoadLevel("mainmenu");
			}
	}
	
	//Видео клип заставки
	public MovieTexture MT;
}
