[global::System.Serializable]
public partial class Globals : global::UnityEngine.MonoBehaviour
{
    public Globals() {}
    
    static Globals()
    {
        BarMoveSpeed = 3f;
        SpawnSpeed = 1;
    }
    
    public virtual void Main()
    {
    }
}
