[System.Serializable]
public class rigidbody_object : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // Debris removes itself after 30 seconds if nothing else does.
        UnityEngine.Object.Destroy((UnityEngine.Object) ((UnityEngine.Component) this).gameObject, (float) 30);
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider HIT)
    {
        if (((UnityEngine.Component) HIT).gameObject.tag == "KillAll") UnityEngine.Object.Destroy((UnityEngine.Object) ((UnityEngine.Component) this).gameObject, (float) 0);
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision HIT)
    {
        // Each qualifying hit starts another lift coroutine, so repeated hits stack and raise the
        // object faster.
        if (HIT.gameObject.tag == "Player" || HIT.gameObject.tag == "Vehicle" || HIT.gameObject.tag == "POLICE") this.StartCoroutine_Auto(this.collision());
    }

    public virtual System.Collections.IEnumerator collision()
    {
        // Each frame lifts 0.1 and pushes forward 0.3 until y passes 3; from y 0 that takes about
        // 31 frames and moves roughly 9 units along Z.
        for (;;)
        {
            float newY = ((UnityEngine.Component) this).transform.position.y + 0.1f;
            UnityEngine.Vector3 positionY = ((UnityEngine.Component) this).transform.position;
            positionY.y = newY;
            ((UnityEngine.Component) this).transform.position = positionY;
            float newZ = ((UnityEngine.Component) this).transform.position.z + 0.3f;
            UnityEngine.Vector3 positionZ = ((UnityEngine.Component) this).transform.position;
            positionZ.z = newZ;
            ((UnityEngine.Component) this).transform.position = positionZ;
            if (!(((UnityEngine.Component) this).transform.position.y <= 3))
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
