using System;
using System.Collections.Generic;

/// <summary>
/// Per-frame driver that Main.Update runs first every frame, ahead of the net, resource and Lua
/// pumps. Whatever registers an update here runs once a frame, in registration order.
/// </summary>
public class CSLifeTimeController
{
    private static CSLifeTimeController m_Instance;
    public static CSLifeTimeController Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CSLifeTimeController();
            }
            return m_Instance;
        }
    }

    private readonly List<Action> m_Updates = new List<Action>();

    public void Add(Action update)
    {
        m_Updates.Add(update);
    }

    public void Update()
    {
        for (int i = 0; i < m_Updates.Count; i++)
        {
            m_Updates[i]();
        }
    }
}
