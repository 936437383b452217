/*
 * Shared game types in the global namespace, such as easing modes, navmesh triangle data, smoke
 * placement, sort layers and verification status, followed by LitJson's delegate and metadata
 * types for custom import, export and reflection.
 */
using Framework;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using EvneNor;

public enum ChangeType {
    Linear,		// 1次贝塞尔曲线，速度均匀过渡
    Easein,		// 2次贝塞尔曲线，开始很慢，后面越来越快
    Easeout,	// 2次贝塞尔曲线，开始很快，后面越来越慢
};

// 三角剖分基础数据
[System.Serializable]
public struct TriangleData
{
    public Vector2[] m_vecPoints;  // 3个顶点坐标
    public int m_iID;              // 编号
    public int[] m_vecNeighbors;   // 3个临边编号
    public Vector2 m_cCenter;      // 重心
    public Rect m_cBoxCollider;    // 包围盒
    public double[] m_vecWallDistance;  //顶点与无障碍边界距离，正值在外，负值在内。
}

public delegate void SDKCallback(string response);

public interface ILinerPath
{
    Vector3 GetPoint(float t);
    List<Vector3> GetPoints();
}

public enum TopLogoSortLayer
{
    /// <summary>
    /// Values start at 1, so a default TopLogoSortLayer of 0 matches no named member.
    /// </summary>
    HpBag = 1,
    Hp = 2,
    Name = 3,
}
//枚举线图类型
public enum ESpriteMeshType 
{
    Atlas,//图集
    Sprite,//特效
}

public enum DucShaderLightMode
{
    lightProjector,
    lightDir,
}

public enum EVerifiedStatus
{
    /// <summary>
    /// FuncNotOpen is 0, so an unset status reads as the feature not being open.
    /// </summary>
    FuncNotOpen = 0,
    UnVerified = 1,
    Nonage = 2,
    Adult = 3,
}

[System.Serializable]
public struct SmokeStruct
{
    public int cellIndex;
    public List<SmokeData> smokeList;
}

[System.Serializable]
public struct SmokeData
{
    public Vector3 pos;
    public float scale;
    public Color color;
}

public static class ResourceErrors
{
    public const string FILE_NOT_EXIST = "file not exist";
    public const string ASSET_NOT_EXIST = "asset not exist";
}

internal struct Link
{
    public int HashCode;
    public int Next;
}

namespace LitJson
{
    /// <summary>
    /// Public importers turn a JSON-side value into a target type, and exporters write an object to
    /// a JsonWriter; the internal forms take a plain object.
    /// </summary>
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    public delegate IJsonWrapper WrapperFactory();

    internal delegate void ExporterFunc(object obj, JsonWriter writer);
    internal delegate object ImporterFunc(object input);

    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }

    /// <summary>
    /// Holds a reflected member, whether it is a field, and its type.
    /// </summary>
    internal struct PropertyMetadata {
        public System.Reflection.MemberInfo Info;
        public bool IsField;
        public System.Type Type;
    }
}
