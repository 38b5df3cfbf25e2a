using System;

/// <summary>
/// Bar that drains while the police are braking the player, and slides out when that ends.
/// </summary>
[Serializable]
public class _GUI_BustedTimer : UnityEngine.MonoBehaviour
{
    private bool _visible;
    private UnityEngine.GUITexture bar;

    private float _width;
    private float _step;

    public _GUI_BustedTimer()
    {
        this._visible = true;
    }

    public virtual void Awake()
    {
        this.bar = this.transform.FindChild("bar").guiTexture;
        // Full width is captured once so every countdown restarts from the same length.
        this._width = this.bar.pixelInset.width;
    }

    public virtual void FixedUpdate()
    {
        // The bar is shown only when police are present and braking time exceeds half a second;
        // _visible makes each animation fire once per change.
        if (_GameManager.POLICE_AVAILABLE > 0)
        {
            if (_GameManager.BRAKING_TIME > 0.5)
            {
                if (this._visible)
                    return;
                this._visible = true;
                this.animation.Play("bustedTimer_in");
                this.StartCoroutine_Auto(this.animate());
            }
            else
            {
                if (!this._visible)
                    return;
                this._visible = false;
                this.animation.Play("bustedTimer_out");
            }
        }
        else
        {
            if (!this._visible)
                return;
            this._visible = false;
            this.animation.Play("bustedTimer_out");
        }
    }

    public virtual System.Collections.IEnumerator animate()
    {
        UnityEngine.Rect rect = this.bar.pixelInset;
        rect.width = this._width;
        this.bar.pixelInset = rect;
        // The step drains the full width in 3.5 seconds; for a 140 pixel bar that is 40 pixels per
        // second.
        this._step = this.bar.pixelInset.width / 3.5f;
        while (_GameManager.BRAKING_TIME > 0 && this._visible)
        {
            float width = this.bar.pixelInset.width - this._step * UnityEngine.Time.deltaTime;
            UnityEngine.Rect inset = this.bar.pixelInset;
            inset.width = width;
            this.bar.pixelInset = inset;
            // The bar may also stop early when braking time reaches zero or the bar slides out,
            // leaving it partly drained.
            if (this.bar.pixelInset.width <= 0)
            {
                this.animation.Play("bustedTimer_out");
                break;
            }
            yield return null;
        }
    }

    public virtual void Main()
    {
    }
}
