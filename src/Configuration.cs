/*
 * Holds game settings in a lazily created singleton. Mode and RateShowsCount live only in memory
 * for the current run, while GameSessionCount, TutorialComplete and Rated are read from and
 * written to PlayerPrefs on every access. ShouldShowRate combines both kinds with a session
 * interval taken from IxviRo.
 */
using UnityEngine;
using System;
using AlbeTix.IxviRo;

public class Configuration {

    private ModeIds m_mode;

    private int m_rateShowsCount = 0;

    // singleton
    private static Configuration s_instance = null;

    /// <summary>
    /// Private, so GetInstance and Instance are the only ways to create the object.
    /// </summary>
    private Configuration()
    {
        

    }

    public static Configuration GetInstance()
    {
        if( s_instance == null )
        {
            Instance();
        }

        return s_instance;
    }

    /// <summary>
    /// Creates the instance only when none exists; repeated calls keep the first instance.
    /// </summary>
    public static void Instance()
    {
        if (s_instance == null)
        {
            s_instance = new Configuration();
        }
    }

    // PROPERTIES
    public ModeIds Mode
    {
        get { return m_mode; }
        set { m_mode = value; }
    }
    
    public int RateShowsCount
    {
        get { return m_rateShowsCount; }
        set { m_rateShowsCount = value; }
    }

    public int GameSessionCount
    {
        get { return PlayerPrefs.GetInt("gameSessionCount", 0); }
        set { PlayerPrefs.SetInt("gameSessionCount", value); }
    }

    public bool TutorialComplete
    {
        // Stored as 0 or 1 through Convert; a missing key reads as false.
        get { return Convert.ToBoolean(PlayerPrefs.GetInt("tutorial", Convert.ToInt32(false))); }
        set 
        { 
            PlayerPrefs.SetInt("tutorial", Convert.ToInt32(value));
            // Only this setter forces a disk write; the other PlayerPrefs setters rely on Unity
            // saving later, for example on quit.
            PlayerPrefs.Save();
        }
    }

    public bool Rated
    {
        get { return PlayerPrefs.GetInt("rated", 0) != 0; }
        set { if( value==true)
              {
                 PlayerPrefs.SetInt("rated", 1);
              }
              else
              {
                PlayerPrefs.SetInt("rated", 0);
              }
        }
    }
    
      public bool ShouldShowRate()
      {
         // True when not yet rated, at least one session counted, the session count is a multiple
         // of the interval and no prompt has been shown this run. With the default of 4 passed to
         // GetIntProperty, sessions 4, 8 and 12 qualify; an interval of 0 would throw
         // DivideByZeroException.
         return !Rated && GameSessionCount!=0 && GameSessionCount % IxviRo.GetInstance().GetIntProperty("rateGameSessionCount",4) == 0 && RateShowsCount==0;
      }

}
