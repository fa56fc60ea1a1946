/// <summary>
/// When anything enters the trigger, sets GameControl.rocket to 1 and moves the object ahead 250 to
/// 649 units along x, so it returns as a later pickup. The height is randomised the same way as for
/// Regeneration.
/// </summary>
[System.Serializable]
public class Rocket: UnityEngine.MonoBehaviour
{
    private GameControl gc;
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        UnityEngine.Debug.Log("rocket");
        GameControl.rocket = 1;
        var position = transform.position;
        position.x = transform.position.x + checked(UnityEngine.Random.Range(0, 400) + 250);
        transform.position = position;
        if (UnityEngine.Random.Range(0, 10) < 5)
        {
            position = transform.position;
            position.y = checked(UnityEngine.Random.Range(0, 3) - 4);
            transform.position = position;
        }
        else
        {
            position = transform.position;
            position.y = checked(UnityEngine.Random.Range(0, 6) - 4);
            transform.position = position;
        }
    }
}
