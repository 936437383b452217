/*
 * Writes a set of sampled paths into a generated Lua config as one table row keyed by path id,
 * adding the row or replacing an existing one. ExportPath runs InitClientData, which creates the
 * file with an empty table if needed and loads its lines into the static tableLines, before
 * ExportClientData edits those lines and writes the whole file back. Numbers use the invariant
 * culture, so decimals print with a dot.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class CurveDrawLineExporter
{
    /// <summary>
    /// Lives under Application.dataPath, which in the editor is the project's Assets folder.
    /// </summary>
    private static readonly string luaConfigPath =
        Application.dataPath + "/Src/Lua/Config/data/cfg_CurveDrawLine.lua";

    private static string[] tableLines;

    private static string
        InitContent = "--此文件由工具生成，请勿手动修改！\nlocal cfg_CurveDrawLine =\n{\n}\nreturn cfg_CurveDrawLine";

    public static void ExportPath(int position, List<List<Vector3>> posList)
    {
        InitClientData();
        ExportClientData(position, posList);
    }

    public static void InitClientData()
    {
        if (!File.Exists(luaConfigPath))
        {
            File.WriteAllText(
                luaConfigPath,
                InitContent
            );
        }

        tableLines = File.ReadAllLines(luaConfigPath);
    }

    private static void ExportClientData(int pathId, List<List<Vector3>> posList)
    {
        string worldPos = ObjectToLuaString(pathId, posList);
        // The leading tab is part of the match key, so only rows written with that tab are
        // recognised.
        worldPos = worldPos.Insert(0, "\t");

        // The key is the text up to and including the first comma, for example "\t{pathId=7,".
        // Lines are matched by prefix, so pathId=71 is not taken for 7.
        int index = worldPos.IndexOf(",");
        string lineDataID = worldPos.Substring(0, index + 1);

        int lineIndex = -1;
        for (int i = 0; i < tableLines.Length; i++)
        {
            if (tableLines[i].StartsWith(lineDataID))
            {
                lineIndex = i;
                break;
            }
        }

        // A new row goes in at Count - 2, just above the closing brace line; in the initial
        // five-line file that is between '{' and '}'.
        if (lineIndex < 0)
        {
            List<string> lines = new List<string>(tableLines);
            lines.Insert(lines.Count - 2, worldPos);
            tableLines = lines.ToArray();
        }
        else if (lineIndex < tableLines.Length - 1)
        {
            tableLines[lineIndex] = string.Format("{0}", worldPos);
        }
        else
        {
            tableLines[lineIndex] = worldPos;
        }

        File.WriteAllLines(luaConfigPath, tableLines);
    }

    private static string ObjectToLuaString(int position, List<List<Vector3>> posList)
    {
        // A row reads {pathId=7,paths={{length=5,path={Vector3(0,0,0),Vector3(3,4,0)}},}}, with a
        // trailing comma after every path and row.
        string table = "{" + "pathId=" + position + ",paths={";
        for (int i = 0; i < posList.Count; i++)
        {
            table += ConvertPos(posList[i]);

        }

        table += "}},";

        return table;
    }

    private static string ConvertPos(List<Vector3> posList)
    {
        float length = 0;
        // Length is the summed distance between consecutive points: (0,0,0), (3,4,0), (3,4,2)
        // gives 5 + 2 = 7; fewer than two points give 0.
        for (var j = 1; j < posList.Count; j++)
        {
            length += Vector3.Distance(posList[j], posList[j - 1]);
        }

        return "{" + "length=" + length.ToString(CultureInfo.InvariantCulture) + ",path={" + GetObjectPathString(posList) + "}},";
    }

    private static string GetObjectPathString(List<Vector3> posList)
    {
        string arr = "";
        for (int i = 0; i < posList.Count; i++)
        {
            arr += "Vector3(" + posList[i].x.ToString(CultureInfo.InvariantCulture) + "," + posList[i].y.ToString(CultureInfo.InvariantCulture) + "," + posList[i].z.ToString(CultureInfo.InvariantCulture) + ")";
            if (i != posList.Count - 1)
                arr += ",";
        }

        return arr;
    }
}
