/// <summary>
/// Loads the "main" scene as soon as this object wakes.
/// </summary>
[System.Serializable]
public class firstload: UnityEngine.MonoBehaviour
{
    public virtual void Awake()
    {
        UnityEngine.Application.LoadLevel("main");
    }
}
