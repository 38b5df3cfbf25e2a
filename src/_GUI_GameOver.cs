/*
 * Shows the end-of-run results window and settles the run's score, money and bail. Awake registers
 * the window with _GameManager and hides it. OnEnable checks achievement conditions, and Start
 * works out the score, banks the run money into gameMONEY and records new bests. Update starts
 * Calculate once; it counts the score and money up on screen, saves, then reveals the buttons.
 * Each button coroutine is guarded by _buttonPressed, deducts the bail through payBail at most
 * once, then goes home, opens the shop or reloads the level.
 */
using System;

[Serializable]
public class _GUI_GameOver : UnityEngine.MonoBehaviour
{
public UnityEngine.GUIText GUI_txt_SCORE;
public UnityEngine.GUIText GUI_txt_Bail;
public UnityEngine.GUIText GUI_txt_SCORE_VALUE;
public UnityEngine.GUIText GUI_txt_Distance_VALUE;
public UnityEngine.GUIText GUI_txt_Extra_VALUE;
public UnityEngine.GUIText GUI_txt_Money_VALUE;
public UnityEngine.GUIText GUI_txt_Bail_VALUE;
public UnityEngine.GUIText GUI_txt_HighScore_VALUE;
public UnityEngine.GUITexture GUI_button_Home;
public UnityEngine.GUITexture GUI_button_Shop;
public UnityEngine.GUITexture GUI_button_Play;
public UnityEngine.Transform GUI_buttons;
public UnityEngine.GUITexture GUI_busted;
public UnityEngine.Transform GUI_NewHighScore;
public UnityEngine.GUIText GUI_NewHighScore_VALUE;
public UnityEngine.GUIText GUI_NewHighScore_VALUE_shadow;
public UnityEngine.Texture2D _busted_BR;
/// <summary>
/// Set by Calculate itself on its first line, before any yield, so Update starts that coroutine
/// only once.
/// </summary>
private bool _calculateOnce;
private bool _payBailOnce;
/// <summary>
/// True once the count-up has finished; payBail clears it while deducting, which pauses playAgain
/// and the per-frame TopMoney refresh in Update.
/// </summary>
private bool _scoreCalculation_Done;
/// <summary>
/// Blocks further button actions until OnDisable clears it, so overlapping touches or keys start
/// only one navigation.
/// </summary>
private bool _buttonPressed;
private int _SCORE_temp;
private int _bail;
private int _OLD_gameMONEY;
private bool _isNewHighScore;

/// <summary>
/// Start overwrites this with a tenth of the run money; payBail acts only on positive values, so
/// this initial value deducts nothing.
/// </summary>
public _GUI_GameOver() => _bail = -50;

public virtual void Awake() {
    // Registers the window so other code can switch it on through _GameManager, then hides it
    // until that happens.
    _GameManager.GUI_Window_GameOver = this.gameObject;
    this.gameObject.SetActiveRecursively(false);
}

/// <summary>
/// Re-arms the buttons for the next time the window is shown, such as on return from the shop.
/// </summary>
public virtual void OnDisable() => _buttonPressed = false;

public virtual void OnEnable() {
    this.StartCoroutine_Auto(_GameManager.effectManager.playWindowShow());
    _GameManager.GUI_MainPanel.SetActiveRecursively(false);
    GUI_NewHighScore.gameObject.SetActiveRecursively(false);

    //Conquiste TODAS as conquistas de um dos troféus básicos
    if (_GameManager.SCORE_MULTIPLIER == 1 && _GameManager.GAMECENTER.ACH_Novice_Driver && _GameManager.GAMECENTER.ACH_Novice_Collector && _GameManager.GAMECENTER.ACH_Ramp_Cars)
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    // Each of these multiplier-level checks only opens the achievements window when all three
    // achievements for the current SCORE_MULTIPLIER are held; none of them sets a flag.
    if (_GameManager.SCORE_MULTIPLIER == 2 && _GameManager.GAMECENTER.ACH_Amateur_Driver && _GameManager.GAMECENTER.ACH_Amateur_Collector && _GameManager.GAMECENTER.ACH_Hit_Cars)
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    if (_GameManager.SCORE_MULTIPLIER == 3 && _GameManager.GAMECENTER.ACH_Pro_Driver && _GameManager.GAMECENTER.ACH_Pro_Collector && _GameManager.GAMECENTER.ACH_Ramp_Bus)
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    if (_GameManager.SCORE_MULTIPLIER == 4 && _GameManager.GAMECENTER.ACH_Skillful_Driver && _GameManager.GAMECENTER.ACH_Cash_King && _GameManager.GAMECENTER.ACH_Hit_Cops)
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    if (_GameManager.SCORE_MULTIPLIER == 5 && _GameManager.GAMECENTER.ACH_Repair_King && _GameManager.GAMECENTER.ACH_Street_King && _GameManager.GAMECENTER.ACH_Nitrous_King)
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    if (_GameManager.SCORE_MULTIPLIER == 6 && _GameManager.GAMECENTER.ACH_Little_Help && _GameManager.GAMECENTER.ACH_I_Love_This_Game && _GameManager.GAMECENTER.ACH_I_Want_More)
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    // The Most Wanted tiers are checked from highest to lowest, and each needs the tier below
    // already unlocked, so one pass unlocks at most one tier. With 45000 distance and only tier 4
    // held, tier 3 unlocks, because the tier 2 check has already been passed.
    if (!_GameManager.GAMECENTER.ACH_The_Most_Wanted
     && _GameManager.currentLevelDistance >= 50000
     && _GameManager.GAMECENTER.ACH_Most_Wanted_2) {
        _GameManager.GAMECENTER.ACH_The_Most_Wanted = true;
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    }
    if (!_GameManager.GAMECENTER.ACH_Most_Wanted_2
     && _GameManager.currentLevelDistance >= 40000
     && _GameManager.GAMECENTER.ACH_Most_Wanted_3) {
        _GameManager.GAMECENTER.ACH_Most_Wanted_2 = true;
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    }
    if (!_GameManager.GAMECENTER.ACH_Most_Wanted_3
     && _GameManager.currentLevelDistance >= 30000
     && _GameManager.GAMECENTER.ACH_Most_Wanted_4) {
        _GameManager.GAMECENTER.ACH_Most_Wanted_3 = true;
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    }
    if (!_GameManager.GAMECENTER.ACH_Most_Wanted_4
     && _GameManager.currentLevelDistance >= 20000) {
        _GameManager.GAMECENTER.ACH_Most_Wanted_4 = true;
        _GameManager.GUI_Window_Achievements.SetActiveRecursively(true);
    }
    // _isNewHighScore is only set in Start, so this shows the banner when the window is enabled
    // again after a new best.
    if (_isNewHighScore)
        GUI_NewHighScore.gameObject.SetActiveRecursively(true);
}

public virtual void Start() {
    _GameManager.TopMoney.Show();
    // Language 0 swaps in the _busted_BR texture for the busted image.
    if (_GameManager.language == 0)
        GUI_busted.texture = _busted_BR;

    // Appends the combined multiplier in smaller text; CAR 2, SCORE 3 and MOSTWANTED 4 give "
    // x12". The same product scales _SCORE_temp below.
    GUI_txt_SCORE.text
        += "<size=" + (GUI_txt_SCORE.fontSize * 0.8f) + "> x"
        + (_GameManager.CAR_MULTIPLIER * _GameManager.SCORE_MULTIPLIER * (6 - _GameManager.MOSTWANTED))
        + "</size>";
    // The 10% label matches the integer division that sets _bail below.
    GUI_txt_Bail.text
        += "<size=" + (GUI_txt_Bail.fontSize * 0.8f) + "><color=#00000040> 10%</color></size>";
    // Buttons stay hidden until Calculate ends.
    GUI_buttons.gameObject.SetActiveRecursively(false);

    GUI_txt_Distance_VALUE.text  = _GameManager.currentLevelDistance.ToString();
    GUI_txt_Extra_VALUE.text     = _GameManager.currentLevelExtraPoints.ToString();
    GUI_txt_Money_VALUE.text     = _GameManager.currentLevelMoney.ToString();
    GUI_txt_HighScore_VALUE.text = _GameManager.gameHighScore.ToString();

    _GameManager.musicManager.SetVolume(0.5f);

    // Distance 1000, money 200, extra 50, SCORE_MULTIPLIER 2, MOSTWANTED 5 and CAR_MULTIPLIER 1
    // give 1250 * 2 * 1 * 1 = 2500.
    _SCORE_temp
        = (_GameManager.currentLevelDistance
        +  _GameManager.currentLevelMoney
        +  _GameManager.currentLevelExtraPoints)
        *  _GameManager.SCORE_MULTIPLIER
        * (6 - _GameManager.MOSTWANTED)
        *  _GameManager.CAR_MULTIPLIER;

    // The run money is banked at once, so the save in Calculate includes it; the old total is the
    // start point for the money animation.
    _OLD_gameMONEY = _GameManager.gameMONEY;
    _GameManager.gameMONEY += _GameManager.currentLevelMoney;

    // Integer division, so 57 gives a bail of 5, and anything under 10 gives 0, which payBail
    // skips.
    _bail = _GameManager.currentLevelMoney / 10;
    GUI_txt_Bail_VALUE.text = "-" + _bail;

    // Strictly greater, so tying the best score is not a new high score.
    if (_SCORE_temp > _GameManager.gameHighScore) {
        _GameManager.gameHighScore = _SCORE_temp;
        _isNewHighScore = true;
        _GameManager.GAMECENTER.submitHighScore(_GameManager.gameHighScore);
        // This method is empty in this class.
        pime_updateScore();
    }
    if (_GameManager.currentLevelMoney > _GameManager.gameHighMoney)
        _GameManager.gameHighMoney = _GameManager.currentLevelMoney;
    if (_GameManager.currentLevelDistance > _GameManager.gameHighDistance)
        _GameManager.gameHighDistance = _GameManager.currentLevelDistance;
}

public virtual System.Collections.IEnumerator Calculate() {
	_calculateOnce = true;
    //Distance
    if (_GameManager.currentLevelDistance > 0) {
        // Adding 0.001 makes ten steps sum just past the target, so float rounding cannot force an
        // eleventh tick. For 2500, the step is 250.0001 and the count takes about one second. The
        // text may overshoot on the last tick, so the exact value is written after the loop.
        float _contStep = (_SCORE_temp + 0.001f) / 10;
        float _contTotal = 0;
        
	    this.StartCoroutine_Auto(_GameManager.effectManager.playComputeScore());
        while (_contTotal < _SCORE_temp) {
            _contTotal += _contStep;
            yield return new UnityEngine.WaitForSeconds(0.1f);
            GUI_txt_SCORE_VALUE.text = _contTotal.ToString("0");
        }
        GUI_txt_SCORE_VALUE.text = _SCORE_temp.ToString("0");
    }

    //Money
    if (_GameManager.currentLevelMoney > 0) {
        // Counts the TopMoney display up from the old balance. gameMONEY already holds the new
        // total, so this loop changes only what is shown.
        yield return new UnityEngine.WaitForSeconds(0.2f);
        this.StartCoroutine_Auto(_GameManager.effectManager.playComputeScore());
        float _contStep = (_GameManager.currentLevelMoney + 0.001f) / 10;
        float _contTotal = 0;
        while (_contTotal < _GameManager.currentLevelMoney) {
            _contTotal += _contStep;
            yield return new UnityEngine.WaitForSeconds(0.1f);
            _GameManager.TopMoney.SetValue((int)(_OLD_gameMONEY + _contTotal));
        }
        _GameManager.TopMoney.UpdateValue();
    }

    // Persists the money and best values changed in Start.
    _GameManager.SaveGame();

    //NewHighScore
    if (_isNewHighScore) {
        GUI_NewHighScore.gameObject.SetActiveRecursively(true);
        GUI_NewHighScore_VALUE.text = GUI_NewHighScore_VALUE_shadow.text
                                    = _GameManager.gameHighScore.ToString();
        _GameManager.effectManager.playHighScore();
        yield return new UnityEngine.WaitForSeconds(1);
    }
        
    // Lets playAgain continue and Update refresh TopMoney every frame.
    _scoreCalculation_Done = true;
    GUI_buttons.gameObject.SetActiveRecursively(true);
}

public virtual void Update() {
    if (! _calculateOnce)
        this.StartCoroutine_Auto(Calculate());
    if (_scoreCalculation_Done)
        _GameManager.TopMoney.UpdateValue();
    // Touch buttons work only on Android or iPhone, while no message box is visible, and when all
    // three buttons exist and are enabled.
    if (! _GameManager.MsgBox._visible) {
        if (UnityEngine.Application.platform ==
            UnityEngine.RuntimePlatform.Android ||
            UnityEngine.Application.platform ==
            UnityEngine.RuntimePlatform.IPhonePlayer
        ) {
            if (GUI_button_Home != null && GUI_button_Home.enabled &&
                GUI_button_Shop != null && GUI_button_Shop.enabled &&
                GUI_button_Play != null && GUI_button_Play.enabled
            ) {
                for (int i = 0;
                     i < UnityEngine.Input.touchCount;
                     ++i
                ) {
                    UnityEngine.Touch touch = UnityEngine.Input.touches[i];

                    // Only the Began phase counts, so a held finger does not trigger again.
                    if (touch.phase == UnityEngine.TouchPhase.Began) {
                        if (GUI_button_Home.guiTexture.HitTest(touch.position))
                            this.StartCoroutine_Auto(toHome());
                        if (GUI_button_Shop.guiTexture.HitTest(touch.position))
                            this.StartCoroutine_Auto(toShop());
                        if (GUI_button_Play.guiTexture.HitTest(touch.position))
                            this.StartCoroutine_Auto(playAgain());
                    }
                }
            }
        }
    }

    // These keys and joystick buttons skip the message-box and platform checks.
    if (UnityEngine.Input.GetKeyDown("h") ||
        UnityEngine.Input.GetButtonDown("Joy1 A")
    )
        this.StartCoroutine_Auto(toHome());
    if (UnityEngine.Input.GetKeyDown("s"))
        this.StartCoroutine_Auto(toShop());
    if (UnityEngine.Input.GetKeyDown("p") ||
        UnityEngine.Input.GetButtonDown("Joy1 O")
    )
        this.StartCoroutine_Auto(playAgain());
}

public virtual System.Collections.IEnumerator toHome() {
    if (! _buttonPressed) {
        _buttonPressed = true;
        _GameManager.effectManager.playButtonTouch();
        GUI_button_Home.animation.Play("button_click");
        yield return new UnityEngine.WaitForSeconds(0.2f);
        GUI_buttons.animation.Play("buttons_out");
        // Yielding on the nested coroutine waits for the whole bail deduction, so the save below
        // stores the reduced money.
        if (! _payBailOnce)
            yield return this.StartCoroutine_Auto(payBail());
        _GameManager.SaveGame();
        this.StartCoroutine_Auto(_GameManager.musicManager.FadeOut());
        this.StartCoroutine_Auto(_GameManager.fadeManager.FadeOut());
        yield return new UnityEngine.WaitForSeconds(0.6f);
        _GameManager.TopMoney.Hide();
        // Unlike playAgain, this path does not wait for _scoreCalculation_Done.
        UnityEngine.Application.LoadLevel("_home");
    }
}

public virtual System.Collections.IEnumerator toShop() {
    if (! _buttonPressed) {
        _buttonPressed = true;
        _GameManager.effectManager.playButtonTouch();
        GUI_button_Shop.animation.Play("button_click");
        yield return new UnityEngine.WaitForSeconds(0.2f);
        GUI_buttons.animation.Play("buttons_out");
        if (! _payBailOnce)
            yield return this.StartCoroutine_Auto(payBail());
        // Opens the shop without saving or loading a scene. _buttonPressed stays set until this
        // window is disabled.
        _GameManager.GUI_Window_SHOP.SetActiveRecursively(true);
    }
}

public virtual System.Collections.IEnumerator playAgain() {
    if (! _buttonPressed) {
        _buttonPressed = true;
        _GameManager.effectManager.playButtonTouch();
        GUI_button_Play.animation.Play("button_click");
        yield return new UnityEngine.WaitForSeconds(0.2f);
        GUI_buttons.animation.Play("buttons_out");
        // Polls once a frame, because the count-up or a bail deduction may still be running.
        while (true) {
            if (_scoreCalculation_Done) {
                if (! _payBailOnce)
                    yield return this.StartCoroutine_Auto(payBail());
                this.StartCoroutine_Auto(loadNextLevel());
                break;
            }
            yield return null;
        }
    }
}

/// <summary>
/// Reloads the current scene to start a new run, saving first and waiting one second for the fades.
/// </summary>
public virtual System.Collections.IEnumerator loadNextLevel() {
    this.StartCoroutine_Auto(_GameManager.musicManager.FadeOut());
    this.StartCoroutine_Auto(_GameManager.fadeManager.FadeOut());
    _GameManager.SaveGame();
    yield return new UnityEngine.WaitForSeconds(1);
    _GameManager.TopMoney.Hide();
    UnityEngine.Application.LoadLevel(
        UnityEngine.Application.loadedLevelName);
}

public virtual System.Collections.IEnumerator payBail() {
    // With a bail of zero or less nothing happens and _payBailOnce stays false, so later calls
    // just repeat this check.
    if (_bail > 0) {
        this.StartCoroutine_Auto(_GameManager.effectManager.playComputeScore());
        _scoreCalculation_Done = false;
        yield return new UnityEngine.WaitForSeconds(0.2f);
        // Same ten-step scheme as Calculate: a bail of 25 steps by 2.5001, counting the balance
        // down and the bail label toward zero.
        float _contStep = (_bail + 0.001f) / 10;
        float _contSum = 0;
        while (_contSum < _bail) {
            _contSum += _contStep;
            yield return new UnityEngine.WaitForSeconds(0.1f);
            _GameManager.TopMoney.SetValue((int)(_GameManager.gameMONEY - _contSum));
            GUI_txt_Bail_VALUE.text = "-" + (_bail - _contSum).ToString("0");
        }
        // Subtracts the exact integer bail, since the animated float total can overshoot.
        _GameManager.gameMONEY -= _bail;
        _GameManager.TopMoney.UpdateValue();
        GUI_txt_Bail_VALUE.text = "0";
        yield return new UnityEngine.WaitForSeconds(0.5f);
        // Both flags are set after the final half-second pause, so playAgain resumes only once the
        // deduction is fully shown.
        _payBailOnce = true;
        _scoreCalculation_Done = true;
    }
}

public virtual void pime_updateScore() { }
public virtual void Main() { }
}
