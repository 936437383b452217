using System.Collections.Generic;

/// <summary>
/// Growable list of glyph infos: a label and its outline copies share one instance by reference
/// (CSOutlineLabel.SetData).
/// </summary>
public class CSBetterList<T> : List<T>
{
}
