/// <summary>
/// Drives a full-screen GUITexture overlay used for fades and for a repair effect. Awake stores the
/// instance in _GameManager.fadeManager so other scripts can start its coroutines. Each coroutine
/// sets the overlay colour and steps fadescreen_alpha every 0.02 seconds, and FixedUpdate copies
/// that alpha into the texture colour while the overlay is enabled. FadeIn and Repair_OFF lower
/// alpha from 0.5 and disable the overlay at the end. FadeOut and Repair_ON raise it and leave the
/// overlay showing.
/// </summary>
[System.Serializable]
public class _fadeManager : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture FadeScreen;
    public UnityEngine.GameObject RepairImg;
    private float textAlphaValue;
    private float fadescreen_alpha;
    /// <summary>
    /// Used for all three colour channels, so 0 gives black and 1 gives white.
    /// </summary>
    private int fadeColor;
    public _fadeManager()
    {
        this.fadescreen_alpha = 0.5f;
    }

    public virtual void Awake()
    {
        _GameManager.fadeManager = this;
        // Starts as half-transparent black but stays hidden until a coroutine enables it.
        this.FadeScreen.color = new UnityEngine.Color(0, 0, 0, 0.5f);
        this.FadeScreen.enabled = false;
        this.RepairImg.SetActive(false);
    }

    public virtual void FixedUpdate()
    {
        // The coroutines only change fields; the visible colour is updated only here, once per
        // physics step.
        if (this.FadeScreen != null && this.FadeScreen.enabled) this.FadeScreen.color = new UnityEngine.Color(this.fadeColor, this.fadeColor, this.fadeColor, this.fadescreen_alpha);
    }

    public virtual System.Collections.IEnumerator FadeIn()
    {
        this.fadeColor = 0;
        this.FadeScreen.enabled = true;
        this.fadescreen_alpha = 0.5f;
        yield return new UnityEngine.WaitForSeconds(0.1f);
        while (this.fadescreen_alpha > 0)
        {
            this.fadescreen_alpha -= 0.1f;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }

        this.FadeScreen.enabled = false;
    }

    public virtual System.Collections.IEnumerator FadeOut()
    {
        this.fadeColor = 0;
        this.FadeScreen.enabled = true;
        this.fadescreen_alpha = 0;
        // Stops once alpha passes 0.5, around 0.6 after six steps of 0.1, and leaves the overlay
        // enabled.
        while (this.fadescreen_alpha <= 0.5f)
        {
            this.fadescreen_alpha += 0.1f;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }
    }

    public virtual System.Collections.IEnumerator Repair_ON()
    {
        this.fadeColor = 1;
        this.FadeScreen.enabled = true;
        this.fadescreen_alpha = 0;
        this.RepairImg.SetActive(true);
        // Alpha rises from 0 to 0.15, 0.3, 0.45 and 0.6, so the loop ends after four steps.
        while (this.fadescreen_alpha <= 0.5f)
        {
            this.fadescreen_alpha += 0.15f;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }
    }

    public virtual System.Collections.IEnumerator Repair_OFF()
    {
        this.fadeColor = 1;
        this.FadeScreen.enabled = true;
        this.fadescreen_alpha = 0.5f;
        yield return new UnityEngine.WaitForSeconds(0.1f);
        // Alpha falls from 0.5 to 0.35, 0.2, 0.05 and -0.1, so four steps pass before the overlay
        // and the repair image are hidden.
        while (this.fadescreen_alpha > 0)
        {
            this.fadescreen_alpha -= 0.15f;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }

        this.FadeScreen.enabled = false;
        this.RepairImg.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
