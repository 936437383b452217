/*
 * Maps bind-point names to transforms. At Awake, each name is turned into an integer key by
 * StringPool.Add and stored with its transform. Lookups then take that integer key.
 */
using UnityEngine;
using Framework;
using System.Collections.Generic;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class RoleBondData : MonoBehaviour
{
    [System.Serializable]
    public class bondInfo
    {
        ///绑点名称
        public string bondName;
        ///绑点transform
        public Transform bondTrans;
    }

    ///绑点信息
    public bondInfo[] bonds;
    Dictionary<int,Transform> bondDic;

    void Awake()
    {
        int bondLen = bonds.Length;
        bondDic = new Dictionary<int, Transform>();
        for (int i = 0; i < bondLen; i++)
        {
            int key = StringPool.Add(bonds[i].bondName);
            // When a name repeats, the first entry is kept.
            if (!bondDic.ContainsKey(key))
            {
                bondDic.Add(key,bonds[i].bondTrans);
            }
        }
    }

    public Transform GetBondByName(int nameId)
    {
        Transform trans;
        // An unknown id gives null rather than an exception.
        bondDic.TryGetValue(nameId,out trans);
        return trans;
    }
}
