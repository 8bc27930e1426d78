using UnityEngine;
using System;
using System.IO;

namespace VelvezaPackage
{
    public class AssetsLoader
    {
        public const string ASSET_FOLDER = "Assets";
        public static AssetsLoader instance = new AssetsLoader();

        /// <summary>
        /// Hands the text of the file name under path in the asset folder to callBack, or null when it is
        /// missing.
        /// </summary>
        public void load(string path, string name, int version, int oldVersion, Action<object> callBack, bool flag = true)
        {
            string file = ASSET_FOLDER + path + name;
            callBack(File.Exists(file) ? File.ReadAllText(file) : null);
        }

        public void ShowLog(string text)
        {
            Debug.Log(text);
        }
    }
}
