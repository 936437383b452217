using System.Collections.Generic;

/// <summary>
/// Growable list of glyph infos, missing from the first commit and written from its callers: a
/// label and its outline copies share one instance by reference (CSOutlineLabel.SetData).
/// </summary>
public class CSBetterList<T> : List<T>
{
}
