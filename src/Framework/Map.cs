using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// Keyed table, missing from the first commit and written from its caller
    /// (EmojiTextHyper.RevertColorText: Add, ContainsKey, indexer).
    /// </summary>
    public class Map<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }
}
