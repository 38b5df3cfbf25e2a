/// <summary>
/// Gives pickups a limited lifetime and keeps _GameManager's counts of money and power-ups in step
/// with them. Start counts the item by its tag, and OnDestroy uncounts it using the same tags.
/// Items are removed after 30 seconds or when they touch a KillAll trigger. Money that enters the
/// player's magnet trigger while the magnet is active is pulled toward the player every frame by a
/// coroutine.
/// </summary>
[System.Serializable]
public class item_powerup : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // The count update and this timed destroy must stay paired with the tag checks in
        // OnDestroy, so that every counted item is uncounted when it goes.
        UnityEngine.Object.Destroy(this.gameObject, 30f);
        if (this.gameObject.tag == "money") _GameManager.MONEYS_AVAILABLE++;
        if (this.gameObject.tag == "powerup_Nitro" || this.gameObject.tag == "powerup_Magnet" || this.gameObject.tag == "powerup_2x" || this.gameObject.tag == "powerup_1up" || this.gameObject.tag == "powerup_moneyPack" || this.gameObject.tag == "powerup_Gasoline") _GameManager.POWERUPS_AVAILABLE++;
    }

    /// <summary>
    /// Because it returns IEnumerator, Unity runs this trigger handler as a coroutine, which lets
    /// the magnet loop below yield once per frame.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider HIT)
    {
        if (HIT.gameObject.tag == "KillAll") UnityEngine.Object.Destroy(this.gameObject, 0f);
        // MAGNET_TIME is checked only on entry. The pull then continues while ENABLE_CONTROL stays
        // true, or until the item is destroyed, which stops its coroutines.
        if (this.gameObject.tag == "money" && _GameManager.MAGNET_TIME > 0 && HIT.gameObject.tag == "carMagnet") while (_GameManager.ENABLE_CONTROL)
        {
            UnityEngine.Vector3 positionX = this.transform.position;
            // x closes in by 5 × deltaTime per frame: with deltaTime 0.02, an item at x 10 with
            // the player at x 0 moves to x 9. y uses 8 × and z uses 10 × for a faster pull.
            positionX.x = UnityEngine.Mathf.Lerp(this.transform.position.x, _GameManager.PLAYER.transform.position.x, 5 * UnityEngine.Time.deltaTime);
            this.transform.position = positionX;
            UnityEngine.Vector3 positionY = this.transform.position;
            positionY.y = UnityEngine.Mathf.Lerp(this.transform.position.y, _GameManager.PLAYER.transform.position.y, 8 * UnityEngine.Time.deltaTime);
            this.transform.position = positionY;
            // The z target sits ahead of the player by 12, 8, 6 or 2 units for speeds of 2 or
            // more, 1.6 up to 2, 1 up to 1.6, and below 1. The ranges do not overlap, so only one
            // branch runs.
            if (_GameManager.CAR_CURRENT_SPEED >= 2f)
            {
                UnityEngine.Vector3 positionZ = this.transform.position;
                positionZ.z = UnityEngine.Mathf.Lerp(this.transform.position.z, _GameManager.PLAYER.transform.position.z + 12, 10 * UnityEngine.Time.deltaTime);
                this.transform.position = positionZ;
            }

            if (_GameManager.CAR_CURRENT_SPEED >= 1.6f && _GameManager.CAR_CURRENT_SPEED < 2f)
            {
                UnityEngine.Vector3 positionZ = this.transform.position;
                positionZ.z = UnityEngine.Mathf.Lerp(this.transform.position.z, _GameManager.PLAYER.transform.position.z + 8, 10 * UnityEngine.Time.deltaTime);
                this.transform.position = positionZ;
            }

            if (_GameManager.CAR_CURRENT_SPEED >= 1f && _GameManager.CAR_CURRENT_SPEED < 1.6f)
            {
                UnityEngine.Vector3 positionZ = this.transform.position;
                positionZ.z = UnityEngine.Mathf.Lerp(this.transform.position.z, _GameManager.PLAYER.transform.position.z + 6, 10 * UnityEngine.Time.deltaTime);
                this.transform.position = positionZ;
            }

            if (_GameManager.CAR_CURRENT_SPEED < 1f)
            {
                UnityEngine.Vector3 positionZ = this.transform.position;
                positionZ.z = UnityEngine.Mathf.Lerp(this.transform.position.z, _GameManager.PLAYER.transform.position.z + 2, 10 * UnityEngine.Time.deltaTime);
                this.transform.position = positionZ;
            }

            // Yielding null resumes the loop on the next frame.
            yield return null;
        }
    }

    public virtual void OnDestroy()
    {
        if (this.gameObject.tag == "powerup_Nitro" || this.gameObject.tag == "powerup_Magnet" || this.gameObject.tag == "powerup_2x" || this.gameObject.tag == "powerup_1up" || this.gameObject.tag == "powerup_moneyPack" || this.gameObject.tag == "powerup_Gasoline") _GameManager.POWERUPS_AVAILABLE--;
        if (this.gameObject.tag == "money") _GameManager.MONEYS_AVAILABLE--;
    }

    public virtual void Main()
    {
    }
}
