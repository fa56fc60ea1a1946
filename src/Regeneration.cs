/// <summary>
/// When anything enters the trigger, sets GameControl.regenerate to 20 and moves the object ahead
/// to a new random spot, so the same object serves as the next pickup. The jump is 100 to 649 units
/// along x, because Range with ints excludes its maximum.
/// </summary>
[System.Serializable]
public class Regeneration: UnityEngine.MonoBehaviour
{
    private GameControl gc;
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        UnityEngine.Debug.Log("regenerate");
        GameControl.regenerate = 20;
        var position = transform.position;
        position.x = transform.position.x + checked(UnityEngine.Random.Range(0, 550) + 100);
        transform.position = position;
        // Half of the time y is -4 to -2; otherwise y is -4 to 1.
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
