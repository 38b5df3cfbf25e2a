/// <summary>
/// Moves the object forward along z by speed on every physics step and wraps it back to z 0 when it
/// reaches level_size, giving an endless fly-through.
/// </summary>
[System.Serializable]
public class camera_HOME : UnityEngine.MonoBehaviour
{
    public int level_size;
    public float speed;
    public camera_HOME()
    {
        this.level_size = 248;
        this.speed = 0.5f;
    }

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        UnityEngine.Vector3 position = this.transform.position;
        position.z += this.speed;
        this.transform.position = position;
        // With the defaults, one loop takes 248 / 0.5 = 496 fixed steps. Only z is reset; x and y
        // keep their values.
        if (this.transform.position.z >= this.level_size)
        {
            UnityEngine.Vector3 resetPosition = this.transform.position;
            resetPosition.z = 0;
            this.transform.position = resetPosition;
        }
    }

    public virtual void Main()
    {
    }
}
