[global::System.Serializable]
public partial class Globals : global::UnityEngine.MonoBehaviour
{
    public static int GameStarted;
    public static int Score;
    public static int SpawnSpeed;
    public static int FirstPlayed;
    public static int FirstLoadAd;
    public static int AdCounter;
    public static float BarMoveSpeed;
    
    public Globals() {}
    
    /// <summary>
    /// Runs once before Globals is first used, giving bar speed and spawn speed nonzero starting
    /// values; the other static counters start at zero.
    /// </summary>
    static Globals()
    {
        BarMoveSpeed = 3f;
        SpawnSpeed = 1;
    }
    
    /// <summary>
    /// Does nothing.
    /// </summary>
    public virtual void Main()
    {
    }
}
