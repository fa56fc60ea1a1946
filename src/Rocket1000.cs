/// <summary>
/// When anything enters the trigger, sets GameControl.rocket to 1 and moves the object exactly 1000
/// units further along x, with y chosen between -2 and 2.
/// </summary>
[System.Serializable]
public class Rocket1000: UnityEngine.MonoBehaviour
{
    private GameControl gc;
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        UnityEngine.Debug.Log("rocket1000");
        GameControl.rocket = 1;
        var position = transform.position;
        position.x = transform.position.x + 1000;
        transform.position = position;
        position = transform.position;
        position.y = checked(UnityEngine.Random.Range(0, 5) - 2);
        transform.position = position;
    }
}
