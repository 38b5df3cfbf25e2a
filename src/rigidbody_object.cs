/// <summary>
/// Keeps a loose scene object alive for at most 30 seconds and removes it at once on a KillAll
/// trigger. When the player, a vehicle or the police hits it, it is lifted upward and forward frame
/// by frame.
/// </summary>
[System.Serializable]
public class rigidbody_object : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Object.Destroy(this.gameObject, 30f);
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider HIT)
    {
        if (HIT.gameObject.tag == "KillAll") UnityEngine.Object.Destroy(this.gameObject, 0f);
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision HIT)
    {
        // Each such collision starts another coroutine, so repeated hits run several at once and
        // their steps add up.
        if (HIT.gameObject.tag == "Player" || HIT.gameObject.tag == "Vehicle" || HIT.gameObject.tag == "POLICE") this.StartCoroutine_Auto(this.collision());
    }

    public virtual System.Collections.IEnumerator collision()
    {
        for (;;)
        {
            UnityEngine.Vector3 positionY = this.transform.position;
            positionY.y += 0.1f;
            this.transform.position = positionY;
            UnityEngine.Vector3 positionZ = this.transform.position;
            positionZ.z += 0.3f;
            this.transform.position = positionZ;
            // Moves 0.1 up and 0.3 forward each frame, so from y 0 it rises for about 30 frames
            // and travels about 9 units in z before it stops above 3.
            if (this.transform.position.y > 3)
            {
                break;
            }

            yield return null;
        }
    }

    public virtual void Main()
    {
    }
}
