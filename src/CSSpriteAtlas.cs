/*
 * Holds a list of sprites and finds them by name through a dictionary built on the first lookup.
 * MainTexture is the first sprite's texture, or null when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New SpriteAtlas", menuName = "UI/SpriteAtlas")]
public class CSSpriteAtlas : ScriptableObject
{
    public List<Sprite> spriteList;

    Dictionary<string, Sprite> spriteDic;
    public Texture MainTexture
    {
        get
        {
            if (spriteList.Count > 0)
            {
                return spriteList[0].texture;
            }
            return null;
        }
    }

    protected void UpdateData()
    {
        spriteDic = spriteDic == null ? new Dictionary<string, Sprite>() : spriteDic;
        spriteDic.Clear();
        foreach (var item in spriteList)
        {
            // Null and unnamed sprites are skipped; with duplicate names the earliest in the list
            // wins.
            if (item != null && item.name.Length > 0 && spriteDic.ContainsKey(item.name) == false)
            {
                spriteDic.Add(item.name, item);
            }
        }
    }

    public Sprite GetSprite(string name)
    {
        if (spriteDic == null)
        {
            UpdateData();
        }
        Sprite find;
        if (spriteDic.TryGetValue(name, out find))
            return find;

        // The dictionary is not rebuilt after the first lookup, so in the editor a miss falls back
        // to searching the list, which finds sprites added later.
        if (!Application.isPlaying)
        {
            return spriteList.Find(f=>f != null && f.name.Length > 0 && f.name == name);
        }

        return null;
    }



    protected virtual void UpdateDataChar()
    {
    }
    public virtual Sprite GetSpriteChar(char name)
    {
        return null;
    }
}
