/*
 * Handles profile and record files. ProfilesExist reports whether the Profiles folder holds any
 * .prf file, counting them into files through ListDirectoriesAndFiles. LevelBestTimeCreate writes
 * a default records.txt when none exists.
 */
using UnityEngine;
using System.IO;

public class ProfilesList : MonoBehaviour {
	private const int NumberOfLevels=25;
	public long files;
	private FileSystemInfo[] infos;
	// Use this for initialization
	void Start () {
		files=0;
	}
	
	public bool ProfilesExist()
	{
		bool ret=false;
		
		string path="Profiles";
		string searchString="*.prf";
			DirectoryInfo di = new DirectoryInfo(path);
			if (di.Exists)
			{
			DirectoryInfo info = new DirectoryInfo ("Profiles");
            infos = info.GetFileSystemInfos(searchString);
            ListDirectoriesAndFiles(infos, searchString);
			// files is set to zero only in Start, so a second call adds to the earlier count.
			if(files>0)
			{
				ret=true;
			}
			}
			else
			{
				ret=false;
			}
		return ret;
		
	}
	
	//считаем файлы среди найденных элементов
    public void ListDirectoriesAndFiles(FileSystemInfo[] FSInfo, string SearchString)
    {
        foreach (FileSystemInfo fileItem in FSInfo)
        {

            // Only files are counted; folders matching the pattern are skipped.
            if (fileItem is FileInfo)
            {
                files++;
            }
        }
    }
	
	public void LevelBestTimeCreate ()
	{
		FileInfo file = new FileInfo("records.txt");
		if(!file.Exists)
		{
			FileStream fs = new FileStream("records.txt",FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(fs);
			
			// Integer division gives 25/2 = 12, so i runs 0 to 12: 13 passes of two name and 999
			// pairs, or 26 entries in 52 lines.
			for(int i=0;i<=NumberOfLevels/2;i++)
			{
				sw.WriteLine("PlayerOne");
				sw.WriteLine("999");
				sw.WriteLine("PlayerTwo");
				sw.WriteLine("999");
				
			}
			
			sw.Dispose();			
			fs.Close();
		}
	}
}
