/*
 * Converts client grid-cell bit flags to server cell codes. The input is masked down to the known
 * flag bits and then looked up in a fixed table. Combinations missing from the table are logged by
 * name and reported as a failure.
 */
using System.Collections.Generic;
/// <summary>
/// 将客户端看到的格子类型换成服务器的格子类型
/// </summary>
/// 

public static class ServerTypeConverter
{
    
    private static readonly Dictionary<int, int> ConvertMap = new Dictionary<int, int>
    {  
        //正常类型： Mapx->MapX  
        { 0, 0 },
        { 0+2, 1 },
        { 0+4, 2 },
        { 0+8, 3 },
        { 0+16, 4 },
        { 0+8+16, 32 },
    };
    
    private static int[] ServerUseTypeArray = new[] { 0, 2, 4, 8, 16 };
    private static string[] typeNameArray = new[] { "正常", "空", "阻挡", "安全", "出生"};

    /// <summary>  
    /// 寻找指定的类型 只找代码中定义的存在类型 组合类型需要把不在MapEleType中定义的的类型去掉再做转换  
    /// </summary>  
    /// <param name="clientCode"></param>  
    /// <returns></returns>  
    private static int FilterServerUseType(int clientCode)
    {
        int cleanCode = 0;
        for (int i = 0; i < ServerUseTypeArray.Length; i++)
        {
            // Entry 0 always matches and adds nothing; 25 (16+8+1) keeps 8 and 16 and cleans to
            // 24.
            if ((clientCode & ServerUseTypeArray[i]) == ServerUseTypeArray[i])
            {
                cleanCode = cleanCode | ServerUseTypeArray[i];
            }
        }

        return cleanCode;
    }

    public static bool Convert2ServerType(int clientCode, out int serverCode)
    {
        int type = FilterServerUseType(clientCode);
        // For example, client 24 maps to server 32, while 6 (2+4) is not in the table, so
        // serverCode gets its default value and false is returned.
        bool suc = ConvertMap.TryGetValue(type, out serverCode);
        if (!suc)
        {
            string names = GetServerCombineNames(type);
            UnityEngine.Debug.LogError("未定义组合类型：" + names);
        }
        return suc;
    }

    /// <summary>
    /// 将serverType分解开 
    /// </summary>
    /// <param name="serverType"></param>
    /// <returns></returns>
    public static string GetServerCombineNames(int serverType)
    {
        CSStringBuilder.Clear();
        // Starting at index 1 skips the zero entry, which every value would match.
        for (int i = 1; i < ServerUseTypeArray.Length; i++)
        {
            if ((serverType & ServerUseTypeArray[i]) == ServerUseTypeArray[i])
            {
                CSStringBuilder.Append(typeNameArray[i]);
                CSStringBuilder.Append("\t");
            }
        }
        string ret = CSStringBuilder.ToString();
        CSStringBuilder.Clear();
        return ret;
    }
}
