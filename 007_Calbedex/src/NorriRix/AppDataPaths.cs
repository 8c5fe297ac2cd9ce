/*
 * Builds a per-user roaming AppData path ending in NorriRix\Visio and recreates that folder when
 * it is missing; it also offers helpers that join parts with backslashes and delete a file only if
 * it exists.
 */
using System;
using System.Linq;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace NorriRix
{
    internal sealed class AppDataPaths
    {
        public static string Join(string[] array_of_strings)
        {
            // Nothing is trimmed, so {"A", "B"} gives "A\B", but a part that already ends in a
            // backslash produces a doubled separator.
            string character = @"\";
            string[] Ar = array_of_strings;
            return string.Join(character, Ar);
        }

        public static void DeleteFile(string path)
        {
            FileInfo fileInfo = FileSystem.GetFileInfo(path);
            //if exists delete it
            if (fileInfo.Exists == true) { fileInfo.Delete(); };
        }

        public static string GetAppDataPath()
        {          
            //Get User/AppData path
            string ApplicationDataFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData, System.Environment.SpecialFolderOption.Create);

            //Add folders to path
            string pathToCreate = Join(new[] { ApplicationDataFolderPath, "NorriRix", "Visio" });
            
            //creat folder if wiped from system
            if (Exists(pathToCreate) == false) { CreateDirectory(pathToCreate); } 
            
            return pathToCreate;
        }
        private static bool Exists(string path)
        {
            return System.IO.Directory.Exists(path);
        }

        public static System.IO.DirectoryInfo CreateDirectory(string path)
        {
            return System.IO.Directory.CreateDirectory(path);
        }


    }
}
