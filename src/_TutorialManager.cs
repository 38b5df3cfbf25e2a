/// <summary>
/// Runs a scripted tutorial as a chain of numbered steps. Start shows an intro text for two seconds
/// and opens step 0. Update then watches shared _GameManager values and moves on one step when the
/// current step's condition is met. showTutorial records the step, shows the bilingual message and
/// the matching gesture hint, and for some steps changes game state such as gasoline, nitro count
/// or vehicle spawning. The last step hides the message, turns off control, fades out and loads the
/// _game scene.
/// </summary>
[System.Serializable]
public class _TutorialManager : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject gesture_Dodge;
    private UnityEngine.GameObject gesture_SwipeDown;
    private UnityEngine.GameObject gesture_SwipeDownHold;
    private UnityEngine.GameObject gesture_SwipeUp;
    private UnityEngine.GameObject text_tutorial;
    private UnityEngine.GUIText text_getReady;
    private UnityEngine.GUIText msgbox;
    /// <summary>
    /// Starts at -1 so that no Update condition matches until Start's two-second intro has passed
    /// and step 0 is shown.
    /// </summary>
    private int tutorialStep = -1;
    public virtual void Awake()
    {
        // Each child is looked up by its exact name, so these lookups throw if a child with that
        // name is missing.
        this.msgbox = this.transform.FindChild("msgbox").guiText;
        this.gesture_Dodge = this.transform.FindChild("gesture_Dodge").gameObject;
        this.gesture_SwipeDown = this.transform.FindChild("gesture_SwipeDown").gameObject;
        this.gesture_SwipeDownHold = this.transform.FindChild("gesture_SwipeDownHold").gameObject;
        this.gesture_SwipeUp = this.transform.FindChild("gesture_SwipeUp").gameObject;
        this.text_tutorial = this.transform.FindChild("text_tutorial").gameObject;
        this.text_getReady = this.transform.FindChild("text_getReady").guiText;
        this.text_getReady.text = _GameManager.translate("PREPARE-SE!", "GET READY!");
    }

    public virtual System.Collections.IEnumerator Start()
    {
        // Raises the shared tutorial flag for the rest of the scene; only step 6 lowers it again.
        _GameManager.TUTORIAL = true;
        this.text_tutorial.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(2);
        this.text_tutorial.SetActive(false);
        // Step 0 is started from here rather than from Update, because tutorialStep is still -1
        // and no Update check can match it.
        this.StartCoroutine_Auto(this.showTutorial(0));
    }

    public virtual void Update()
    {
        // Any gasoline value strictly between 6 and 10 is raised to 10, so 7.5 becomes 10. Values
        // at or below 6 are left alone, which keeps the gasoline checks for steps 5 and 6 working.
        if (_GameManager.GASOLINE > 6 && _GameManager.GASOLINE < 10) _GameManager.GASOLINE = 10;
        // Each check is gated on the current step. showTutorial sets tutorialStep before its first
        // yield, so a condition fires only once and the next frame already tests the following
        // step.
        if (this.tutorialStep == 0 && _GameManager.currentPlayerZone != 3) this.StartCoroutine_Auto(this.showTutorial(1));
        if (this.tutorialStep == 1 && _GameManager.BRAKING_TIME >= 0.1f) this.StartCoroutine_Auto(this.showTutorial(2));
        if (this.tutorialStep == 2 && _GameManager.BRAKING_TIME >= 1.5f) this.StartCoroutine_Auto(this.showTutorial(3));
        if (this.tutorialStep == 3 && _GameManager.NITRO_TIME > 0) this.StartCoroutine_Auto(this.showTutorial(4));
        // Step 4 sets gasoline to 5.5. Step 5 then waits for it to drain to 4 or less, and step 6
        // waits for it to climb back above 5.
        if (this.tutorialStep == 4 && _GameManager.GASOLINE <= 4) this.StartCoroutine_Auto(this.showTutorial(5));
        if (this.tutorialStep == 5 && _GameManager.GASOLINE > 5) this.StartCoroutine_Auto(this.showTutorial(6));
    }

    public virtual System.Collections.IEnumerator showTutorial(int step)
    {
        this.tutorialStep = step;
        if (this.tutorialStep == 0)
        {
            this.MsgBox_Show("Deslize para esquerda ou direita\npara desviar dos veículos", "Swipe left or right\nto dodge vehicles");
            this.disableGestures();
            this.gesture_Dodge.SetActive(true);
        }

        if (this.tutorialStep == 1)
        {
            this.MsgBox_Show("Deslize para baixo para frear", "Swipe down to brake");
            this.disableGestures();
            this.gesture_SwipeDown.SetActive(true);
        }

        if (this.tutorialStep == 2)
        {
            this.MsgBox_Show("Você pode segurar o freio,\ncuidado ou a polícia vai pegar você", "Keep holding brake\nbe careful or the police will catch you");
            this.disableGestures();
            this.gesture_SwipeDownHold.SetActive(true);
        }

        if (this.tutorialStep == 3)
        {
            // Grants one extra nitro use; the message then prints the new count with no decimals.
            _GameManager.NITRO_TIMES++;
            this.MsgBox_Show("Deslize para cima para ativar o nitro\n(você tem " + _GameManager.NITRO_TIMES.ToString("f0") + " disponível)", "Swipe up to activate nitrous\n(you have " + _GameManager.NITRO_TIMES.ToString("f0") + " available)");
            this.disableGestures();
            this.gesture_SwipeUp.SetActive(true);
        }

        if (this.tutorialStep == 4)
        {
            this.MsgBox_Show("Usando o Nitro você pode derrubar\nveículos e ganhar pontos extras", "Using the nitrous you can take down\nany vehicle and earn extra points");
            this.disableGestures();
            _GameManager.GASOLINE = 5.5f;
        }

        if (this.tutorialStep == 5)
        {
            this.MsgBox_Show("Não deixe seu tanque ficar vazio!\nConsiga gasolina", "Don't let your tank hit empty!\nGet some gasoline");
            // Turns off vehicle spawning while the player looks for gasoline; step 6 turns it back
            // on before the scene changes.
            _GameManager.GEN_VEHICLES = false;
        }

        if (this.tutorialStep == 6)
        {
            // The hide runs as its own coroutine so this one can wait alongside it; its one-second
            // animation ends inside the two-second wait.
            this.StartCoroutine_Auto(this.MsgBox_Hide());
            yield return new UnityEngine.WaitForSeconds(2);
            // From here the sequence takes six seconds: two before the fade-out, two until the
            // player is hidden, and two more before the flags are reset and _game loads.
            _GameManager.ENABLE_CONTROL = false;
            // Relies on _fadeManager's Awake having already stored itself in
            // _GameManager.fadeManager.
            this.StartCoroutine_Auto(_GameManager.fadeManager.FadeOut());
            this.text_getReady.gameObject.SetActive(true);
            yield return new UnityEngine.WaitForSeconds(2);
            _GameManager.PLAYER.gameObject.SetActive(false);
            yield return new UnityEngine.WaitForSeconds(2);
            _GameManager.TUTORIAL = false;
            _GameManager.GEN_VEHICLES = true;
            UnityEngine.Application.LoadLevel("_game");
        }
    }

    public virtual void disableGestures()
    {
        // Turns every gesture hint off so each step can turn on just its own; step 4 calls this
        // alone and shows no gesture.
        this.gesture_Dodge.SetActive(false);
        this.gesture_SwipeDown.SetActive(false);
        this.gesture_SwipeDownHold.SetActive(false);
        this.gesture_SwipeUp.SetActive(false);
    }

    public virtual void MsgBox_Show(string txtBR, string txtEN)
    {
        this.msgbox.gameObject.SetActiveRecursively(true);
        // Language 0 selects the Portuguese text; any other value selects English.
        if (_GameManager.language == 0) this.msgbox.text = txtBR; else this.msgbox.text = txtEN;
        this.msgbox.animation.Play("msgbox_in");
    }

    public virtual System.Collections.IEnumerator MsgBox_Hide()
    {
        this.msgbox.animation.Play("msgbox_out");
        // Waits one second for the out animation before deactivating the message box and its
        // children.
        yield return new UnityEngine.WaitForSeconds(1);
        this.msgbox.gameObject.SetActiveRecursively(false);
    }

    public virtual void Main()
    {
    }
}
