/*
 * Shows an ad box, but only if a downloaded text is a valid web link and a downloaded image gives
 * a texture. Show runs both downloads in order. Each download has a listenConnection watchdog that
 * disposes the request once its time limit passes. When the ad appears, Show polls touches or keys
 * every frame until a choice sets _option. That choice starts OpenLink or Close, and each of these
 * ends by deactivating the whole box. Awake must run before Show, because it registers the box
 * with _GameManager and finds the children.
 */
using System;

[Serializable]
public class _GUI_AdBox : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject close;
    private UnityEngine.GameObject ad;

    /// <summary>
    /// Stays empty unless the text download succeeds, and Show stops early if it is not a web link.
    /// </summary>
    private string _link;
    /// <summary>
    /// A value of -1 means no choice yet and keeps Show's input loop running; 1 means open and 0
    /// means close. Nothing shown resets it.
    /// </summary>
    private int _option;

    public _GUI_AdBox()
    {
        this._link = string.Empty;
        this._option = -1;
    }

    public virtual void Awake()
    {
        _GameManager.AdBox = this;
        this.close = this.transform.FindChild("close").gameObject;
        this.ad = this.transform.FindChild("ad").gameObject;
    }

    public virtual System.Collections.IEnumerator Show()
    {
        UnityEngine.WWW adbox_txt = new UnityEngine.WWW("http://www.gamestudio.example/busted/adbox.txt");
        this.StartCoroutine_Auto(this.listenConnection(adbox_txt, 2));
        yield return adbox_txt;
        if (adbox_txt.error == null)
            this._link = adbox_txt.text;
        // For example, a string shorter than 10 characters is rejected before parsing, and an ftp
        // address fails the scheme check.
        if (!(this._link != null && this._link.Length >= 10 && _GUI_AdBox.IsWebLink(this._link)))
            yield break;
        UnityEngine.WWW adbox_jpg = new UnityEngine.WWW("http://www.gamestudio.example/busted/adbox.jpg");
        this.StartCoroutine_Auto(this.listenConnection(adbox_jpg, 3));
        yield return adbox_jpg;
        if (adbox_jpg.error == null)
            this.ad.guiTexture.texture = adbox_jpg.texture;
        // This catches both a failed image download and a texture that was never set, so the
        // children stay inactive.
        if (this.ad.guiTexture.texture == null)
            yield break;
        foreach (UnityEngine.Transform child in this.transform)
            child.gameObject.SetActive(true);
        this.animation.Play();
        while (this._option == -1)
        {
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                int touchIndex = 0;
                while (touchIndex < UnityEngine.Input.touchCount)
                {
                    UnityEngine.Touch currentTouch = UnityEngine.Input.touches[touchIndex];
                    // Only touches that begin this frame count, so a finger held down fires once.
                    if (currentTouch.phase == UnityEngine.TouchPhase.Began)
                    {
                        if (this.ad.active && this.ad.guiTexture.HitTest(currentTouch.position))
                        {
                            this.StartCoroutine_Auto(this.OpenLink());
                            this._option = 1;
                        }
                        if (this.close.active && this.close.guiTexture.HitTest(currentTouch.position))
                        {
                            this.StartCoroutine_Auto(this.Close());
                            this._option = 0;
                        }
                    }
                    ++touchIndex;
                }
            }
            else
            {
                if (UnityEngine.Input.GetKeyDown("q"))
                {
                    this.StartCoroutine_Auto(this.Close());
                    this._option = 0;
                }
                if (UnityEngine.Input.GetKeyDown("o"))
                {
                    this.StartCoroutine_Auto(this.OpenLink());
                    this._option = 1;
                }
            }
            yield return null;
        }
    }

    public virtual System.Collections.IEnumerator OpenLink()
    {
        _GameManager.effectManager.playButtonTouch();
        // The short wait lets the button sound start before the browser opens and the box hides.
        yield return new UnityEngine.WaitForSeconds(0.2f);
        UnityEngine.Application.OpenURL(this._link);
        this.gameObject.SetActiveRecursively(false);
    }

    private static bool IsWebLink(string link)
    {
        Uri uri;
        // Trimming accepts whitespace or a trailing newline in the downloaded text.
        if (!Uri.TryCreate(link.Trim(), UriKind.Absolute, out uri))
            return false;
        return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
    }

    public virtual System.Collections.IEnumerator Close()
    {
        this.close.animation.Play();
        _GameManager.effectManager.playButtonTouch();
        yield return new UnityEngine.WaitForSeconds(0.2f);
        this.gameObject.SetActiveRecursively(false);
    }

    public virtual System.Collections.IEnumerator listenConnection(UnityEngine.WWW www, int lifeTime)
    {
        float _timer = 0.0f;
        while (true)
        {
            if (www.isDone)
                break;
            // The timer is checked in 0.5 s steps. With lifeTime 2, the check at 2.0 fails and the
            // one at 2.5 passes, so the request is disposed after about 2.5 s.
            if (_timer > lifeTime)
            {
                www.Dispose();
                break;
            }
            _timer += 0.5f;
            yield return new UnityEngine.WaitForSeconds(0.5f);
        }
    }

    public virtual void Main()
    {
    }
}
