using Framework;
using UnityEngine;

namespace Framework
{
    public enum HUDAlignType
    {
        align_left,//左对齐
        align_center,//居中对齐
        align_right,//右对齐
    }

    public enum HUDBloodType
    {
        /// <summary>
        /// Values are implicit; the numbers in these comments hold only while the order stays.
        /// </summary>
        Blood_None, // 0 无类型
        Blood_Red,  // 1 红色
        Blood_Green,    // 2 绿色
        Blood_Blue, // 3 蓝色
    }

    public enum HUDNumberRenderType
    {
        HUD_SHOW_HP_HURT,//造成伤害血量
        HUD_SHOW_HP_HURT_Role,//造成伤害血量 对他人
        HUB_SHOW_DODGE,//闪避
        HUB_SHOW_DODGE_Role,//闪避 对他人
        HUD_SHOW_RECOVER_HP,//增加血量
        HUD_SHOW_CT_ATTACK,   //绝技攻击
        HUD_SHOW_LUCKY,//技能暴击
        HUD_SHOW_EXCELLENCE,//技能惊艳出招
        HUD_SHOW_EXP_ADD,//增加经验
        HUD_SHOW_LIFE_EXP,// 增加生活技能经验提示
        HUD_SHOW_MONEY_ADD,//增加银两
        HUD_SHOW_XINFA,// 心法显示提示
        HUD_SHOW_COMMON_ATTACK,//普通攻击
        HUD_SHOW_CT_ATTACKED,  //绝技被攻击
        HUD_SHOW_ABSORB,//吸收伤害
        HUD_SHOW_PET_ATTACK,//宠物攻击
        /// <summary>
        /// Value 16, the count of entries before it; inserting a type above it shifts every later
        /// value.
        /// </summary>
        HUD_SHOW_NUMBER,
    }
} 
