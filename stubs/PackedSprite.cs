// Stand-in for the sprite package's PackedSprite (not the package): no art, it remembers whether it
// is shown, its colour and the animation last played. An animation counts as playing for one
// second of game time, or until RevertToStatic.
public class PackedSprite : UnityEngine.MonoBehaviour
{
    float playingUntil;
    public bool hidden { get; private set; }
    public UnityEngine.Color color { get; private set; }
    public string animation { get; private set; }

    public void Hide(bool hide) => hidden = hide;
    public void SetColor(UnityEngine.Color c) => color = c;
    public void PlayAnim(int index) => PlayAnim(index.ToString());

    public void PlayAnim(string name)
    {
        animation = name;
        playingUntil = UnityEngine.Time.time + 1;
    }

    public void RevertToStatic() => playingUntil = 0;
    public bool IsAnimating() => UnityEngine.Time.time < playingUntil;
}
