/// <summary>
/// Enables this object's renderer at start only when _GameManager.showDummys is set.
/// </summary>
[System.Serializable]
public class ObjectInvisible : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        this.renderer.enabled = _GameManager.showDummys;
    }

    public virtual void Main()
    {
    }
}
