/*
 * Writes, creates and edits plain .txt files under Application.dataPath. Each path is dataPath
 * plus a folder, then a backslash, then the name with .txt. No directories are created, so
 * File.CreateText throws when the folder is missing. Saving to an existing file clears it and then
 * appends, which leaves only the new text.
 */
using UnityEngine;
using System.IO;

public class ExcelTool
{
    static string CREAT_PATH = @"/Resources/FileData";

    /// <summary>
    /// 将编辑的内容保存本地文件
    /// </summary>
    /// <param name="key">文件名</param>
    /// <param name="text">文本内容</param>
    public static void SaveAsLocalFile(string key, string text)
    {
        // For key "level1" this gives dataPath + "/Resources/FileData\level1.txt".
        string path = string.Format(@"{0}\{1}.txt", Application.dataPath + CREAT_PATH, key);

        //判断文件是否存在
        if (!File.Exists(path))
        {
            //创建文件，将文本内容写入。
            StreamWriter sw = File.CreateText(path);
            sw.Write(text);
            sw.Close();
        }
        else
        {
            File.WriteAllText(path, string.Empty);
            File.AppendAllText(path, text);
        }
    }


    /// <summary>
    /// 将编辑的内容保存本地文件
    /// </summary>
    /// <param name="fileName">文件名</param>
    /// <param name="text">文本内容</param>
    public static void SaveAsLocalFile(string key, string text, string fileName)
    {
        // Here fileName names a subfolder inside FileData and key is still the file name, so key
        // "a" with fileName "b" gives .../FileData/b\a.txt.
        string path = string.Format(@"{0}\{1}.txt", Application.dataPath + "/Resources/FileData/" + fileName, key);

        //判断文件是否存在
        if (!File.Exists(path))
        {
            //创建文件，将文本内容写入。
            StreamWriter sw = File.CreateText(path);
            sw.Write(text);
            sw.Close();
        }
        else
        {
            File.WriteAllText(path, string.Empty);
            File.AppendAllText(path, text);
        }
    }

    /// <summary>
    /// 获取文件路径，如果没有，就创建
    /// </summary>
    /// <param name="path">目录地址</param>
    /// <param name="fileName">文件名</param>
    /// <returns></returns>
    public static string GetFilePath(string path, string fileName)
    {
        // path is joined directly onto Application.dataPath, so it should begin with a separator,
        // as in "/Resources/FileData". A missing file is created empty before the path is
        // returned.
        string mPath = string.Format(@"{0}\{1}.txt", Application.dataPath + path, fileName);

        if (!File.Exists(mPath))
        {
            //创建文件，将文本内容写入。
            StreamWriter sw = File.CreateText(mPath);
            sw.Close();
            File.WriteAllText(mPath, string.Empty);
        }

        return mPath;
    }

    /// <summary>
    /// 修改文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="text"></param>
    /// <param name="isCleanFile">是否清空文件原有的</param>
    public static void EditorFile(string path, string text, bool isCleanFile = false)
    {
        // With isCleanFile false the text is added after the existing content. AppendAllText also
        // creates the file if it does not exist.
        if (isCleanFile)
            File.WriteAllText(path, string.Empty);
        File.AppendAllText(path, text);
    }
}
