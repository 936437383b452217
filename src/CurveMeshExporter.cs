/*
 * Writes one sampled path into a generated Lua config as a table row keyed by position, replacing
 * any row with the same key. It follows the same load, edit and rewrite cycle on its static
 * tableLines as CurveDrawLineExporter, but against cfg_YouHun.lua and with a single path whose
 * points are written as x, y, z tables.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class CurveMeshExporter {
    private static readonly string luaConfigPath =
        Application.dataPath + "/Src/Lua/Config/data/cfg_YouHun.lua";

    private static string[] tableLines;

    private static string
        InitContent = "--此文件由工具生成，请勿手动修改！\nlocal cfg_YouHun =\n{\n}\nreturn cfg_YouHun";

    /// <summary>
    /// InitClientData must run first, since ExportClientData reads tableLines and would otherwise
    /// see a stale or unset copy.
    /// </summary>
    public static void ExportPath(int position ,List<Vector3> posList)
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

    private static void ExportClientData(int position, List<Vector3> posList)
    {
        string worldPos = ObjectToLuaString(position, posList);
        worldPos = worldPos.Insert(0, "\t");

        // The key is the text up to and including the first comma, for example "\t{position=3,",
        // and it is matched by prefix, so position=31 is not taken for 3.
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

        if (lineIndex < 0)
        {
            List<string> lines = new List<string>(tableLines);
            // Count - 2 places the new row just above the closing '}' line, which stays followed
            // by the return line.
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

    private static string ObjectToLuaString(int position,List<Vector3> posList)
    {
        // Sums the distances between consecutive points; fewer than two points give 0.
        float length = 0;
        for (var j = 1; j < posList.Count; j++)
        {
            length += Vector3.Distance(posList[j], posList[j - 1]);
        }
        // For points (0,0,0) and (3,4,0) this produces
        // {position=3,length=5,paths={{x=0,y=0,z=0},{x=3,y=4,z=0}}},.
        return "{" + "position=" + position + ",length=" + length.ToString(CultureInfo.InvariantCulture) + ",paths={" + GetObjectPathString(posList) + "}},";
    }

    private static string GetObjectPathString(List<Vector3> posList)
    {
        string arr = "";
        for (int i = 0; i < posList.Count; i++)
        {
            arr += "{x=" + posList[i].x.ToString(CultureInfo.InvariantCulture) + ",y=" + posList[i].y.ToString(CultureInfo.InvariantCulture) + ",z=" + posList[i].z.ToString(CultureInfo.InvariantCulture) + "}";
            if (i != posList.Count - 1)
                arr += ",";
        }

        return arr;
    }
}
