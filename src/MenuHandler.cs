/*
 * Keeps a lazily created singleton that loads scenes and records back-navigation history as a list
 * of scene names, newest last. The first entry is whatever scene is loaded when the singleton is
 * created. The LoadScene variants append after loading, and LoadPrevScene pops the newest entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Market;
using AlbeTix;

public class MenuHandler
{
    private static MenuHandler s_instance = null;
    private List<string> m_history = new List<string>();

    public MenuHandler()
    {
        m_history.Add(Application.loadedLevelName);
    }

    public void AddHistory(string scene)
    {
        // Consecutive duplicates are skipped: adding "Menu Modes" twice in a row stores it once.
        if (m_history.Count > 0)
        {
            if (scene != m_history[m_history.Count - 1])
            {
                m_history.Add(scene);
            }
        }
        else
        {
            m_history.Add(scene);
        }
    }

    public void ClearHistory()
    {
        m_history.Clear();
    }

    public static MenuHandler GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new MenuHandler();
        }
        return s_instance;
    }

    /// <summary>
    /// Creates the singleton without returning it, which fixes the first history entry to the scene
    /// loaded at that moment.
    /// </summary>
    public static void Instance()
    {
        if (s_instance == null)
        {
            s_instance = new MenuHandler();
        }
    }

    public void LoadPrevScene()
    {
        // Needs at least two entries. With history ["Menu Home", "Menu Modes"] it loads "Menu
        // Home" and leaves ["Menu Home"]; with one entry or none it does nothing.
        if (m_history.Count > 1)
        {
            Application.LoadLevel(m_history[m_history.Count - 2]);
            m_history.RemoveAt(m_history.Count - 1);
        }
    }

    public void LoadScene(string scene)
    {
        LoadScene(scene, true);
    }

    public void LoadScene(string scene, bool saveHistory)
    {
        Application.LoadLevel(scene);
        if (saveHistory)
        {
            this.AddHistory(scene);
        }
    }

    public void LoadSceneAdditive(string scene)
    {
        LoadSceneAdditive(scene, true);
    }

    public void LoadSceneAdditive(string scene, bool saveHistory)
    {
        Application.LoadLevelAdditive(scene);
        if (saveHistory)
        {
            this.AddHistory(scene);
        }
    }
}
