/*
 * Adds lookup by single character: each sprite is keyed by the first character of its name, built
 * on first call, with the same editor fallback as name lookup.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New SpriteAtlasChar", menuName = "UI/SpriteAtlasChar")]
public class CSSpriteAtlasChar : CSSpriteAtlas
{
    Dictionary<char, Sprite> spriteCharDic;
    protected override void UpdateDataChar()
    {
        spriteCharDic = spriteCharDic == null ? new Dictionary<char, Sprite>() : spriteCharDic;
        spriteCharDic.Clear();
        foreach (var item in spriteList)
        {
            // Sprites "5a" and "5b" both key on '5'; the earlier one in the list wins.
            if (item != null && item.name.Length > 0 && spriteCharDic.ContainsKey(item.name[0]) == false)
            {
                spriteCharDic.Add(item.name[0], item);
            }
        }
    }
    public override Sprite GetSpriteChar(char name)
    {

        if (spriteCharDic == null)
        {
            UpdateDataChar();
        }
        Sprite find;
        if (spriteCharDic.TryGetValue(name, out find))
            return find;

        if (!Application.isPlaying)
        {
            return spriteList.Find(f => f != null && f.name.Length > 0 && f.name[0] == name);
        }
        return null;
    }
}
