/*
 * Reads and writes INI-style settings files through the kernel32 private-profile functions.
 * Single-key reads and writes turn failures into the caller's default or false, while
 * LoadValuesFromSection splits a whole section's raw buffer into a dictionary.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace MIRIVIA
{
    public class MIRIVIA
    {
        
         [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		[DllImport("kernel32", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileSection(string appName, byte[] returnValue, int size, string filePath);

		
		static int byteBufSize = 65536;


         public string LoadInfo(string Section, string Key, string Default, string Path)
        {
			
            try
            {
                StringBuilder SB = new StringBuilder(1 << 10);
				// The return value counts the characters copied, so 0 means a missing key or an
				// empty value, and both yield Default; longer values are cut to fit 1024
				// characters.
				int res =  GetPrivateProfileString(Section, Key, "", SB, 1 << 10, Path);
				
				if (res == 0)
					return (Default);
				
                return SB.ToString();
            }catch
            {
			   
			    return (Default);
			 
			}
        }
		
		public bool SaveInfo(string Section, string Key, string Val, string Path)
        {
           
            try
            {
                return WritePrivateProfileString(Section, Key, Val, Path) != 0;

            }
             catch
            {
                 return (false);
            }
        }

 


public Dictionary<string, string> LoadValuesFromSection(string Section, string Path)
{
	Dictionary<string, string> dict = new Dictionary<string, string>();
	
	byte[] buffer = new byte[byteBufSize];					//note. if there are a lot of option lines this function can fail silently for lack of array size.
	// The buffer holds null-terminated key=value records back to back; bytesReturned leaves out
	// the final terminator, so the loop stops after the last record.
	int bytesReturned = GetPrivateProfileSection(Section, buffer, byteBufSize, Path);
	
	int arrayPos = 0;
	
	while (arrayPos < bytesReturned)
	{
		int recordLength = 0;
		while (buffer[arrayPos + recordLength] != 0)
		{
			recordLength++;
		}
		string line = Encoding.Default.GetString(buffer, arrayPos, recordLength);
		int index = line.IndexOf('=');
		// A record without '=' becomes a key with an empty value; a key repeated in the section
		// makes Add throw.
		if (index == -1)
		{
			dict.Add(line, "");
		}
		else
		{
			dict.Add(line.Substring(0, index), line.Substring(index + 1));
		}
		arrayPos += recordLength + 1;
	}
	return dict;
}

 



    }



}
