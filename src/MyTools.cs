/*
 * Provides small static helpers: a quit wrapper, and a Dropdown extension that appends a text
 * option and refreshes the shown caption.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ApplicationEx {
    public static void Quit()
    {
        Application.Quit();
    }
}

public static class UIDropDownEx
{
    public static void AddOption(this Dropdown dropDown, string option)
    {
        Dropdown.OptionData optionData = new Dropdown.OptionData();
        optionData.text = option;
        dropDown.options.Add(optionData);
        dropDown.RefreshShownValue();
    }
}
