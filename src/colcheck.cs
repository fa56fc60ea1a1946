/// <summary>
/// Moves its object one unit along x every frame and logs the tag of anything it collides with.
/// </summary>
[System.Serializable]
public class colcheck: UnityEngine.MonoBehaviour
{
    private GameControl gc;
    /// <summary>
    /// The movement is per frame, not per second, so its speed depends on the frame rate.
    /// </summary>
    public virtual void Update()
    {
        var position = transform.position;
        position.x = transform.position.x + 1;
        transform.position = position;
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        UnityEngine.Debug.Log("colli: " + collision.gameObject.tag);
    }
}
